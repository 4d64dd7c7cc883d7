/*
 * When the player enters at mission counter 12, advances the counter to 13, disables this object's
 * collider so it fires once, and starts the fade and the conversation.
 */
using UnityEngine;

public class JohnTrigger : MonoBehaviour {

	void Start () {
		
	}

	void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == "Tps" || col.gameObject.transform.root.tag == "Player") {
			if (AdsManager._PlayerprogressRef.MissionsCount == 12) {
				AdsManager._PlayerprogressRef.MissionsCount++;
				gameObject.GetComponent<BoxCollider> ().enabled = false;
				AfterRamp.instance.FadeInOutObj.SetActive (true);
				AfterRamp.instance.JohnNMaxConvo.SetActive (true);
			}
		}
	}
}
