/*
 * Sends the player to the hero intro scene when one specific character enters this trigger. The
 * character's position and rotation are saved in static fields before the scene loads, so code in
 * the next scene can read them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RockManTrigger : MonoBehaviour
{

    public static Vector3 Pos;
    public static Quaternion Rot;
    /// <summary>
    /// Stops a second entry from loading the scene twice. Any collider leaving the trigger resets
    /// it, not only the player.
    /// </summary>
    public static bool IsPlayerIn;
    private void Start()
    {

    }
    private void OnTriggerEnter(Collider Col)
    {
        if (Col.gameObject.tag == "Tps")
        {
            if (IsPlayerIn == false)
            {
                if (Col.gameObject.name == "character@T-Pose_New_V01")
                {
                    IsPlayerIn = true;
                    Pos = Col.gameObject.transform.position;
                    Rot = Col.gameObject.transform.rotation;
                    VehicleInst.IsPlayerInsideSuperHeroRoom = true;
                    AfterRamp.instance.FadeInOutObj.SetActive(true);
                    AfterRamp.SuperHeroName = "RockMan";
                    SceneManager.LoadScene("SuperHeroIntro");
                }
            }
        }
    }
    private void OnTriggerExit(Collider Col)
    {
        IsPlayerIn = false;
    }
}
