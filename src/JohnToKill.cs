using UnityEngine;

/// <summary>
/// John, the target of mission 15 "Find the John & Kill him". The player's shots reach him as they
/// reach a walker: a head shot kills, a body shot takes 30 of his 100.
/// </summary>
public class JohnToKill : MonoBehaviour {

	int health = 100;

	public void DecreaseHealth(string tag){
		if (health == 0) return;
		health -= tag.Equals ("AI_Head") ? 100 : 30;
		if (health < 0) {
			health = 0;
		}
		// His death advances mission 15 to 16 once; the marker goes with him.
		if (health == 0 && AdsManager._PlayerprogressRef.MissionsCount == 15) {
			AdsManager._PlayerprogressRef.MissionsCount++;
			AdsManager.SaveData ();
			UIHandler.instance.CallTaskComplete ();
			gameObject.SetActive (false);
		}
	}
}
