/*
 * When the player character enters this trigger, saves its pose in statics and loads the superhero
 * intro scene for "SpiderLady". IsPlayerIn stops it firing twice.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SpiderManTrigger : MonoBehaviour
{

	public static Vector3 Pos;
	public static Quaternion Rot;
	public static bool IsPlayerIn;
    // Start is called before the first frame update
    void Start()
    {
                
    }

    void OnTriggerEnter(Collider Col)
    {
        if (Col.gameObject.tag == "Tps" && IsPlayerIn==false && Col.gameObject.name == "character@T-Pose_New_V01")
        {
		    IsPlayerIn=true;
            Pos = Col.gameObject.transform.position;
            Rot = Col.gameObject.transform.rotation;

            VehicleInst.IsPlayerInsideSuperHeroRoom = true;
            AfterRamp.instance.FadeInOutObj.SetActive(true);
            AfterRamp.SuperHeroName = "SpiderLady"; 
            SceneManager.LoadScene("SuperHeroIntro");

        }
    }

    void OnTriggerExit(Collider Col)
    {
        // Any collider leaving clears the flag, not only the player.
        IsPlayerIn = false;
    }
}
