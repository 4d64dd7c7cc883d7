/*
 * Runs each time the level-complete panel is shown. It rolls a cash reward from 500 to 999,
 * credits it through CostsManager, posts it to the leaderboard, scales the panel items in one
 * after another with a one-to-three star rating, and brings in the next button after a delay that
 * depends on ads. Unity calls Start after the first showing, and OnEnable calls it itself on later
 * showings. Start adds one to the saved "LCCount", unlocks achievements at multiples of five up to
 * 40, and queues rate and share prompts that read that count. OnNextClick loads the next
 * objective's target counts into the shared progress record and hides the panel. OnDisable then
 * puts back the map position that OnEnable moved.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelCompleteHandler : MonoBehaviour {

    /// <summary>
    /// Panel items that scale in from zero, each starting 0.15 s after the one before.
    /// </summary>
    public GameObject[] anims;
    public Text RewardCashText;
    public Text TotalCash;
    /// <summary>
    /// Set in Start. OnEnable compares it with this to tell a later showing from the first one,
    /// which Unity's own Start call covers.
    /// </summary>
    public static LevelCompleteHandler instance;
    /// <summary>
    /// Rolled again on each showing and kept so that DoubleRewardCal can credit the same amount a
    /// second time.
    /// </summary>
    private int RewardCash = 0;
    public GameObject DoubleRewardButton, UnlockAllVehicles, CongratsBG, RewardStar1, RewardStar2, RewardStar3, PlayButton;
    public GameObject[] AllPopUps;
    /// <summary>
    /// Static copy of the amount DoubleRewardCal credits a second time.
    /// </summary>
    public static int DoubleCash = 0;


    /// <summary>
    /// Static, so it keeps counting across scene loads. OnEnable tests it before adding one, so
    /// once "Help" is at least 1 the pop-ups come on the 1st, 4th, 7th… showing: 3 passes, 4 and 5
    /// fail, 6 passes.
    /// </summary>
    public static int AllLCCount = 3;

    void Awake()
    {
        // Stores an explicit zero on first run. Start adds one per completion.
        if(!PlayerPrefs.HasKey("LCCount"))
        {
            PlayerPrefs.SetInt("LCCount", 0);
        }
    }

    void OnEnable()
    {
        // Clears the static damage counter on every showing.
        CollisionObj.DamageCount = 0;
        if(PlayerPrefs.GetInt("Help") >= 1 && AllLCCount % 3 == 0)
        {
            Invoke("OnCallPopUps", 1.2f);
        }

        // Moves the map to -200 while the panel is up. OnDisable sets it back to 0.
        AfterRamp.instance.SetMapPoS(-200);
        // Random.Range with ints leaves out the upper bound, so the roll lies from 500 to 999.
        RewardCash = Random.Range(500, 1000);
        CostsManager.AddCash(RewardCash);
        RewardCashText.text = RewardCash.ToString();
        // The leaderboard gets this showing's reward, not the player's total.
        PlayGameServicesHandler.Instance.PushScoreToLeaderBoard(RewardCash);

        // The delay grows by 0.15 s per item, so the fourth item starts at 0.45 s.
        float Delay = 0;
        for (int i = 0; i < anims.Length; i++)
        {
            iTween.ScaleFrom(anims[i], iTween.Hash("scale", Vector3.zero, "time", 0.5, "delay", Delay, "easeType", iTween.EaseType.easeOutBack));
            Delay += 0.15f;
        }
        // Read after AddCash, so the total already includes this reward.
        TotalCash.text = CostsManager.GetAvaliableCash().ToString();

        // 500 is the minimum roll, so one star always shows. For example, 750 gives two stars and
        // 950 gives three. Later Star*Anim calls also switch on the lower stars, so the repeated
        // invokes only re-activate them. The upper stars of an earlier showing go off first.
        RewardStar2.SetActive(false);
        RewardStar3.SetActive(false);
        if (RewardCash >= 500)
        { Invoke("Star1Anim", 1); }
        if (RewardCash >= 700)
        { Invoke("Star1Anim", 1); Invoke("Star2Anim", 1.2f); }
        if (RewardCash >= 900)
        { Invoke("Star1Anim", 1); Invoke("Star2Anim", 1.2f); Invoke("Star3Anim", 1.4f); }

        // Scales the button to zero instead of turning it off. It stays active in the hierarchy,
        // and PunchAnims skips it under the reverse of this test.
        if (!DailyBonus.CanShowUnlockAllVehicles || PlayerPrefs.GetInt("Offer") == 1)
        {
            UnlockAllVehicles.GetComponent<RectTransform>().localScale = new Vector3(0, 0, 0);
        }

        // With a next-button delay set, the button waits for the ad delay plus that delay, for
        // example 2 + 3 = 5 s. Otherwise it appears after 1 s.
        if (AdsManager.Instance.nextButtonDelay > 0)
        {
            Invoke("PlayButtonOn",
                AdsManager.Instance.levelCompleteAdDelay +
                AdsManager.Instance.nextButtonDelay);
        }
        else
        {
            Invoke("PlayButtonOn", 1);
        }

        if(PlayerPrefs.GetInt("Help") >= 1)
        {
            // Added after the pop-up test above, so that test saw the count from before this
            // showing.
            AllLCCount++;
        }

        // Start runs once per object, so a later showing in the same scene counts its completion
        // here.
        if (instance == this)
        {
            Start();
        }
    }

    public void OnDisable()
    {
        AfterRamp.instance.SetMapPoS(0);
    }

    /// <summary>
    /// Picks any index in AllPopUps. Cases 0 to 4 show their pop-up only while the matching flag is
    /// still 0. A pick whose flag is set, or an index above 4, shows nothing and is not picked
    /// again.
    /// </summary>
    public void OnCallPopUps()
    {
        int R = Random.Range(0, AllPopUps.Length);
        switch (R)
        {
            case 0:
                if (AdsManager._PlayerprogressRef.UnlockAllSuperHeros == 0)
                {
                    AllPopUps[0].SetActive(true);
                }
                break;
            case 1:
                if (PlayerPrefs.GetInt("Telepo") == 0)
                {
                    AllPopUps[1].SetActive(true);
                }
                break;
            case 2:
                if (PlayerPrefs.GetInt("AllVeh") == 0)
                {
                    AllPopUps[2].SetActive(true);
                }
                break;
            case 3:
                if (PlayerPrefs.GetInt("BunchSix") == 0)
                {
                    AllPopUps[3].SetActive(true);
                }
                break;
            case 4:
                if (PlayerPrefs.GetInt("UnlockAllCust") == 0)
                {
                    AllPopUps[4].SetActive(true);
                }
                break;
        }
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

    /// <summary>
    /// Turns the button on, then tweens it from its current scale to full size with an overshooting
    /// ease.
    /// </summary>
    public void PlayButtonOn()
    {
        PlayButton.SetActive(true);
        iTween.ScaleTo(PlayButton, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.5, "delay", 0, "easeType", iTween.EaseType.easeOutBack));
    }

    /// <summary>
    /// Runs 1 s after Start. Because Start has already added one to "LCCount", the rate-level check
    /// counts this completion, and the prompt opens only if the player has not rated yet.
    /// </summary>
    public void Rate()
    {
        if (AdsManager.Instance.rateLevels.Contains(PlayerPrefs.GetInt("LCCount")))
        {
            if (!AdsManager.Instance.IsRated)
            {
                UIHandler.instance.CallRatePopUp();
            }
        }
    }

    /// <summary>
    /// Uses the same updated count as Rate, with no check for a past share, so both prompts can
    /// open together.
    /// </summary>
    public void Share()
    {
        if (AdsManager.Instance.shareLevels.Contains(PlayerPrefs.GetInt("LCCount")))
        {
            UIHandler.instance.CallSharePopUp();
        }
    }

    /// <summary>
    /// The double-reward pulse loops until OnDoubleRewardClick stops it with iTween.Stop.
    /// </summary>
    public void PunchAnims()
    {
        iTween.PunchScale(DoubleRewardButton, iTween.Hash("x", 0.2f, "y", 0.2f, "time", 1, "looptype", iTween.LoopType.loop));
        if (DailyBonus.CanShowUnlockAllVehicles && PlayerPrefs.GetInt("Offer") == 0)
        {
            iTween.PunchScale(UnlockAllVehicles, iTween.Hash("x", 0.2f, "y", 0.2f, "time", 1, "looptype", iTween.LoopType.loop));
        }
    }

    // Use this for initialization
    void Start () {

        // Both buttons must be active in the hierarchy for the pulse to start. The zero-scaled
        // offer button still counts as active.
        if(DoubleRewardButton.activeInHierarchy == true && UnlockAllVehicles.activeInHierarchy == true)
        {
            Invoke("PunchAnims", 2);
        }
        
        // Set only after the check above. From the next OnEnable onward, that method calls Start
        // itself.
        instance = this;


        AdsManager.Instance.SetStatusWithDelay(
            ReachedPage.LevelComplete, 
            AdsManager.Instance.levelCompleteAdDelay, 
            AdsManager._PlayerprogressRef.CurrentObjective);
        

            // Saved per completion. The achievement checks below and the delayed Rate and Share
            // calls read the new value.
            PlayerPrefs.SetInt("LCCount", PlayerPrefs.GetInt("LCCount") + 1);

        // Each test uses exact equality, so each achievement fires only on the completion that
        // reaches its count.
        if(PlayerPrefs.GetInt("LCCount") == 5)
        {
            PlayGameServicesHandler.Instance.UnlockAchievement(GPGSIds.achievement_oldman_14);
        }
        if (PlayerPrefs.GetInt("LCCount") == 10)
        {
            PlayGameServicesHandler.Instance.UnlockAchievement(GPGSIds.achievement_oldman_15);
        }
        if (PlayerPrefs.GetInt("LCCount") == 15)
        {
            PlayGameServicesHandler.Instance.UnlockAchievement(GPGSIds.achievement_oldman_18);
        }
        if (PlayerPrefs.GetInt("LCCount") == 20)
        {
            PlayGameServicesHandler.Instance.UnlockAchievement(GPGSIds.achievement_oldman_19);
        }
        if (PlayerPrefs.GetInt("LCCount") == 25)
        {
            PlayGameServicesHandler.Instance.UnlockAchievement(GPGSIds.achievement_oldman_20);
        }
        if (PlayerPrefs.GetInt("LCCount") == 30)
        {
            PlayGameServicesHandler.Instance.UnlockAchievement(GPGSIds.achievement_oldman_21);
        }
        if (PlayerPrefs.GetInt("LCCount") == 35)
        {
            PlayGameServicesHandler.Instance.UnlockAchievement(GPGSIds.achievement_oldman_23);
        }
        if (PlayerPrefs.GetInt("LCCount") == 40)
        {
            PlayGameServicesHandler.Instance.UnlockAchievement(GPGSIds.achievement_oldman_24);
        }

        Invoke("Rate", 1);
        Invoke("Share", 1);
    }

    /// <summary>
    /// Refreshes the shown total, for example after DoubleRewardCal has credited the extra cash.
    /// </summary>
    public void UpdateLCTotalCash()
    {
        TotalCash.text = CostsManager.GetAvaliableCash().ToString();
    }

    public void FShare()
    {
        FacebookHandler.Instance.Share();
    }

    /// <summary>
    /// Opens the page only when some network is reachable. Otherwise it shows a "No Internet"
    /// toast.
    /// </summary>
    public void FLike()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            Application.OpenURL("https://www.facebook.com/examplestudiogames/");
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
        // Asks for the rewarded video and then stops the looping pulse on the button.
        AdsManager.Instance.ShowRewardedVideo(RewardType.DoubleReward);
        iTween.Stop(DoubleRewardButton);
    }

    public void DoubleRewardInterOff()
    {
        DoubleRewardButton.GetComponent<Button>().interactable = false;
    }

    /// <summary>
    /// Credits the roll a second time, so a roll of 640 adds 1280 in total. The text is not
    /// refreshed here. UpdateLCTotalCash does that.
    /// </summary>
    public void DoubleRewardCal()
    {
        DoubleCash = RewardCash;
        CostsManager.AddCash(DoubleCash);
    }

    public void AllTargetsOn()
    {
        AiCarsInst.instance.AllTargetsOn();
    }

    public void OnNextClick()
    {
        AdsManager.Instance.SetStatus(ReachedPage.InGame, AdsManager._PlayerprogressRef.CurrentObjective);

        CrashlyticsHandler.TrackCustomEvent("OnObjectiveCompleteNextClick");

        UIHandler.instance.UpdateCashTxt();

        if (Audio.instance)
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);

        // While the objective index is inside the authored list, each target count is copied from
        // that entry. Past the end, each count is rolled between the configured min and max, with
        // the max left out. With 12 authored objectives, index 12 gets rolled counts.
        if (AdsManager._PlayerprogressRef.CurrentObjective < Objective.instance.objectiveData.objectives.Count) 
        {
                AdsManager._PlayerprogressRef.CurrentObjectiveProgress.CoinsCount
                    = Objective.instance.objectiveData.objectives[AdsManager._PlayerprogressRef.CurrentObjective].CoinsCount;

                AdsManager._PlayerprogressRef.CurrentObjectiveProgress.BenchsCount
                    = Objective.instance.objectiveData.objectives[AdsManager._PlayerprogressRef.CurrentObjective].BenchsCount;

                AdsManager._PlayerprogressRef.CurrentObjectiveProgress.PolesCount
                    = Objective.instance.objectiveData.objectives[AdsManager._PlayerprogressRef.CurrentObjective].PolesCount;

                AdsManager._PlayerprogressRef.CurrentObjectiveProgress.TreesCount
                    = Objective.instance.objectiveData.objectives[AdsManager._PlayerprogressRef.CurrentObjective].TreesCount;
        }
        else
        {
                AdsManager._PlayerprogressRef.CurrentObjectiveProgress.CoinsCount
                    = Random.Range(Objective.instance.objectiveData.coinsCountMin,
                        Objective.instance.objectiveData.coinsCountMax);

                AdsManager._PlayerprogressRef.CurrentObjectiveProgress.BenchsCount
                    = Random.Range(Objective.instance.objectiveData.benchesCountMin,
                        Objective.instance.objectiveData.benchesCountMax);

                AdsManager._PlayerprogressRef.CurrentObjectiveProgress.PolesCount
                    = Random.Range(Objective.instance.objectiveData.polesCountMin,
                        Objective.instance.objectiveData.polesCountMax);

                AdsManager._PlayerprogressRef.CurrentObjectiveProgress.TreesCount
                    = Random.Range(Objective.instance.objectiveData.treesCountMin,
                        Objective.instance.objectiveData.treesCountMax);
        }

        // The next objective can finish and advance in turn.
        AfterRamp.instance.isMissionFinishedShown = false;

        // Hiding the panel runs OnDisable, which puts the map position back.
        gameObject.SetActive(false);
    }

    public void OnUnlockAllVehiclesClick()
    {
        if (Audio.instance)
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);

        CrashlyticsHandler.TrackCustomEvent("OnObjectiveCompleteUnlockAllWheels");

        Purchaser.Instance.BuyProductID(1);
    }

    public void OnHomeClick()
    {
        if (Audio.instance)
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);

        CrashlyticsHandler.TrackCustomEvent("OnObjectiveCompleteHomeClick");

        // Clears these static flags before the menu loads, so the next game scene does not start
        // with the player inside those rooms.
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
    
}
