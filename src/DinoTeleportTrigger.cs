using UnityEngine;

/// <summary>
/// Sends the player, or anything tagged "Tps", to the dino world start point, and records that the
/// player has entered the dino world, which the help stage waits for.
/// </summary>
public class DinoTeleportTrigger : MonoBehaviour
{
    void Start()
    {
        // The trigger's whole root is destroyed after 15 s, used or not.
        Invoke("TeleportOff", 15);
    }
    private void OnTriggerEnter(Collider Col)
    {
        if (Col.gameObject.transform.tag == "Player" || Col.gameObject.tag == "Tps")
        {
            if (Audio.instance)
            {
                Audio.instance.OnButtonClick(Audio.instance.TeleportEntryClip);
            }
            AfterRamp.instance.FadeInOutObj.SetActive(true);
            // A car moves with its whole root; a character moves itself.
            Transform traveller = Col.gameObject.tag == "Tps" ? Col.gameObject.transform : Col.gameObject.transform.root;
            traveller.position = AfterRamp.instance.DinoStartingPoint.transform.position;
            traveller.rotation = AfterRamp.instance.DinoStartingPoint.transform.rotation;
            PlayerPrefs.SetInt("PlayerEnterdDinoZone", 1);
            // Mission 9 is reaching the dino world by teleport; Maria waits there for mission 10.
            if (AdsManager._PlayerprogressRef.MissionsCount == 9)
            {
                AdsManager._PlayerprogressRef.MissionsCount++;
                AdsManager.SaveData();
                AfterRamp.instance.SetMissions();
            }
        }
    }
    public void TeleportOff()
    {
        Destroy(gameObject.transform.root.gameObject);
    }
}
