/*
 * Acts as the switchboard for the gameplay scene's popups and HUD controls. Most Call/Disable
 * pairs only toggle one assigned GameObject, while a few methods also touch audio, saved progress
 * or the AfterRamp scene controller before showing their panel. Other scripts reach it through the
 * static instance, which is set in Start.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UIHandler : MonoBehaviour
{
	public GameObject PauseBg;

	public GameObject LevelComplete;

	public GameObject TryAgain;

	public GameObject RateBg;
	public GameObject ShareBg;

	public GameObject ObjectiveBg;
	public GameObject CashInfoObj;
	public GameObject TeleportsPopUp;
	public GameObject StuntZonePopUp;
	public GameObject DinoZonePopUp;

	public GameObject StuntZoneCompletePopUp;
	public GameObject HelpCoinsCompletePopUp;
	public GameObject DinoCoinsComplete;


	public GameObject Pausebutton;
	public GameObject TaskCompletePopUp;

	public GameObject CharSwapPopUp;

	public GameObject SellPopUp;

	public GameObject FightClubEntrancePopup;
	public GameObject DrugDelarPopUp;

	public GameObject DrugMariaPopUp;

	public GameObject FightClubLevelsPopUp;

	public GameObject RepairPopUp;

	public GameObject ArcheryLevels;

	public GameObject ArcheryEntrancePopUp;

	public GameObject GunShootImg;

	public GameObject GunAimImg;

    public GameObject SamPopUp;

	public Text TotalCashTxt;

	public GameObject DialogueStripObj;

	public Text DialogueTxt;

	public GameObject RevivePopUp;
	public static UIHandler instance;

	public GameObject CongratsHelpPopUp;

	public GameObject CameraButton;

	// Use this for initialization
	void Start ()
	{
		
		// PlayerMove.CameraShift is static, so it is reset here each time this scene starts.
		PlayerMove.CameraShift = false;
		instance = this;
		// The cash panel starts hidden and appears only through CashInfoOn, which also refreshes
		// the amount.
		CashInfoObj.SetActive (false);

	}

	public void CashInfoOn ()
	{
		CashInfoObj.SetActive (true);
		UpdateCashTxt ();
	}

	public void UpdateCashTxt ()
	{
		TotalCashTxt.text = CostsManager.GetAvaliableCash().ToString ();
	}

	public void OnHomeClick()
	{
		// A PlayerSaving value of 0 makes VehicleInst.Awake take the fresh-start branch that
		// activates the selected vehicle. It is saved before the scene change.
		AdsManager._PlayerprogressRef.PlayerSaving = 0;
		AdsManager.SaveData ();
		SceneManager.LoadScene ("menu");
	}
	public void CameraButtonOn()
	{
		if(!CameraButton.activeInHierarchy)
		CameraButton.SetActive (true);
	}
	public void CameraButtonOff()
	{
		CameraButton.SetActive (false);
	}
	public void CallPauseBG()
	{
		// Opening mutes both the vehicle source and the global listener; closing only hides the
		// panel and leaves both volumes at 0.
		if (!PauseBg.activeInHierarchy) {
			PauseBg.SetActive (true);
			Audio.instance.VehicleSound.volume = 0;
			AudioListener.volume = 0;
		} else {
			PauseBg.SetActive (false);
		}
	}
	public void CallLevelCompleteBg()
	{
		// Audio.instance may be absent, so clips are cleared only when it exists; the panel is
		// shown either way.
		if (Audio.instance) {
			Audio.instance.MenuGamePlay.clip = null;
			Audio.instance.VehicleSound.clip = null;
		}
			LevelComplete.SetActive (true);
	}
	public void CallTryAgainBg()
	{
		if (Audio.instance) {
			Audio.instance.MenuGamePlay.clip = null;
			Audio.instance.VehicleSound.clip = null;
		}
		TryAgain.SetActive (true);
	}
	public void DisableTryAgain()
	{
		if (Audio.instance) {
			// Restores the ambient clip that CallTryAgainBg cleared.
			Audio.instance.MenuGamePlay.clip = Audio.instance.CityAmigence;
		}
		TryAgain.SetActive (false);
	}
	public void CallRatePopUp()
	{
		RateBg.SetActive (true);
	}

	public void CallSharePopUp()
	{
		ShareBg.SetActive (true);
	}
	public void OnObjectiveButtonClick()
	{
		CrashlyticsHandler.TrackCustomEvent ("OnObjectivesClick");
		// GetInt returns 0 when "Help" was never saved, so a new player counts as being within
		// help steps 0 to 2, and the AfterRamp loop is stopped.
		if (PlayerPrefs.GetInt ("Help") <= 2) {
			AfterRamp.instance.StopLoop();
		}
		ObjectiveBg.SetActive (true);
	
	}

	public void CallTeleportPopUp()
	{
		// Only at help step 0, this stops the tween on the teleport button and hides its first
		// child before the popup opens.
		if (PlayerPrefs.GetInt ("Help") == 0) {
			iTween.Stop (AfterRamp.instance.TeleportButton);
			AfterRamp.instance.TeleportButton.transform.GetChild (0).gameObject.SetActive (false);
		}
		TeleportsPopUp.SetActive (true);
		// SetMapPoS(-200) is called every time the teleport popup opens.
		AfterRamp.instance.SetMapPoS (-200);
	}

	public void CallStuntZonePopUp()
    {
		StuntZonePopUp.SetActive (true);
	}


	public void CallSDinoZonePopUp()
	{
		DinoZonePopUp.SetActive (true);
	}
	public void CallStuntZoneComplete()
	{
		StuntZoneCompletePopUp.SetActive (true);
	}

	public void CallHelpCashComplete()
	{
		HelpCoinsCompletePopUp.SetActive (true);
	}

	public void CallDinoCashComplete()
	{
		DinoCoinsComplete.SetActive (true);
	}
	public void CallTaskComplete()
	{
		// Reaching exactly 8 missions also activates the drug dealer object before the
		// task-complete popup shows.
		if (AdsManager._PlayerprogressRef.MissionsCount == 8) {
			AfterRamp.instance.DrugDealer.SetActive (true);
		}
		TaskCompletePopUp.SetActive (true);
	}


	public void CallCharSwapPopUp()
	{
		CharSwapPopUp.SetActive (true);
	}

	public void DisableCharSwap()
	{
		CharSwapPopUp.SetActive (false);
	}

	public void CallSellPopUp()
	{
		SellPopUp.SetActive (true);
	}

	public void DisableSellPopUp()
	{
		SellPopUp.SetActive (false);
	}

	public void CallFightClubEntrancePopUp()
	{
		FightClubEntrancePopup.SetActive (true);
	}

	public void DisableFightClubEntrancePopUp()
	{
		FightClubEntrancePopup.SetActive (false);
	}

	public void CallDrugDelarPopUp()
	{
		DrugDelarPopUp.SetActive (true);
	}

	public void DisableDrugDelarPopUp()
	{
		DrugDelarPopUp.SetActive (false);
	}

	public void CallMariaDrugPopUp()
	{
		DrugMariaPopUp.SetActive (true);
	}

	public void DisableMariaDrugPopUp()
	{
		DrugMariaPopUp.SetActive (false);
	}

	public void CallFightClubLevels()
	{
		FightClubLevelsPopUp.SetActive (true);
	}

	public void DisableFightClubLevels()
	{
		FightClubLevelsPopUp.SetActive (false);
	}

	public void CallArcheryLevels()
	{
		ArcheryLevels.SetActive (true);
	}

	public void DisableArcheryLevels()
	{
		ArcheryLevels.SetActive (false);
	}

	public void CallRepairPopUp()
	{
		RepairPopUp.SetActive (true);
	}

	public void DisableRepairPopUp()
	{
		RepairPopUp.SetActive (false);
	}

	public void CallArcheryEntrancepopup()
    {
        Debug.LogError("EntrancePopUpMapGone");
        
            ArcheryEntrancePopUp.SetActive(true);

       
    }

	public void DisableArcheryEntrancepopup()
	{
		ArcheryEntrancePopUp.SetActive (false);
	}

	public void ShootInterCheck(bool B)
	{
		// B sets whether the shoot button responds; the image stays visible either way.
		GunShootImg.GetComponent<Button>().interactable= B;
	}

	public void CallSamPopUp()
	{
		SamPopUp.SetActive (true);
	}

    public void CallRevivePopUp()
    {
        RevivePopUp.SetActive(true);
    }

    public void DisableSamPopUp()
    {
        SamPopUp.SetActive (false);
    }

	public void DialogueStripOn(int N)
	{
		DialogueStripObj.SetActive (true);
		// N indexes AfterRamp.DialogueTxtsKeys and the key is translated through LanguageHandler,
		// so N must be within that array.
		DialogueTxt.text = LanguageHandler.GetCurrentLanguageText(AfterRamp.DialogueTxtsKeys[N]);
	}


	public void DialogueStripOff()
	{
		DialogueStripObj.SetActive (false);
	}

	public void CallCongratsHelpBg()
	{
		// The help counter is incremented and saved before the popup appears, so the increment
		// persists however the popup is closed.
		AdsManager._PlayerprogressRef.HelpCount++;
		AdsManager.SaveData ();
		CongratsHelpPopUp.SetActive (true);
	}
}
