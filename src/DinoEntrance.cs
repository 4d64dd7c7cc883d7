/*
 * Opens the dino zone gate once a stored flag says entry is allowed. Otherwise it shows a pop-up.
 * Awake sets the flag to 0 only when it is missing. The trigger then reads it on each entry by the
 * local player.
 */
using UnityEngine;

public class DinoEntrance : MonoBehaviour
{
    public GameObject Gate;
    // Use this for initialization
    void Start()
    {
    }
	
    void Awake()
    {
        if (PlayerPrefs.HasKey("DinoZoneEntry") == false)
        {
            PlayerPrefs.SetInt("DinoZoneEntry", 0);
        }
    }
    public void OnTriggerEnter(Collider Colli)
    {
        // Either a "Tps" tagged collider or anything whose root is tagged "Player" counts as the
        // player.
        if (Colli.gameObject.tag == "Tps" || Colli.gameObject.transform.root.tag == "Player")
        {
            // In multiplayer, only the local player's character may open the gate; other players'
            // colliders return early.
            if (MenuManager.IsMultiplayer)
            {
                if (Colli.GetComponent<TpsChar>())
                {
                    if (!Colli.GetComponent<TpsChar>().IsMyPlayer)
                        return;
                }
                if (Colli.GetComponent<AiTargetChange>())
                {
                    if (!Colli.GetComponent<AiTargetChange>().IsMyPlayer)
                        return;
                }
            }
            if (PlayerPrefs.GetInt("DinoZoneEntry") == 0)
            {
                UIHandler.instance.CallSDinoZonePopUp();
                
            }
            else
            {
                Gate.SetActive(false);
                // Turning off the trigger collider keeps this check from running again once the
                // gate is open.
                gameObject.GetComponent<BoxCollider>().enabled = false;
            }
        }
    }
	
}
