/*
 * Each time the profile panel is enabled, fills its text fields with current cash and with the
 * achievement, badge and trophy counts from saved progress.
 */
using UnityEngine;
using UnityEngine.UI;

public class ProfileDetailsHandler : MonoBehaviour {

	public Text TotalCash,Ach,Troph,Badges;

	void OnEnable(){
		TotalCash.text = CostsManager.GetAvaliableCash ().ToString ();	
		Ach.text = AdsManager._PlayerprogressRef.AchievementCount.ToString ();
		Badges.text = AdsManager._PlayerprogressRef.BadgeCount.ToString ();
		Troph.text = AdsManager._PlayerprogressRef.TrophyCount.ToString ();
	}

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
