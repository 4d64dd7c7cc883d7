/*
 * When a player vehicle enters, moves the RCC camera closer and lower, mutes the gameplay music,
 * and schedules OnTaskComplete.
 */
using UnityEngine;

public class CarCamTrigger : MonoBehaviour {
	
	void OnTriggerEnter (Collider Col) {
        // Both the Player tag on the root and an AiTargetChange component on it are required.
        if (Col.gameObject.transform.root.tag == "Player" && Col.gameObject.transform.root.gameObject.GetComponent<AiTargetChange>()) //CHANGED FROM NAME TO COMPONENT FOR MULTIPLAYER INFLUENCE
        {
            AfterRamp.instance.RccCamera.GetComponent<RCC_Camera>().TPSDistance = 2.25f;
            AfterRamp.instance.RccCamera.GetComponent<RCC_Camera>().TPSHeight = 1.52f;
            // Invoke finds the method by its name string, so renaming OnTaskComplete breaks this
            // call without a compile error.
            Invoke("OnTaskComplete", 5);
            if (Audio.instance)
            {
                Audio.instance.MenuGamePlay.volume = 0;
            }
        }
	}

    public void OnTaskComplete()
    {
        if (PlayerPrefs.GetInt("Help") !=0)
        {
        }
    }
}
