/*
 * Controls entry to the stunts zone. While the saved entry flag is 0 it shows the zone pop-up.
 * Otherwise it hands control to the character and switches off its own collider.
 */
using UnityEngine;

public class StuntsZoneTrigger : MonoBehaviour
{
    void Awake()
    {
        // Seeds the flag so it reads 0 until something sets it.
        if (!PlayerPrefs.HasKey("StuntsZoneEntry"))
        {
            PlayerPrefs.SetInt("StuntsZoneEntry", 0);
        }
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    public void OnTriggerEnter(Collider  Colli)
    {
        // Fires for the on-foot character or anything under a root tagged Player.
        if (Colli.gameObject.tag == "Tps" || Colli.gameObject.transform.root.tag == "Player")
        {
            if (TeleportPopUpHandler.TeleportObj != null)
            {
                Destroy(TeleportPopUpHandler.TeleportObj);
            }

            if (PlayerPrefs.GetInt("StuntsZoneEntry") == 0)
            {
                UIHandler.instance.CallStuntZonePopUp();
            }
            else
            {
                AfterRamp.instance.AllowCharacter();
                this.gameObject.GetComponent<BoxCollider>().enabled = false;
            }
        }
    }
}
