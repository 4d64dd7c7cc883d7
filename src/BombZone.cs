/*
 * Runs a 30-second bomb countdown while enabled, and the outcome depends on whether the player is
 * inside the zone when it ends. Enabling the object shows the alert, the timer text and the map
 * marker, and resets the timer. Trigger enter and exit keep IsInsideBombZone current. Leaving the
 * zone at mission counter 13 advances and saves the counter, shows task complete and disables the
 * object, which triggers OnDisable's cleanup.
 */
using UnityEngine;

public class BombZone : MonoBehaviour {

	private float Timer;
	public UnityEngine.UI.Text TextTimer;
	public GameObject UiTextObj,BombAlert;
	private string warningMsg = "Escape from the Bomb Zone in 30 seconds before the bomb explodes.";
	public static BombZone instance;
	public bool IsInsideBombZone;
	/// <summary>
	/// Cleared when the blast fires, so the fail path below runs at most once.
	/// </summary>
	public bool OnlyOnce = true; 
	void OnEnable(){
		BombAlert.SetActive (true);
		UiTextObj.SetActive (true);
		Timer = 30;
		AfterRamp.instance.WarenBeachBombPointUi.SetActive (true);
	}

	void OnDisable(){
		UiTextObj.SetActive (false);
		BombAlert.SetActive (false);
		AfterRamp.instance.WarenBeachBombPointUi.GetComponent<MapMarker> ().isActive = false;
		AfterRamp.instance.Invoke ("BeachBombOff", 1);
		// Once the exit path has moved the counter to 14, disabling also hides the bomb point and
		// reveals the beach gun.
		if (AdsManager._PlayerprogressRef.MissionsCount == 14) {
			AfterRamp.instance.WarenBeachBombPointUi.GetComponent<MapMarker> ().isActive = false;
			AfterRamp.instance.Invoke ("BeachBombOff", 1);
			AfterRamp.instance.WarenBeachBombPoint.SetActive (false);
			AfterRamp.instance.GunAtBeach.SetActive (true);
		}
	}

	void Start () {
		instance = this;
	}

	void Update () {
		// Freezes the countdown while either result popup is showing.
		if (UIHandler.instance.TaskCompletePopUp.activeInHierarchy || UIHandler.instance.TryAgain.activeInHierarchy) {
			return;
		}
		// At zero with the player inside, a Tps character is marked dead and try-again follows 2
		// seconds later; otherwise try-again shows at once. If the player is outside at zero, the
		// display just stays at 00:00.
		if (Timer <= 0 && IsInsideBombZone && OnlyOnce && !UIHandler.instance.TaskCompletePopUp.activeInHierarchy) {
			OnlyOnce = false;
			Debug.LogError ("BombHasToBlast");
			Debug.LogError (IsInsideBombZone+"InsideBool");
			if (AfterRamp.CurrentPlayer.tag == "Tps") {
				AfterRamp.CurrentPlayer.GetComponent<CoverShooter.CharacterMotor> ().IsAlive = false;
				Invoke ("PageDelay", 2);
			} else if (!UIHandler.instance.TaskCompletePopUp.activeInHierarchy) {
				UIHandler.instance.CallTryAgainBg ();
			}
			return;
		} else if (Timer >= 0) {
			// Clamped at zero so the display never goes negative; for example, 12.3 seconds left
			// shows 00:12.
			Timer = Mathf.Max (Timer - Time.deltaTime, 0);
			float minutes = Mathf.Floor (Timer / 60);
			float seconds = Timer % 60;
			TextTimer.text = minutes.ToString ("00") + ":" + seconds.ToString ("00");
		}
	}

	void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == "Tps" || col.gameObject.transform.root.tag == "Player") {
			IsInsideBombZone = true;
		}
	}

	public void PageDelay(){
		UIHandler.instance.CallTryAgainBg ();
	}
	void OnTriggerExit(Collider Col){
		if (Col.gameObject.tag == "Tps" || Col.gameObject.transform.root.tag == "Player") {
			IsInsideBombZone = false;
		
			if (AdsManager._PlayerprogressRef.MissionsCount == 13) {
				AdsManager._PlayerprogressRef.MissionsCount++;
				AdsManager.SaveData ();
				UiTextObj.SetActive (true);
				BombAlert.SetActive (false);
				AfterRamp.instance.WarenBeachBombPointUi.GetComponent<MapMarker> ().isActive = false;
				AfterRamp.instance.Invoke ("BeachBombOff", 1);
				UIHandler.instance.CallTaskComplete ();
				gameObject.SetActive (false);
			}
		}
	}
}
