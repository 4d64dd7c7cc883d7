/*
 * Runs the level-fail screen. Enabling it resets damage, clears AI targets, moves the AfterRamp
 * scene out, staggers the panel's pop-in animations, adds 100 cash and schedules the play button;
 * disabling it moves the scene back. Buttons then offer a rewarded double reward or cash, a retry,
 * home, sharing or a purchase.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class tryAgainHandler : MonoBehaviour
{

	public GameObject[] anims;
	public Text TotalCash;
	public static tryAgainHandler instance;

	public GameObject DoubleRewardButton;

	public GameObject UnlockAllVehicles;

	public GameObject PlayButton;
	void OnEnable()
	{
		// This runs on every enable, so each failure resets the damage count and grants the 100
		// cash below again.
		CollisionObj.DamageCount = 0;
		AiCarsInst.instance.AllTargetsOff ();
		AfterRamp.instance.MoveOutOftheScene ();
		float Delay = 0.00f;
		for (int i = 0; i < anims.Length; i++) {
			iTween.ScaleFrom (anims [i], iTween.Hash ("scale", Vector3.zero, "time", 0.5f, "delay", Delay, "easeType", iTween.EaseType.easeOutBack));
			// Each element starts 0.15 s after the previous one and scales in over 0.5 s. With
			// four elements they start at 0, 0.15, 0.30 and 0.45 s, and the last finishes at 0.95
			// s.
			Delay += 0.15f;
		}

		CostsManager.AddCash (100);
		TotalCash.text = CostsManager.GetAvaliableCash ().ToString ();

		if (DailyBonus.CanShowUnlockAllVehicles == false && PlayerPrefs.GetInt("Offer")==1) {
			// Scaling to zero hides the offer but keeps it active in the hierarchy.
			UnlockAllVehicles.GetComponent<RectTransform>().localScale= new Vector3(0,0,0);
		}
		if (AdsManager.Instance.nextButtonDelay > 0){
				// With a levelFailAdDelay of 2 and a nextButtonDelay of 1.5, the play button
				// appears after 3.5 s. A nextButtonDelay of 0 or less ignores the ad delay and
				// uses 1 s.
				Invoke ("PlayButtonOn", (AdsManager.Instance.levelFailAdDelay + AdsManager.Instance.nextButtonDelay));
			}else{
				Invoke ("PlayButtonOn", 1);
			}
	
	}

	public void OnDisable()
	{
		AfterRamp.instance.MoveIntoTheScene ();
	}

	public void PlayButtonOn()
	{
		PlayButton.SetActive (true);
		iTween.ScaleTo (PlayButton, iTween.Hash ("scale", new Vector3 (1f, 1f, 1f), "time", 0.5f, "delay", 0, "easeType", iTween.EaseType.easeOutBack));
	}
	public void UpdateLFCash()
	{
		TotalCash.text = CostsManager.GetAvaliableCash ().ToString ();
	}
	public void PunchAnims()
	{
		iTween.PunchScale(DoubleRewardButton,iTween.Hash("x",0.2f,"y",0.2f,"time",1f,"looptype",iTween.LoopType.loop));
		if (DailyBonus.CanShowUnlockAllVehicles && PlayerPrefs.GetInt("Offer")==0) {
			iTween.PunchScale(UnlockAllVehicles,iTween.Hash("x",0.2f,"y",0.2f,"time",1f,"looptype",iTween.LoopType.loop));
		}
	}
	void Start ()
	{
		// Start runs after the first OnEnable; the looping punch starts only if both buttons are
		// active at that point.
		if (DoubleRewardButton.activeInHierarchy && UnlockAllVehicles.activeInHierarchy) {
			Invoke ("PunchAnims", 2);
			
		}
		// instance is assigned here, after the first OnEnable has already run.
		instance = this;
		AdsManager.Instance.SetStatusWithDelay (ReachedPage.LevelFail, AdsManager.Instance.levelFailAdDelay, AdsManager._PlayerprogressRef.CurrentObjective);
	}

	public void FShare()
	{
		FacebookHandler.Instance.Share ();
	}

	public void FLike()
	{
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			Application.OpenURL ("https://www.facebook.com/examplegamestudio/");
		} else {
			BigCodeLibHandler.Instance.ShowToast ("No Internet");
		}
	}

	public void OnDoubleRewardClick()
	{
		if (Audio.instance) {
			Audio.instance.OnButtonClick (Audio.instance.ButtonClip);
		}
		AdsManager.Instance.ShowRewardedVideo (RewardType.DoubleReward);
		iTween.Stop (DoubleRewardButton);
	}

	public void DoubleRewardInterOff()
	{
		DoubleRewardButton.GetComponent<Button> ().interactable = false;
	}

	public void OnTryAgainNext()
	{
		if (Audio.instance) {
			Audio.instance.OnButtonClick (Audio.instance.ButtonClip);
		}
		CrashlyticsHandler.TrackCustomEvent ("OnObjectiveFailNextClick");
		// Mission 13 fails through the bomb-task path. Otherwise the player is placed back at a
		// noted position if PlayerReachedDown is set, or the vehicle selection scene is reloaded.
		if (AdsManager._PlayerprogressRef.MissionsCount == 13) {
			AfterRamp.instance.OnBombTaskFail ();
		} else {
			if (AfterRamp.PlayerReachedDown) {
				AfterRamp.instance.RetryPositionAndRotationNoted();
			} else {
				SceneManager.LoadScene ("VehicleSelection");		
			}
		}

	}

	public void OnFreeCashClick()
	{
		if (Audio.instance) {
			Audio.instance.OnButtonClick (Audio.instance.ButtonClip);
		}
		AdsManager.Instance.ShowRewardedVideo (RewardType.Coins);
	}

	public void OnHomeClick()
	{
		if (Audio.instance) {
			Audio.instance.OnButtonClick (Audio.instance.ButtonClip);
		}
		CrashlyticsHandler.TrackCustomEvent ("OnObjectiveFailHomeClick");
		SceneManager.LoadScene ("menu");
	}

	public void OnMoreGamesClick()
	{
		AdsManager.Instance.ShowMoreGames ();
	}


	public void UnlockAllVehiclesClick()
	{
		if (Audio.instance) {
			Audio.instance.OnButtonClick (Audio.instance.ButtonClip);
		}
		CrashlyticsHandler.TrackCustomEvent ("OnObjectiveFailUnlockAllClick");
		Purchaser.Instance.BuyProductID (1);
	}

}
