/*
 * While the mission counter is 14, hands the gun to a Tps-tagged character. It shows the aim and
 * shoot buttons, advances and saves the counter, then hides the character during a 5-second
 * cinematic. AfterGunCinematic then completes the task, enables the next target and restores the
 * character. A vehicle whose root is tagged Player only gets a hint.
 */
using UnityEngine;

public class GunHandler : MonoBehaviour {

	void Start () {
		
	}

	void OnTriggerEnter(Collider col){
		if (AdsManager._PlayerprogressRef.MissionsCount == 14) {
			if (col.gameObject.tag == "Tps") {
				UIHandler.instance.GunAimImg.SetActive(true);
				UIHandler.instance.GunShootImg.SetActive(true);
				BigCodeLibHandler.Instance.ShowToast ("Gun Equiped");
				AdsManager._PlayerprogressRef.MissionsCount++;
				AdsManager.SaveData ();
				gameObject.GetComponent<MapMarker> ().isActive = false;
				AfterRamp.instance.HoldingGunCinematic.SetActive (true);
				AfterRamp.CurrentPlayer.SetActive (false);
				// Disabling the collider stops later entries from advancing the counter again.
				gameObject.GetComponent<BoxCollider> ().enabled = false;
				Invoke ("AfterGunCinematic", 5);
			}
			if (col.gameObject.transform.root.tag == "Player") {
				BigCodeLibHandler.Instance.ShowToast ("Pick The Gun");
			}
		}
	}

	public void AfterGunCinematic(){
		UIHandler.instance.CallTaskComplete();
		AfterRamp.instance.JohnToKill.SetActive (true);
		AfterRamp.instance.HoldingGunCinematic.SetActive (false);
		AfterRamp.CurrentPlayer.SetActive (true);
		gameObject.SetActive (false);
	}
}
