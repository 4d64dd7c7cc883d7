/*
 * Runs the archery mini-game's screen layer: it shows the score, arrows, stars, timer and wind,
 * handles every UI button, and switches between result and pop-up pages. Play state lives in the
 * shared StaticVariables.mGameState, and OnButtonClick dispatches on it. Pages and delayed actions
 * first set that state to None, so taps arriving mid-transition match no case. Each hit flows
 * through OnUpdateScore, which animates the score badge and calls a per-mode scorer that spends
 * one arrow. It then checks for a level end. Enabling the component resets old arrows and runs
 * StartTheGame; a finished fade-in tween restarts that setup.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.UI;


public class ArcheryUIHandler : MonoBehaviour
{
    /// <summary>
    /// Singleton reference used by other scripts; set in Awake, restored in OnEnable, and cleared
    /// in OnDisable.
    /// </summary>
    public static ArcheryUIHandler Instance;

    public Image img_Music;
    public Sprite MusicOn;
    public Sprite MusicOff;

    public Image img_Sound;
    public Sprite SoundOn;
    public Sprite SoundOff;
    public AudioSource _Ambience;

    [Header("PAGES")]
    public GameObject obj_InGame;
    public GameObject obj_LevelCompelte;
    public GameObject obj_LevelFail;
    public GameObject obj_TimeAttackComplete;
    public GameObject obj_MiniGameComplete;
    public GameObject obj_ResumeLevel;
    public GameObject obj_Pause;
    public GameObject obj_TopBar;
    public GameObject obj_Instructions;

    /// <summary>
    /// Tutorial page index passed to InstructionHandler.SetInstruction; StartTheGame and
    /// ActivateArrowPoint each advance it by one before showing the page.
    /// </summary>
    [HideInInspector]
    public int currentInsPage;
    bool isShowResumePopUp = true;

    [Header("IN GAME")]
    public GameObject obj_PauseBtn;
    public GameObject obj_ArrowPoint;
    public GameObject obj_ScoreBase;
    public GameObject obj_ScorePoint;
    public GameObject obj_ScoreMiss;
    public GameObject obj_ScoreGift;
    public Text txt_GiftCount;
    public Image img_GiftCount;
    public Sprite[] spr_Gift;
    public Text txt_ScoreInGame;
    /// <summary>
    /// Running total for the current round; SetDataInStart zeroes it and OnUpdateScore adds each
    /// shot to it.
    /// </summary>
    [HideInInspector]
    public int scoreInLevel;

    public GameObject obj_ZoomPower;
    public GameObject obj_WindPower;
    public GameObject obj_PowerUpPanel;
    public Text txt_WindPowerCount;
    public Text txt_ZoomPowerCount;

    [Space(25)]
    public GameObject obj_ScoreTxtPanel_Career;
    public GameObject obj_ScoreTxtPanel_TimeMode;
    public GameObject obj_ScoreTxtPanel_MiniGame;
    public Text txt_CareerScore;
    public Text txt_CareerTargetScore;
    public Text txt_TimeModeScore;
    public Text txt_TimeModeBestScore;
    public Text txt_MiniGameRewards;
    public Text txt_MiniGameRewards_Coins;
    public Text txt_MiniGameRewards_Wind;
    public Text txt_MiniGameRewards_Zoom;

    [Space(25)]
    public GameObject obj_StarPanel_Career;
    public GameObject obj_StarPanel_TimeMode;
    public GameObject obj_StarPanel_MiniGame;
    public Text txt_TimeValue;
    public Text txt_ArrowCount;
    public Image img_ScoreBar;
    public Image img_TimerBar;
    public GameObject[] obj_Stars;
    /// <summary>
    /// Arrows left in the round. Career keeps this inspector value, time mode sets 50 and the mini
    /// game sets 3; every scored shot subtracts one, and reaching zero ends the round.
    /// </summary>
    public int arrowCount = 5;

    [Space(25)]
    public GameObject obj_WindIndication;
    public GameObject obj_WindIndicationArrow;
    public Text txt_WindIndication;
    /// <summary>
    /// Resting anchored position of the wind panel, captured in StartTheGame so SetWindEffect can
    /// animate the panel back to it from the centre.
    /// </summary>
    Vector3 WindIndicatorpos;

    /// <summary>
    /// Mini-game rewards summed over the shots of the round, shown on the mini-game score panel.
    /// </summary>
    int coinReward;
    int windReward;
    int zoomReward;

    /// <summary>
    /// Length of the current streak of shots scoring 10 or more, used for the consecutive
    /// bull's-eye achievement.
    /// </summary>
    int bullsEyeCount;

    /// <summary>
    /// Career pass mark: SetDataInStart sets it to 80% of targetFor3Stars rounded up, e.g. ceil(0.8
    /// × 15) = 12.
    /// </summary>
    public int targetFor1Star;
    [HideInInspector]
    public int targetFor3Stars = 15;
    [HideInInspector]
    public int totalLevelStars;

    [Header("LOADING RELATED")]
    public GameObject obj_FadeTransition;

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Awake has already set Instance; this covers re-enabling after OnDisable has cleared it.
    /// ResetGame needs GamePlayController.Instance to exist at this point.
    /// </summary>
    void OnEnable()
    {
        if (Instance == null)
            Instance = this;

        ResetGame();
        StartTheGame();
    }

    void OnDisable()
    {
        Instance = null;
    }

    #region START THE APP

    /// <summary>
    /// Prepares a round: hides result pages, refreshes the audio icons, clears the scene-load
    /// flags, and puts the state into GamePlay. It then schedules the mode-specific setup and
    /// starts the fade-out of the transition panel.
    /// </summary>
    void StartTheGame()
    {
        obj_LevelFail.SetActive(false);
        obj_LevelCompelte.SetActive(false);

        SetSoundState();
        SetMusicState();

        // Only when playing the newest unlocked level, e.g. level index 4 with 5 unlocked: it
        // stores the current time plus six hours as text in expiry slot 1 and saves progress.
        if (StaticVariables.iCurrentLevel + 1 == StaticVariables.iUnlockLevels)
        {
            Debug.LogError("Added Time ");
            AdsManager._PlayerprogressRef.zoneExpiryTimes[1] = AdsManager.Instance.CurrentDateTime.Add(new System.TimeSpan(6, 0, 0)).ToString();
            AdsManager.SaveData();
        }

        StaticVariables.mb_IsLoadLevelSelection = false;
        StaticVariables.mb_IsLoadUpgrade = false;

        StaticVariables.mGameState = eGameState.GamePlay;
        StaticVariables.str_LoadedSceneToLoad = string.Empty;

        // The mode setup runs after a 0.01 s delay, through Invoke by name, so everything below in
        // this method finishes first; the string must match the method name.
        Invoke("SetDataInStart", 0.01f);

        // Must be read before any SetWindEffect call, since that method moves the panel to the
        // centre and tweens it back to this position.
        WindIndicatorpos = obj_WindIndication.GetComponent<RectTransform>().anchoredPosition3D;

        DeactivateArrowPoint();

        // Entering the tutorial shows its first page, because currentInsPage goes from 0 to 1.
        if (StaticVariables.isTutorialMode)
        {
            currentInsPage++;
            ShowIns();
        }

        if (SoundsHandler.Instance)
        {
            SoundsHandler.Instance.OnChangeBGSound(eBGSoundSource.GamePlay);
        }

        ExternalInterfaceHandler.Instance.OnAdsRelatedCalls(eADS_STATE.GamePlay, StaticVariables.iCurrentLevel);

        if (StaticVariables.mGameMode == eGameMode.MiniGame && AchievementHandler.Instance)
        {
            AchievementHandler.Instance.MiniGame10();
        }

        OnSceneEntry();
    }

    #endregion

    #region ON BUTTON'S CLICKED ============================================================================================

    /// <summary>
    /// Central handler for every UI button, keyed by the button's name string. In the tutorial only
    /// "Ok" and "Ins" do anything; otherwise the meaning of a name depends on the current
    /// mGameState, e.g. "Retry" is deferred on result pages but immediate on the pause page.
    /// </summary>
    public void OnButtonClick(string _btnName)
    {
        if (SoundsHandler.Instance)
        {
            SoundsHandler.Instance.OnPlayEffect(eEffectSoundSource.Button);
        }

        if (StaticVariables.isTutorialMode)
        {
            // Finishing the tutorial turns tutorial mode off and records the instruction
            // preference. It adds 1000 coins, sets the target scene and starts the fade through
            // OnChangeScene.
            if (_btnName == "Ok")
            {
                StaticVariables.isTutorialMode = false;

                PlayerPrefs.SetInt(StaticVariables.str_InstructionPage, 1);

                StaticVariables.str_SceneToLoad = "MenuScene";
                StaticVariables.iTotalCoins += 1000;
                StaticVariables.mGameState = eGameState.None;

                ExternalInterfaceHandler.Instance.OnAdsRelatedCalls(eADS_STATE.LevelComplete, StaticVariables.iCurrentLevel);

                OnChangeScene();
            }
            else if (_btnName == "Ins")
            {
                // Pages up to 2 are advanced by StartTheGame and ActivateArrowPoint, so the button
                // only moves the tutorial on from page 3 onward.
                if (currentInsPage > 2)
                {
                    currentInsPage++;
                    ShowIns();
                }
            }

            // Tutorial mode consumes every button here so the state-based handling below never
            // runs.
            return;
        }

        Debug.Log("BTN ::" + _btnName + ":::" + StaticVariables.mGameState);

        switch (StaticVariables.mGameState)
        {
            case eGameState.GamePlay:
                if (_btnName == "Wind")
                {
                    OnWindClick();
                }
                else if (_btnName == "Zoom")
                {
                    OnZoomClick();
                }
                else if (_btnName == "Pause")
                {
                    StartCoroutine(ShowPausePage(0.5f));
                }
                else if (_btnName == "Score")
                {
                    // Random.Range with ints excludes the upper bound, so this feeds a score from
                    // 0 to 5 through the normal scoring path.
                    int _iScore = UnityEngine.Random.Range(0, 6);
                    StartCoroutine(OnUpdateScore(_iScore));
                }
                break;

            case eGameState.LevelWin:
                if (_btnName == "Next")
                {
                    // Switching to None before the 0.25 s Invoke means further taps in that window
                    // match no case in the switch and cannot trigger a second action.
                    StaticVariables.mGameState = eGameState.None;
                    Invoke("OnNextClick", 0.25f);
                }

                else if (_btnName == "Retry")
                {
                    StaticVariables.mGameState = eGameState.None;
                    Invoke("OnRetryClick", 0.25f);
                }
                else if (_btnName == "Home")
                {
                    StaticVariables.mGameState = eGameState.None;
                    Invoke("OnHomeClick", 0.25f);
                }
                else if (_btnName == "MoreGames")
                {
                    AdsManager.Instance.ShowMoreGames();
                }
                else if (_btnName == "Share")
                {
                    FacebookHandler.Instance.Share();
                }
                else if (_btnName == "Like")
                {
                    // The external page opens only when the device reports some network
                    // reachability; otherwise a toast is shown.
                    if (Application.internetReachability != NetworkReachability.NotReachable)
                        Application.OpenURL("https://www.facebook.com/examplegamesstudio/");
                    else
                        BigCodeLibHandler.Instance.ShowToast("No Internet");
                }
                else if (_btnName == "DoubleReward")
                {
                    Debug.LogError("DoubleReward");
                    AdsManager.Instance.ShowRewardedVideo(RewardType.ArcheryDoubleReward);
                }
                else if (_btnName == "FreeCash")
                {
                    Debug.LogError("FreeCash");
                    AdsManager.Instance.ShowRewardedVideo(RewardType.Get500);
                }
                break;

            case eGameState.Rate:
                if (_btnName == "RateNow")
                {
                    ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.Rate, null);
                    // After asking for a rating, the move to the menu waits 1.5 s; "Later" moves
                    // on at once.
                    Invoke("LoadNextScene", 1.5f);
                }
                else if (_btnName == "Later")
                {
                    LoadNextScene();
                }
                break;

            case eGameState.Share:
                if (_btnName == "ShareNow")
                {
                    ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.FBShare, null);
                    Invoke("LoadNextScene", 1.5f);
                }
                else if (_btnName == "Later")
                {
                    LoadNextScene();
                }
                break;

            case eGameState.LevelFailed:
                if (_btnName == "Retry")
                {
                    StaticVariables.mGameState = eGameState.None;
                    Invoke("OnRetryClick", 0.25f);
                }
                else if (_btnName == "Home")
                {
                    StaticVariables.mGameState = eGameState.None;
                    Invoke("OnHomeClick", 0.25f);
                }
                else if (_btnName == "MoreGames")
                {
                    AdsManager.Instance.ShowMoreGames();
                }
                else if (_btnName == "FreeCash")
                {
                    AdsManager.Instance.ShowRewardedVideo(RewardType.Get500);
                }
                break;

            case eGameState.TimeAttackComplete:
                if (_btnName == "Retry")
                {
                    StaticVariables.mGameState = eGameState.None;
                    Invoke("OnRetryClick", 0.25f);
                }
                else if (_btnName == "Home")
                {
                    StaticVariables.mGameState = eGameState.None;
                    Invoke("OnHomeClick", 0.25f);
                }
                else if (_btnName == "MoreGames")
                {
                    ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.MoreGames, null);
                }
                else if (_btnName == "DoubleReward")
                {

                }
                else if (_btnName == "FreeCash")
                {
                    AdsManager.Instance.ShowRewardedVideo(RewardType.Get500);
                }
                break;

            case eGameState.ResumeLevel:
                if (_btnName == "ResumeVideo")
                {
                    // OnCallBack is passed as the completion callback and receives the
                    // ResumeVideoAds value to grant the extra arrows.
                    ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.ResumeVideoAds, OnCallBack);
                }
                else if (_btnName == "Cancel")
                {
                    // Declining the resume offer goes straight to the failed page.
                    OnCloseResume();
                }
                break;

            case eGameState.Pause:
                if (_btnName == "Resume")
                {
                    onResume();
                }
                else if (_btnName == "Home")
                {
                    // On the pause page, Home and Retry run at once with no state change or delay,
                    // unlike on the result pages.
                    OnHomeClick();
                }
                else if (_btnName == "Retry")
                {
                    OnRetryClick();
                }
                else if (_btnName == "Sounds")
                {
                    // Both icons are refreshed after either toggle, since each setter reads a
                    // different status value.
                    if (SoundsHandler.Instance)
                    {
                        SoundsHandler.Instance.ChangeSoundState();
                    }
                    SetSoundState();
                    SetMusicState();
                }
                else if (_btnName == "Music")
                {
                    if (SoundsHandler.Instance)
                    {
                        SoundsHandler.Instance.ChangeMusicState();
                    }
                    SetSoundState();
                    SetMusicState();
                }
                else if (_btnName == "MoreGames")
                {
                    ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.MoreGames, null);
                }
                else if (_btnName == "FreeCash")
                {
                    ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinVideoAds, null);
                }
                break;
        }

    }

    /// <summary>
    /// Routes the external call result: a reward video doubles the shown reward, and a resume video
    /// adds arrows and resumes play.
    /// </summary>
    void OnCallBack(eBUTTON_CALL_STATE mBtn)
    {
        switch (mBtn)
        {
            case eBUTTON_CALL_STATE.RewardVideoAds:
                On2XClick();
                break;

            case eBUTTON_CALL_STATE.ResumeVideoAds:
                OnResumeSuccess();
                break;
        }
    }

    #endregion

    #region SOUND UPDATE =============================================================================================

    /// <summary>
    /// Sets the music icon from iMusicStatus, where 1 means on and any other value means off.
    /// </summary>
    void SetSoundState()
    {
        if (StaticVariables.iMusicStatus == 1)
            img_Music.sprite = MusicOn;
        else
            img_Music.sprite = MusicOff;
    }

    /// <summary>
    /// Sets the sound icon from iSoundStatus, and uses that same integer as the ambience volume: 1
    /// plays at full volume and 0 mutes.
    /// </summary>
    void SetMusicState()
    {
        if (StaticVariables.iSoundStatus == 1)
            img_Sound.sprite = SoundOn;
        else
            img_Sound.sprite = SoundOff;

        if (_Ambience != null)
            _Ambience.volume = StaticVariables.iSoundStatus;
    }

    #endregion

    #region PAGES ====================================================================================================

    /// <summary>
    /// Shows the instructions panel if it is hidden and displays the page in currentInsPage; the
    /// panel needs an InstructionHandler component.
    /// </summary>
    public void ShowIns()
    {
        if (!obj_Instructions.activeInHierarchy)
            obj_Instructions.SetActive(true);

        obj_Instructions.GetComponent<InstructionHandler>().SetInstruction(currentInsPage);
    }

    /// <summary>
    /// Plays the win page after an optional delay; the state is None during the wait so input is
    /// ignored, and the entry animation is given LevelWin.
    /// </summary>
    IEnumerator ShowLevelCompletePage(float delayTime = 0)
    {
        StaticVariables.mGameState = eGameState.None;

        yield return new WaitForSeconds(delayTime);

        if (SoundsHandler.Instance)
        {
            SoundsHandler.Instance.OnPlayEffect(eEffectSoundSource.LevelComplete);
        }

        // Shows an extra marker only on level index 0 when the saved missions count is exactly 17.
        if (StaticVariables.iCurrentLevel == 0 && AdsManager._PlayerprogressRef.MissionsCount == 17)
        {
            AfterRamp.instance.RedBoxInSuperHero.SetActive(true);
        }

        if (AdsManager.Instance)
        {
            AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelComplete, AdsManager.Instance.levelCompleteAdDelay, 0);
        }

        // Unlocks one more level only when the newest level was won and fewer than 60 are
        // unlocked, e.g. current index 4 with 5 unlocked becomes 6. Replaying an older level
        // changes nothing.
        if (StaticVariables.iUnlockLevels < 60 && StaticVariables.iCurrentLevel + 1 == StaticVariables.iUnlockLevels)
            StaticVariables.iUnlockLevels += 1;

        if (AchievementHandler.Instance)
        {
            AchievementHandler.Instance.LevelToCheck();
        }

        obj_LevelCompelte.SetActive(true);
        StartCoroutine(obj_LevelCompelte.GetComponent<LevelCompleteAnimationHandler>().OnEntryAnimation(eGameState.LevelWin, 0f));

        yield return new WaitForSeconds(2f);
    }

    IEnumerator ShowLevelFailedPage(float delayTime = 0)
    {
        StaticVariables.mGameState = eGameState.None;

        yield return new WaitForSeconds(delayTime);

        if (SoundsHandler.Instance)
        {
            SoundsHandler.Instance.OnPlayEffect(eEffectSoundSource.LevelFail);
        }

        obj_LevelFail.SetActive(true);
        StartCoroutine(obj_LevelFail.GetComponent<LevelCompleteAnimationHandler>().OnEntryAnimation(eGameState.LevelFailed, 0f));

        yield return new WaitForSeconds(1f);

        // The ads call for a failed level is made one second after the page appears.
        ExternalInterfaceHandler.Instance.OnAdsRelatedCalls(eADS_STATE.LevelFailed, StaticVariables.iCurrentLevel);
    }

    IEnumerator ShowTimeAttackCompletePage(float delayTime = 0)
    {
        StaticVariables.mGameState = eGameState.None;

        yield return new WaitForSeconds(delayTime);

        if (SoundsHandler.Instance)
        {
            SoundsHandler.Instance.OnPlayEffect(eEffectSoundSource.LevelComplete);
        }

        obj_TimeAttackComplete.SetActive(true);
        StartCoroutine(obj_TimeAttackComplete.GetComponent<LevelCompleteAnimationHandler>().OnEntryAnimation(eGameState.TimeAttackComplete, 0f));

        yield return new WaitForSeconds(1.25f);

        ExternalInterfaceHandler.Instance.OnAdsRelatedCalls(eADS_STATE.LevelComplete, StaticVariables.iCurrentLevel);
    }

    IEnumerator ShowMiniGameCompletePage(float delayTime = 0)
    {
        StaticVariables.mGameState = eGameState.None;

        yield return new WaitForSeconds(delayTime);

        if (SoundsHandler.Instance)
        {
            SoundsHandler.Instance.OnPlayEffect(eEffectSoundSource.LevelComplete);
        }

        obj_MiniGameComplete.SetActive(true);
        // The mini-game page hands TimeAttackComplete to its entry animation, so that value is
        // what OnButtonClick and On2XClick compare against for it.
        StartCoroutine(obj_MiniGameComplete.GetComponent<PopUpAnimationHandler>().OnEntryAnimation(eGameState.TimeAttackComplete, 0f));

        yield return new WaitForSeconds(0.5f);

        ExternalInterfaceHandler.Instance.OnAdsRelatedCalls(eADS_STATE.LevelComplete, StaticVariables.iCurrentLevel);
    }

    /// <summary>
    /// Picks the end-of-round page by mode: Career wins if scoreInLevel reaches targetFor1Star
    /// (e.g. 12 of 15) and fails otherwise, while time and mini-game rounds always show their
    /// complete page. It does nothing in the tutorial.
    /// </summary>
    public void CheckForResumePopUp()
    {
        if (StaticVariables.isTutorialMode)
        {
            return;
        }

        StaticVariables.mGameState = eGameState.None;

        if (StaticVariables.mGameMode == eGameMode.CareerLevel)
        {
            if (scoreInLevel >= targetFor1Star)
            {
                StartCoroutine(ShowLevelCompletePage());
            }
            else
            {
                StartCoroutine(ShowLevelFailedPage());
            }
        }
        else if (StaticVariables.mGameMode == eGameMode.TimeBased)
        {
            StartCoroutine(ShowTimeAttackCompletePage());
        }
        else if (StaticVariables.mGameMode == eGameMode.MiniGame)
        {
            StartCoroutine(ShowMiniGameCompletePage());
        }
    }

    IEnumerator ShowResumeLevelPage(float delayTime = 0)
    {
        StaticVariables.mGameState = eGameState.None;

        yield return new WaitForSeconds(delayTime);

        if (SoundsHandler.Instance)
        {
            SoundsHandler.Instance.OnPlayEffect(eEffectSoundSource.LevelFailResume);
        }

        obj_ResumeLevel.SetActive(true);
        StartCoroutine(obj_ResumeLevel.GetComponent<PopUpAnimationHandler>().OnEntryAnimation(eGameState.ResumeLevel, 0f));
    }

    /// <summary>
    /// Grants three extra arrows, closes the resume page and returns to GamePlay so shooting can
    /// continue.
    /// </summary>
    void OnResumeSuccess()
    {
        ExternalInterfaceHandler.Instance.ShowToastMsg("Successfully Added 3 Arrows..");
        arrowCount += 3;
        obj_ResumeLevel.SetActive(false);
        StaticVariables.mGameState = eGameState.GamePlay;
        UpdateArrowCount(arrowCount);
    }

    void OnCloseResume()
    {
        obj_ResumeLevel.SetActive(false);
        StartCoroutine(ShowLevelFailedPage());
    }

    /// <summary>
    /// Opens the pause page after a delay (0.5 s from the Pause button), with input ignored while
    /// waiting.
    /// </summary>
    IEnumerator ShowPausePage(float delayTime = 0)
    {
        StaticVariables.mGameState = eGameState.None;

        yield return new WaitForSeconds(delayTime);

        obj_Pause.SetActive(true);
        StartCoroutine(obj_Pause.GetComponent<PopUpAnimationHandler>().OnEntryAnimation(eGameState.Pause, 0f));
    }

    /// <summary>
    /// Hides the pause page and top bar and restores GamePlay so the Wind, Zoom, Pause and Score
    /// buttons work again.
    /// </summary>
    void onResume()
    {
        obj_Pause.SetActive(false);
        obj_TopBar.SetActive(false);
        StaticVariables.mGameState = eGameState.GamePlay;
    }

    #endregion

    #region GAME LEVEL MODES

    void OnNextClick()
    {
        LoadNextScene();
    }

    /// <summary>
    /// Flags a return to level selection, names the menu scene, and starts the fade handled by
    /// OnChangeScene.
    /// </summary>
    void LoadNextScene()
    {
        StaticVariables.mb_IsLoadLevelSelection = true;
        StaticVariables.str_SceneToLoad = "MenuScene";

        OnChangeScene();
    }

    /// <summary>
    /// Puts the player back at the archery start point when that trigger exists, then hands control
    /// to the map canvas.
    /// </summary>
    void OnRetryClick()
    {
        if (ArcheryTrigger.Instance)
        {
            ArcheryTrigger.Instance.ResetPlayerToArcheryStartingPoint();
            Debug.LogError("PlayerReset");
        }

        MapCanvasController.Instance.MoveIntoScene_Cond_MapCanvas();
    }

    /// <summary>
    /// Zeroes the saved PlayerSaving value and persists it before loading the "menu" scene
    /// directly, without the fade.
    /// </summary>
    void OnHomeClick()
    {
        AdsManager._PlayerprogressRef.PlayerSaving = 0;
        AdsManager.SaveData();

        SceneManager.LoadScene("menu");
    }

    /// <summary>
    /// Doubles the shown reward only while the state is LevelWin or TimeAttackComplete; any other
    /// state ignores the reward.
    /// </summary>
    public void On2XClick()
    {
        if (StaticVariables.mGameState == eGameState.LevelWin)
        {
            obj_LevelCompelte.GetComponent<LevelCompleteAnimationHandler>().On2XSuccess();
        }
        else if (StaticVariables.mGameState == eGameState.TimeAttackComplete)
        {
            obj_TimeAttackComplete.GetComponent<LevelCompleteAnimationHandler>().On2XSuccess();
        }
    }

    #endregion

    #region IN GAME FUNCTIONS =====================================================================================

    /// <summary>
    /// Hides the power-up panel and pause button; in the tutorial it also hides the instructions.
    /// ActivateUI restores them when the score animation ends.
    /// </summary>
    public void DeactivateUI()
    {
        obj_PowerUpPanel.SetActive(false);

        obj_PauseBtn.SetActive(false);

        if (StaticVariables.isTutorialMode)
        {
            obj_Instructions.SetActive(false);
        }
    }

    /// <summary>
    /// Shows the pause button again, and the power-up panel only in Career mode.
    /// </summary>
    public void ActivateUI()
    {
        obj_PauseBtn.SetActive(true);
        if (StaticVariables.mGameMode == eGameMode.CareerLevel)
            obj_PowerUpPanel.SetActive(true);
    }

    public void DeactivateArrowPoint()
    {
        obj_ArrowPoint.SetActive(false);
    }

    /// <summary>
    /// In the tutorial, showing the aim point also advances the instructions one page.
    /// </summary>
    public void ActivateArrowPoint()
    {
        obj_ArrowPoint.SetActive(true);

        if (StaticVariables.isTutorialMode)
        {
            currentInsPage++;
            ShowIns();
        }
    }

    #endregion

    #region IN GAME FUNCTIONS SCORE ==============================================================================

    /// <summary>
    /// Zeroes the score, then runs the shared score animation with 0 (shown as a miss) so the
    /// displays start in a known state. It then activates the level and sets up panels, arrows and
    /// targets for the current mode.
    /// </summary>
    void SetDataInStart()
    {
        scoreInLevel = 0;
        StartCoroutine(OnUpdateScore(scoreInLevel));

        LevelManagerScript.Instance.ActivateLevel();

        if (StaticVariables.mGameMode == eGameMode.CareerLevel)
        {
            // Targets and stars only apply in Career; all stars start hidden and reappear as
            // OnCareerModeUpdateScore crosses each threshold.
            targetFor1Star = Mathf.CeilToInt(0.8f * targetFor3Stars);

            obj_PowerUpPanel.SetActive(true);
            SetPowerUpCurrentVal();

            obj_ScoreTxtPanel_Career.SetActive(true);
            txt_CareerTargetScore.text = "Score " + targetFor3Stars + " Points.";

            obj_StarPanel_Career.SetActive(true);
            UpdateArrowCount(arrowCount);

            foreach (GameObject _objStar in obj_Stars)
            {
                _objStar.SetActive(false);
            }
        }
        else if (StaticVariables.mGameMode == eGameMode.TimeBased)
        {
            obj_PowerUpPanel.SetActive(false);
            obj_StarPanel_TimeMode.SetActive(true);
            UpdateArrowCount(arrowCount);

            obj_ScoreTxtPanel_TimeMode.SetActive(true);

            if (StaticVariables.mModeDifficulty == eModeDifficulty.Easy)
            {
                // The best score is read from a separate preference per difficulty: the base key
                // plus "1" to "4" for Easy to VeryHard.
                txt_TimeModeBestScore.text = PlayerPrefs.GetInt(StaticVariables.str_TimeAttackScore + "1").ToString();
            }
            else if (StaticVariables.mModeDifficulty == eModeDifficulty.Medium)
            {
                txt_TimeModeBestScore.text = PlayerPrefs.GetInt(StaticVariables.str_TimeAttackScore + "2").ToString();
            }
            else if (StaticVariables.mModeDifficulty == eModeDifficulty.Hard)
            {
                txt_TimeModeBestScore.text = PlayerPrefs.GetInt(StaticVariables.str_TimeAttackScore + "3").ToString();
            }
            else if (StaticVariables.mModeDifficulty == eModeDifficulty.VeryHard)
            {
                txt_TimeModeBestScore.text = PlayerPrefs.GetInt(StaticVariables.str_TimeAttackScore + "4").ToString();
            }
            Debug.Log("UPDATE TIME ::");
            GameTimerHandler.Instance.SetTimerUpdateValues(true);
            // This assignment runs after the arrow text has been drawn, so the label keeps the
            // earlier value until the first shot updates it.
            arrowCount = 50;
        }
        else if (StaticVariables.mGameMode == eGameMode.MiniGame)
        {
            arrowCount = 3;
            obj_PowerUpPanel.SetActive(false);

            obj_ScoreTxtPanel_MiniGame.SetActive(true);

            obj_StarPanel_MiniGame.SetActive(true);
            UpdateArrowCount(arrowCount);
        }
    }

    void UpdateTimeVal(int timeInSec)
    {
        txt_TimeValue.text = timeInSec.ToString();
    }

    void UpdateArrowCount(int val)
    {
        txt_ArrowCount.text = "x" + val;
    }

    #endregion

    #region POWER UP RELATED ON CLICK ON USE =========================================================

    /// <summary>
    /// Spends one wind power-up if any remain and greys out the button, then cancels wind in the
    /// gameplay controller. OnUpdateScore enables it again after the next shot, so the power-up
    /// works at most once per shot.
    /// </summary>
    void OnWindClick()
    {
        if (StaticVariables.iTotalWindResistance <= 0)
            return;

        StaticVariables.iTotalWindResistance--;
        SetPowerUpCurrentVal();

        DeactivatePowerUp(obj_WindPower);

        if (AchievementHandler.Instance)
        {
            AchievementHandler.Instance.WindPower();
            AchievementHandler.Instance.LongSite();
        }

        if (GamePlayController.Instance)
        {
            GamePlayController.Instance.WindCancelAction();
        }
    }

    /// <summary>
    /// Same pattern as OnWindClick for the zoom power-up: spend one, grey out the button, and
    /// trigger the zoom.
    /// </summary>
    void OnZoomClick()
    {
        if (StaticVariables.iTotalZoomPowerUp <= 0)
            return;

        StaticVariables.iTotalZoomPowerUp--;
        SetPowerUpCurrentVal();

        DeactivatePowerUp(obj_ZoomPower);

        if (GamePlayController.Instance)
        {
            GamePlayController.Instance.ZoomButtonClick();
        }
    }

    /// <summary>
    /// Shows the wind reading unless it is below 0.1 or the mode is the mini game. The panel jumps
    /// to the centre at double size, then after 0.5 s shrinks back to its resting position over 0.5
    /// s. Example: 3.456 shows as "3.46 ms".
    /// </summary>
    public void SetWindEffect(float windVal, float windAngle)
    {
        if (windVal < 0.1f || StaticVariables.mGameMode == eGameMode.MiniGame)
        {
            obj_WindIndication.SetActive(false);
            return;
        }

        // Removing running tweens first lets a new reading restart the animation cleanly instead
        // of stacking on a half-finished one.
        iTween[] _tweenFX = obj_WindIndication.GetComponents<iTween>();
        foreach (iTween item in _tweenFX)
        {
            Destroy(item);
        }

        // The arrow rotates about the z axis only, so windAngle is taken in degrees in the UI
        // plane.
        obj_WindIndicationArrow.transform.localEulerAngles = new Vector3(0, 0, windAngle);
        obj_WindIndication.SetActive(true);
        txt_WindIndication.text = windVal.ToString("0.00") + " ms";
        obj_WindIndication.GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero;
        obj_WindIndication.GetComponent<RectTransform>().localScale = Vector3.one * 2;

        iTween.MoveTo(obj_WindIndication, iTween.Hash("position", WindIndicatorpos, "time", 0.5f, "easetype", iTween.EaseType.linear, "islocal", true, "delay", 0.5f));
        iTween.ScaleTo(obj_WindIndication, iTween.Hash("scale", Vector3.one, "time", 0.5f, "easetype", iTween.EaseType.linear, "islocal", true, "delay", 0.5f));
    }

    /// <summary>
    /// Refreshes both counters and greys out any power-up that has run out; it never enables
    /// buttons, which only OnUpdateScore does.
    /// </summary>
    void SetPowerUpCurrentVal()
    {
        txt_WindPowerCount.text = StaticVariables.iTotalWindResistance.ToString();
        txt_ZoomPowerCount.text = StaticVariables.iTotalZoomPowerUp.ToString();

        if (StaticVariables.iTotalZoomPowerUp <= 0)
            DeactivatePowerUp(obj_ZoomPower);

        if (StaticVariables.iTotalWindResistance <= 0)
            DeactivatePowerUp(obj_WindPower);
    }

    /// <summary>
    /// The object needs a CanvasGroup, an Image and a Button. Alpha drops to 0.25 and both the
    /// raycast and the button are disabled, so taps cannot reach it.
    /// </summary>
    void DeactivatePowerUp(GameObject obj)
    {
        obj.GetComponent<CanvasGroup>().alpha = 0.25f;
        obj.GetComponent<Image>().raycastTarget = false;
        obj.GetComponent<Button>().enabled = false;
        obj.GetComponent<Button>().interactable = false;
    }

    void ActivatePowerUp(GameObject obj)
    {
        obj.GetComponent<CanvasGroup>().alpha = 1f;
        obj.GetComponent<Image>().raycastTarget = true;
        obj.GetComponent<Button>().enabled = true;
        obj.GetComponent<Button>().interactable = true;
    }



    #endregion

    #region UPDATE SCORE VAL AND DIFFERENT GAME MODES EVALUATION =====================================

    /// <summary>
    /// Shows and animates the result of one shot, adds it to the score and spends one arrow through
    /// the mode scorer. It then checks whether the round has ended, restores power-ups and reports
    /// achievements.
    /// </summary>
    public IEnumerator OnUpdateScore(int scoreVal)
    {
        // An iTween on the badge means the previous shot's animation is still running, about 1.05
        // s in all. A score arriving then is dropped, not added to scoreInLevel.
        if (obj_ScoreBase.GetComponent<iTween>())
        {
            yield break;
        }

        obj_ScoreBase.SetActive(true);
        obj_ScorePoint.SetActive(false);
        obj_ScoreMiss.SetActive(false);
        obj_ScoreGift.SetActive(false);

        Debug.Log("SCORE VAL ::" + scoreVal);
        // A score of 0 shows the miss badge; a positive score shows points, or a random gift in
        // the mini game.
        if (scoreVal == 0)
        {
            obj_ScoreMiss.SetActive(true);
        }
        if (scoreVal > 0)
        {
            if (StaticVariables.mGameMode == eGameMode.MiniGame)
            {
                int _iMax = 2;
                _iMax = 5;
                // Integer Random.Range(0, 5) gives 0 to 4: values 0 to 2 (three in five) give
                // coins, 3 gives zoom power-ups and 4 gives wind power-ups.
                _iMax = UnityEngine.Random.Range(0, _iMax);

                int _iGift = 0;
                int _iCount = 0;

                if (_iMax < 3)
                {
                    // Coins scale with progress: iUnlockLevels × 25 plus 100 to 499, e.g. 4
                    // unlocked levels gives 200 to 599.
                    _iCount = StaticVariables.iUnlockLevels * 25 + UnityEngine.Random.Range(100, 500);
                    StaticVariables.iTotalCoins += _iCount;

                    coinReward += _iCount;
                }
                else if (_iMax == 3)
                {
                    _iGift = 1;
                    // The integer upper bound is exclusive: zoom grants 1 to 4 and wind, below,
                    // grants 1 to 6.
                    _iCount = UnityEngine.Random.Range(1, 5);
                    StaticVariables.iTotalZoomPowerUp += _iCount;

                    zoomReward += _iCount;
                }
                else
                {
                    _iGift = 2;
                    _iCount = UnityEngine.Random.Range(1, 7);
                    StaticVariables.iTotalWindResistance += _iCount;

                    windReward += _iCount;
                }

                // Sprite index 0 is for coins, 1 for zoom and 2 for wind, so spr_Gift needs at
                // least three entries.
                img_GiftCount.sprite = spr_Gift[_iGift];
                txt_GiftCount.text = "x " + _iCount;

                obj_ScoreGift.SetActive(true);
            }
            else
            {
                obj_ScorePoint.SetActive(true);
            }
        }

        txt_ScoreInGame.text = scoreVal.ToString();
        // Centres the badge horizontally while keeping its current vertical position.
        obj_ScoreBase.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, obj_ScoreBase.GetComponent<RectTransform>().anchoredPosition.y);

        scoreInLevel += scoreVal;
        txt_CareerScore.text = scoreInLevel.ToString();

        if (StaticVariables.mGameMode == eGameMode.CareerLevel)
        {
            OnCareerModeUpdateScore();
        }
        else if (StaticVariables.mGameMode == eGameMode.TimeBased)
        {
            OnTimerModeUpdateScore();
        }
        else if (StaticVariables.mGameMode == eGameMode.MiniGame)
        {
            OnMiniGameUpdateScore();
        }

        InGameScoreBaseFill(0);

        // iTween calls InGameScoreBaseFill on this object by name each frame, so the badge fill
        // goes from 0 to 1 over 0.15 s.
        iTween.ValueTo(obj_ScoreBase, iTween.Hash("from", 0f, "to", 1f, "time", 0.15f, "onupdate", "InGameScoreBaseFill", "onupdatetarget", gameObject, "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(0.1f);

        iTween.PunchScale(obj_ScoreBase, iTween.Hash("x", 0.25f, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(0.75f);

        iTween.ValueTo(obj_ScoreBase, iTween.Hash("from", 1f, "to", 0f, "time", 0.15f, "onupdate", "InGameScoreBaseFill", "onupdatetarget", gameObject, "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(0.2f);

        // Removing the tweens clears the busy guard at the top of this method, so the next shot
        // can be scored.
        iTween[] _tweens = obj_ScoreBase.GetComponents<iTween>();
        foreach (iTween item in _tweens)
        {
            Destroy(item);
        }

        obj_ScoreBase.SetActive(false);
        ActivateUI();


        if (StaticVariables.isTutorialMode)
        {
            yield break;
        }

        // By now the 0.5 s bar tween started by OnCareerModeUpdateScore has finished, so a full
        // bar means the Career target was reached and the win page opens even if arrows remain.
        // Otherwise an empty quiver ends the round.
        if (img_ScoreBar.fillAmount >= 1 && StaticVariables.mGameMode == eGameMode.CareerLevel)
        {
            StartCoroutine(ShowLevelCompletePage());
        }
        else if (arrowCount <= 0)
        {
            CheckForResumePopUp();
        }

        // Used power-ups come back after each Career shot while stock remains.
        if (StaticVariables.mGameMode == eGameMode.CareerLevel && StaticVariables.iTotalWindResistance > 0)
        {
            ActivatePowerUp(obj_WindPower);
        }
        if (StaticVariables.mGameMode == eGameMode.CareerLevel && StaticVariables.iTotalZoomPowerUp > 0)
        {
            ActivatePowerUp(obj_ZoomPower);
        }

        if (AchievementHandler.Instance)
        {
            // Shots of 10 or more build the streak, and a second consecutive one fires the streak
            // achievement; any lower shot resets it.
            if (scoreVal >= 10)
            {
                bullsEyeCount++;
                AchievementHandler.Instance.OnHittingBullsEye();

                if (bullsEyeCount >= 2)
                {
                    AchievementHandler.Instance.OnHittingBullsEyeContinus();
                }
            }
            else
            {
                bullsEyeCount = 0;
            }

            if (AchievementHandler.Instance)
            {
                AchievementHandler.Instance.ScoreTo5000(scoreVal);

                if (StaticVariables.mGameMode == eGameMode.TimeBased && StaticVariables.mModeDifficulty == eModeDifficulty.Hard)
                {
                    AchievementHandler.Instance.ScoreHardMode25(scoreVal);
                }
            }
        }
    }

    /// <summary>
    /// Converts the score into a fraction of targetFor3Stars, capped at 1, and turns it into stars.
    /// With a target of 15: 12 gives 0.8 and 1 star (0.795 threshold), 14 gives about 0.93 and 2
    /// stars, 15 or more gives 3 stars.
    /// </summary>
    void OnCareerModeUpdateScore()
    {
        float _fPercentFill = ((float)scoreInLevel / (targetFor3Stars * 1.0f));

        if (_fPercentFill > 1f)
        {
            _fPercentFill = 1f;
        }

        int cnt = 0;

        int _significantStar = 0;
        if (_fPercentFill >= 1.0f)
        {
            _significantStar = 3;
        }
        else if (_fPercentFill >= 0.9f)
        {
            _significantStar = 2;
        }
        else if (_fPercentFill >= 0.795f)
        {
            _significantStar = 1;
        }

        totalLevelStars = _significantStar;

        // Only stars up to the earned count are touched, and already visible ones are skipped, so
        // each star pops in once and is never hidden again mid-round.
        foreach (GameObject item in obj_Stars)
        {
            cnt++;

            if (cnt > _significantStar)
            {
                continue;
            }

            if (!item.activeInHierarchy)
            {
                item.SetActive(true);

                item.transform.localScale = Vector3.zero;
                iTween.ScaleTo(item, iTween.Hash("scale", Vector3.one, "time", 0.25f, "easetype", iTween.EaseType.easeOutElastic, "islocal", true));
            }
        }

        arrowCount--;
        UpdateArrowCount(arrowCount);

        // The bar tweens from its current fill to the new fraction over 0.5 s, through
        // InGameScoreBarFill called by name.
        iTween.ValueTo(obj_ScoreBase, iTween.Hash("from", img_ScoreBar.fillAmount, "to", _fPercentFill, "time", 0.5f, "onupdate", "InGameScoreBarFill", "onupdatetarget", gameObject, "easetype", iTween.EaseType.linear));
    }

    void OnTimerModeUpdateScore()
    {
        txt_TimeModeScore.text = scoreInLevel.ToString();

        arrowCount--;
        UpdateArrowCount(arrowCount);
    }

    void OnMiniGameUpdateScore()
    {
        txt_MiniGameRewards_Coins.text = "x " + coinReward;
        txt_MiniGameRewards_Wind.text = "x " + windReward;
        txt_MiniGameRewards_Zoom.text = "x " + zoomReward;

        arrowCount--;
        UpdateArrowCount(arrowCount);
    }

    #endregion

    #region FILL AMOUNT VAL UPDATE ==============================================================

    /// <summary>
    /// Callback target for the score-bar tween; it must stay public with this name and a float
    /// parameter.
    /// </summary>
    public void InGameScoreBarFill(float _fFillAmount)
    {
        img_ScoreBar.fillAmount = _fFillAmount;
    }

    /// <summary>
    /// Callback target for the badge fill tweens; it needs an Image on obj_ScoreBase.
    /// </summary>
    public void InGameScoreBaseFill(float _fFillAmount)
    {
        obj_ScoreBase.GetComponent<Image>().fillAmount = _fFillAmount;
    }

    #endregion

    #region CHANGE SCENE ========================================================================

    /// <summary>
    /// Slides the fade panel to x = 0 over 0.5 s; when it arrives, iTween calls
    /// OnMoveCompleteChangeScene on this object by name.
    /// </summary>
    void OnChangeScene()
    {
        iTween.MoveTo(obj_FadeTransition, iTween.Hash("x", 0, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "OnMoveCompleteChangeScene", "oncompletetarget", gameObject, "islocal", true));
    }

    /// <summary>
    /// Runs once the fade has covered the screen: it clears old arrows and reruns StartTheGame,
    /// which fades the panel away again.
    /// </summary>
    public void OnMoveCompleteChangeScene()
    {
        obj_LevelCompelte.SetActive(true);
        ResetGame();
        StartTheGame();
    }

    /// <summary>
    /// Destroys every arrow already fired and empties the list, so a restarted round starts with no
    /// arrows in the scene.
    /// </summary>
    void ResetGame()
    {
        obj_LevelCompelte.SetActive(false);

        for (int cnt = 0; cnt < GamePlayController.Instance.OldArrows.Count; cnt++)
        {
            Destroy(GamePlayController.Instance.OldArrows[cnt]);
        }
        GamePlayController.Instance.OldArrows.Clear();
    }

    /// <summary>
    /// After a 0.5 s delay, slides the fade panel off to x = −3000 over 0.5 s, revealing the round.
    /// </summary>
    void OnSceneEntry()
    {
        iTween.MoveTo(obj_FadeTransition, iTween.Hash("x", -3000, "time", 0.5f, "easetype", iTween.EaseType.linear, "delay", 0.5f, "islocal", true));
    }
    #endregion
}
