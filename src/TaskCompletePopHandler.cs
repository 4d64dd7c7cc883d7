/*
 * Runs the level complete pop-up. Each showing pays a random cash reward, pushes it to the
 * leaderboard and lights up to three stars. It also raises the saved completion count, which
 * drives achievements, badges, and the rate and share prompts, and it may offer a random upsell.
 * Its buttons double the reward through a video, buy offers, go home or continue. OnNextClick
 * restores the car sound and schedules the next mission before hiding the pop-up.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TaskCompletePopHandler : MonoBehaviour
{

    public GameObject[] anims;
    public Text RewardCashText, TotalCash;
    private int RewardCash;
    /// <summary>
    /// Assigned in Start, which runs after the first OnEnable, so the first showing does not call
    /// Start a second time.
    /// </summary>
    public static TaskCompletePopHandler instance;
    public GameObject DoubleRewardButton, UnlockAllVehicles;
    /// <summary>
    /// Holds the amount last doubled. It is static, so it keeps its value after the pop-up hides.
    /// </summary>
    public static int DoubleCash;

    public GameObject CongratsBG, RewardStar1, RewardStar2, RewardStar3, PlayButton;

    public GameObject[] AllPopUps;
    void Awake()
    {
        // Seeds the completion count so later reads start from 0.
        if (!PlayerPrefs.HasKey("LCCount"))
        {
            PlayerPrefs.SetInt("LCCount", 0);
        }
    }

    void OnEnable()
    {
        // AllLCCount is read before CheckAchievementUnlock raises it below. At 0, 3, 6 and so on
        // the upsell is scheduled, and 0 counts too.
        if (PlayerPrefs.GetInt("Help") >= 1 && LevelCompleteHandler.AllLCCount % 3 == 0)
        {
            Invoke("OnCallPopUps", 1.2f);
        }

        float delay = 0;
        for (int i = 0; i < anims.Length; i++)
        {
            iTween.ScaleFrom(anims[i], iTween.Hash("scale", Vector3.zero, "time", .5, "delay", delay, "easeType", iTween.EaseType.easeOutBack));
            // Pieces here are only 0.02 s apart.
            delay = delay + .02f;
        }

        // Mutes the car engine while the pop-up is up. OnNextClick sets the volume back to 0.5.
        if (AfterRamp.CurrentPlayer.tag == "Player")
        {
            Audio.instance.CarSoundClipsAS.volume = 0;
        }
        CollisionObj.DamageCount = 0;
        int[] RewardCashes = { 100, 200, 300, 400, 500 };
        // The integer Random.Range excludes its upper bound, so the index is 0 to 4 and picks one
        // of the five amounts.
        RewardCash = RewardCashes[Random.Range(0, RewardCashes.Length)];
        CostsManager.AddCash(RewardCash);
        RewardCashText.text = RewardCash.ToString();
        // The leaderboard gets this showing's reward, not the total cash.
        PlayGameServicesHandler.Instance.PushScoreToLeaderBoard(RewardCash);
        TotalCash.text = CostsManager.GetAvaliableCash().ToString();
        // Stars are cumulative: 100 or more gives one, 300 or more two, 500 gives three. Repeated
        // Invokes only turn on stars that are already on. The upper stars of an earlier showing go
        // off first.
        RewardStar2.SetActive(false);
        RewardStar3.SetActive(false);
        if (RewardCash >= 100)
        {
            Invoke("Star1Anim", 1);
        }
        if (RewardCash >= 300)
        {
            Invoke("Star1Anim", 1);
            Invoke("Star2Anim", 1.2f);
        }
        if (RewardCash >= 500)
        {
            Invoke("Star1Anim", 1);
            Invoke("Star2Anim", 1.2f);
            Invoke("Star3Anim", 1.4f);
        }
        // Scaled to zero rather than deactivated, so Start's activeInHierarchy check still sees
        // the button as active.
        if (!DailyBonus.CanShowUnlockAllVehicles || PlayerPrefs.GetInt("Offer") == 1)
        {
            UnlockAllVehicles.GetComponent<RectTransform>().localScale = new Vector3(0, 0, 0);
        }
        // With a positive delay the play button also waits out the ad delay. For example, delays
        // of 2 and 3 show it after 5 s.
        if (AdsManager.Instance.nextButtonDelay > 0)
        {
            Invoke("PlayButtonOn", AdsManager.Instance.levelCompleteAdDelay + AdsManager.Instance.nextButtonDelay);
        }
        else
        {
            Invoke("PlayButtonOn", 1);
        }

        if (SavingPointTrigger.instance && SavingPointTrigger.instance.SavingDetailsUI.activeInHierarchy)
        {
            SavingPointTrigger.instance.SavingDetailsUI.SetActive(false);
        }

        // Raised before the check so CheckAchievementUnlock sees the new count.
        PlayerPrefs.SetInt("LCCount", PlayerPrefs.GetInt("LCCount") + 1);
        CheckAchievementUnlock();
        // Shifts the map while the pop-up shows. OnDisable sets it back to 0.
        AfterRamp.instance.SetMapPoS(-200);

        // Start runs once per object, so a later showing in the same scene runs its checks here.
        if (instance == this)
        {
            Start();
        }
    }

    public void CheckAchievementUnlock()
    {
        // On every third completion (counts 3, 6, 9 and so on), one more achievement is saved and
        // unlocked while the count is at most 50, so it can reach 51.
        if (PlayerPrefs.GetInt("LCCount") % 3 == 0 && AdsManager._PlayerprogressRef.AchievementCount <= 50)
        {
            AdsManager._PlayerprogressRef.AchievementCount++;
            AdsManager.SaveData();
            PlayGameServicesHandler.Instance.UnlockAchievement(AdsManager._PlayerprogressRef.AchievementCount);
        }
        // Badges follow the same pattern on every eighth completion.
        if (PlayerPrefs.GetInt("LCCount") % 8 == 0 && AdsManager._PlayerprogressRef.BadgeCount <= 50)
        {
            AdsManager._PlayerprogressRef.BadgeCount++;
            AdsManager.SaveData();
        }

        if (PlayerPrefs.GetInt("Help") >= 1)
        {
            LevelCompleteHandler.AllLCCount++;
        }
    }

    public void OnCallPopUps()
    {
        // An index above 4 shows nothing. An offer already owned is skipped without trying
        // another.
        int RN = Random.Range(0, AllPopUps.Length);
        switch (RN)
        {
            case 0: if (AdsManager._PlayerprogressRef.UnlockAllSuperHeros == 0)
                {
                    AllPopUps[0].SetActive(true);
                } break;
            case 1: if (PlayerPrefs.GetInt("Telepo") == 0)
                {
                    AllPopUps[1].SetActive(true);
                }

                break;
            case 2: if (PlayerPrefs.GetInt("AllVeh") == 0)
                {
                    AllPopUps[2].SetActive(true);
                } break;
            case 3: if (PlayerPrefs.GetInt("BunchSix") == 0)
                {
                    AllPopUps[3].SetActive(true);
                } break;
            case 4: if (PlayerPrefs.GetInt("UnlockAllCust") == 0)
                {
                    AllPopUps[4].SetActive(true);
                }
                break;

        }
    }

    public void OnDisable()
    {
        AfterRamp.instance.SetMapPoS(0);
    }

    public void Star1Anim()
    {
        RewardStar1.SetActive(true);
    }

    public void Star2Anim()
    {
        RewardStar1.SetActive(true);
        RewardStar2.SetActive(true);
    }

    public void Star3Anim()
    {
        RewardStar1.SetActive(true);
        RewardStar2.SetActive(true);
        RewardStar3.SetActive(true);
    }

    public void PlayButtonOn()
    {
        PlayButton.SetActive(true);

        // Scales the button to full size from whatever scale it was left at.
        iTween.ScaleTo(PlayButton, iTween.Hash("scale", new Vector3(1, 1, 1), "time", .5, "delay", 0, "easeType", iTween.EaseType.easeOutBack));
    }

    public void Rate()
    {
        // Asks only on completion counts listed in the ad manager, and only until the game has
        // been rated.
        if (AdsManager.Instance.rateLevels.Contains(PlayerPrefs.GetInt("LCCount")) && AdsManager.Instance.IsRated == false)
        {
            UIHandler.instance.CallRatePopUp();
        }
    }

    public void Share()
    {
        if (AdsManager.Instance.shareLevels.Contains(PlayerPrefs.GetInt("LCCount")))
        {
            UIHandler.instance.CallSharePopUp();
        }
    }

    public void PunchAnims()
    {
        // Loops until OnDoubleRewardClick stops it.
        iTween.PunchScale(DoubleRewardButton, iTween.Hash("x", 0.2f, "y", .2f, "time", 1f, "looptype", iTween.LoopType.loop));
        if (DailyBonus.CanShowUnlockAllVehicles && PlayerPrefs.GetInt("Offer") == 0)
        {
            iTween.PunchScale(UnlockAllVehicles, iTween.Hash("x", 0.2f, "y", .2f, "time", 1f, "looptype", iTween.LoopType.loop));
        }

    }

    void Start()
    {
        // OnEnable runs this again for each later showing; a punch like the running one is
        // dropped by iTween.
        if (DoubleRewardButton.activeInHierarchy && UnlockAllVehicles.activeInHierarchy)
        {
            Invoke("PunchAnims", 6);
        }

        instance = this;

        // Queues the level-complete ad after the configured delay.
        AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelComplete, AdsManager.Instance.levelCompleteAdDelay, 4);
        Invoke("Rate", 1);
        Invoke("Share", 1);

    }

    public void UpdateLCTotalCash()
    {
        TotalCash.text = CostsManager.GetAvaliableCash().ToString();
    }

    public void FShare()
    {
        FacebookHandler.Instance.Share();
    }

    public void FLike()
    {
        // Opens the page only when a network is reachable. Otherwise a toast tells the player.
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            Application.OpenURL("https://www.facebook.com/examplestudio/");
        }
        else
        {
            CaltaVoLibHandler.Instance.ShowToast("No Internet");
        }
    }

    public void OnDoubleRewardClick()
    {

        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }

        AdsManager.Instance.ShowRewardedVideo(RewardType.DoubleReward);

        // Stops the pulse straight away, whatever the video's outcome.
        iTween.Stop(DoubleRewardButton);
    }

    public void DoubleRewardInterOff()
    {
        DoubleRewardButton.GetComponent<Button>().interactable = false;
    }

    public void DoubleRewardCal()
    {
        // Adds the same amount a second time, so a 300 reward pays 600 in total.
        DoubleCash = RewardCash;
        CostsManager.AddCash(DoubleCash);
    }

    public void AllTargetsOn()
    {
        AiCarsInst.instance.AllTargetsOn();
    }

    public void OnUnlockAllVehiclesClick()
    {

        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }

        CrashlyticsHandler.TrackCustomEvent("OnObjectiveCompleteUnlockAllWheels");
        Purchaser.Instance.BuyProductID(1);
    }

    public void OnHomeClick()
    {

        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }
        CrashlyticsHandler.TrackCustomEvent("OnObjectiveCompleteHomeClick");
        // Clears both room flags before loading the menu scene.
        VehicleInst.IsPlayerInsideSuperHeroRoom = false;
        VehicleInst.IsPlayerInsideTheFightClub = false;
        SceneManager.LoadScene("menu");
    }

    public void OnFreeCashClick()
    {
        AdsManager.Instance.ShowRewardedVideo(RewardType.Coins);
    }

    public void OnMoreGamesClick()
    {
        AdsManager.Instance.ShowMoreGames();
    }

    public void OnNextClick()
    {
        AdsManager.Instance.SetStatus(ReachedPage.InGame, 4);
        UIHandler.instance.UpdateCashTxt();

        {
            // The congratulations help runs only at help step 2, before any mission is done.
            if (AdsManager._PlayerprogressRef.HelpCount == 2 && AdsManager._PlayerprogressRef.MissionsCount == 0)
            {
                UIHandler.instance.Invoke("CallCongratsHelpBg", 2);
            }
        }
        // The next mission is shown only while fewer than 20 missions are done.
        if (AdsManager._PlayerprogressRef.MissionsCount < 20)
        {
            AfterRamp.instance.Invoke("NextMissionDisplay", 2);
        }

        if (AfterRamp.CurrentPlayer.tag == "Player")
        {
            Audio.instance.CarSoundClipsAS.volume = 0.5f;
        }
        AfterRamp.instance.Mission12JohnTrue();
        gameObject.SetActive(false);
    }
}
