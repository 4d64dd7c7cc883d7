/*
 * Plays the archery level-complete popup and settles its reward. A caller runs OnEntryAnimation as
 * a coroutine: it hides and offsets every piece, waits, and brings the popup in by slide or scale.
 * It then either reveals stars and derives the reward from them, or computes a score-based reward.
 * After that it applies the gloves bonus, counts score and reward up, credits the coins and
 * finally sets the game state. The public one-argument methods are iTween onupdate targets called
 * by name each tween frame, and OnEnable separately counts finished levels toward trophies.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelCompleteAnimationHandler : MonoBehaviour {

    public GameObject obj_PopUpParent;
    public GameObject obj_TopPopUpBar;
    public GameObject obj_DownPopUpBar;
    public Image img_PopUpBase;

    public GameObject obj_TopBar;
    public GameObject obj_BottomBar;
    public GameObject[] obj_ScalingButtons;

    public GameObject obj_BottomBarFinalRefPos;
    public GameObject obj_BottomBarStartRefPos;

    public GameObject obj_ScoreTxt;
    public GameObject obj_PointsText;
    public GameObject obj_RewardsBase;
    public GameObject obj_NextButton;
    public Text obj_ScoreVal;
    public Text obj_RewardsVal;

    /// <summary>
    /// isScale chooses the entrance: false slides the popup up from y = -1000, and true shrinks it
    /// from five times its size.
    /// </summary>
    public bool isScale;
    /// <summary>
    /// When set, rewards come from StarCalculation instead of the time-attack or career score
    /// formulas.
    /// </summary>
    public bool isShowStars;
    int starCount;
    int rewardVal;
    int scoreVal;
    [Header("STARS")]
    public GameObject[] obj_Stars;
    /// <summary>
    /// Handshake flag that OnEntryAnimation waits on while StarCalculation runs.
    /// </summary>
    bool isStarsDone;
    int totalScoreForLeaderboard;
    public GameObject obj_2xBtn;

    void Awake()
    {
        // Creates the counter at zero the first time it is ever needed.
        if (!PlayerPrefs.HasKey("ArcheryLevelsCount"))
        {
            PlayerPrefs.SetInt("ArcheryLevelsCount", 0);
        }
    }

    void OnEnable()
    {
        // Each enable counts one finished archery level. Every fifth one (5, 10, 15...) grants a
        // trophy while the count is 12 or less, so trophies stop at 13.
        PlayerPrefs.SetInt("ArcheryLevelsCount", PlayerPrefs.GetInt("ArcheryLevelsCount") + 1);
        if (PlayerPrefs.GetInt("ArcheryLevelsCount") % 5 == 0)
        {
            if (AdsManager._PlayerprogressRef.TrophyCount <= 12)
            {
                AdsManager._PlayerprogressRef.TrophyCount++;
                AdsManager.SaveData();
            }
        }
    }

    /// <summary>
    /// mState is written to the global game state only at the very end, so logic keyed on that
    /// state waits for the whole popup sequence.
    /// </summary>
    public IEnumerator OnEntryAnimation(eGameState mState, float delayTime = 0)
    {
        if (!isScale)
        {
            obj_PopUpParent.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -1000);
        }
        else
        {
            obj_PopUpParent.GetComponent<RectTransform>().localScale = Vector3.one * 5;
            obj_PopUpParent.SetActive(false);
        }
        img_PopUpBase.fillAmount = 0;
        obj_TopBar.SetActive(true);
        // The top bar is raised 150 and the bottom bar lowered 150 here, and the moves near the
        // end shift them back by the same amount.
        obj_TopBar.GetComponent<RectTransform>().localPosition = new Vector3(obj_TopBar.GetComponent<RectTransform>().localPosition.x, obj_TopBar.GetComponent<RectTransform>().localPosition.y + 150, obj_TopBar.GetComponent<RectTransform>().localPosition.z);
        obj_BottomBar.GetComponent<RectTransform>().localPosition = new Vector3(obj_BottomBar.GetComponent<RectTransform>().localPosition.x, obj_BottomBar.GetComponent<RectTransform>().localPosition.y - 150, obj_BottomBar.GetComponent<RectTransform>().localPosition.z);

        obj_DownPopUpBar.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, obj_BottomBarStartRefPos.GetComponent<RectTransform>().anchoredPosition.y);
        // Buttons start at zero scale and are popped in one by one at the end.
        foreach (GameObject _btns in obj_ScalingButtons) { _btns.transform.localScale = Vector3.zero; }
        FillAmountForRewardBase(0);
        obj_ScoreVal.text = string.Empty;
        obj_RewardsVal.text = "0";

        yield return new WaitForSeconds(delayTime);

        if (!isScale)
        {
            iTween.MoveTo(obj_PopUpParent, iTween.Hash("y", 0, "time", 1.0f, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
            yield return new WaitForSeconds(1.1f);
        }
        else
        {
            obj_PopUpParent.SetActive(true);
            iTween.ScaleTo(obj_PopUpParent, iTween.Hash("scale", Vector3.one, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
            yield return new WaitForSeconds(0.55f);
        }
        // The lower bar slides to its final reference height while the popup base fills from 0 to
        // 1 over the same 0.35 s.
        iTween.MoveTo(obj_DownPopUpBar, iTween.Hash("y", obj_BottomBarFinalRefPos.GetComponent<RectTransform>().anchoredPosition.y, "time", 0.35f, "easetype", iTween.EaseType.linear, "islocal", true));
        iTween.ValueTo(gameObject, iTween.Hash("from", 0f, "to", 1.0f, "time", 0.35f, "onupdate", "FillAmountForPopUpBase", "onupdatetarget", gameObject, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.4f);
        // The score is read once, after the entrance, from the archery UI's level score.
        scoreVal = ArcheryUIHandler.Instance.scoreInLevel;
        if (isShowStars)
        {
            isStarsDone = false;
            StartCoroutine(StarCalculation());
            // StarCalculation raises isStarsDone before computing rewardVal but never yields
            // again, so rewardVal is already set when this wait resumes on a later frame.
            yield return new WaitUntil(() => isStarsDone);
        }
        else
        {
             // Without stars, time attack keeps a best score for each difficulty under the
             // time-attack key plus suffix 1 to 4 and pays 25 per point; career pays 5 per point.
             if (StaticVariables.mGameMode == eGameMode.TimeBased)
             {
                 int m_currData = 0;
                 if (StaticVariables.mModeDifficulty == eModeDifficulty.Easy)
                 {
                     m_currData = PlayerPrefs.GetInt(StaticVariables.str_TimeAttackScore + "1");
                 }
                 else if (StaticVariables.mModeDifficulty == eModeDifficulty.Medium)
                 {
                     m_currData = PlayerPrefs.GetInt(StaticVariables.str_TimeAttackScore + "2");
                 }
                 else if (StaticVariables.mModeDifficulty == eModeDifficulty.Hard)
                 {
                     m_currData = PlayerPrefs.GetInt(StaticVariables.str_TimeAttackScore + "3");
                 }
                 else if (StaticVariables.mModeDifficulty == eModeDifficulty.VeryHard)
                 {
                     m_currData = PlayerPrefs.GetInt(StaticVariables.str_TimeAttackScore + "4");
                 }

                 // A new best overwrites the stored score and turns on the first child of the
                 // points label.
                 if (m_currData < scoreVal)
                 {
                     m_currData = scoreVal;
                     if (StaticVariables.mModeDifficulty == eModeDifficulty.Easy)
                     {
                         PlayerPrefs.SetInt(StaticVariables.str_TimeAttackScore + "1", m_currData);
                     }
                     else if (StaticVariables.mModeDifficulty == eModeDifficulty.Medium)
                     {
                         PlayerPrefs.SetInt(StaticVariables.str_TimeAttackScore + "2", m_currData);
                     }
                     else if (StaticVariables.mModeDifficulty == eModeDifficulty.Hard)
                     {
                         PlayerPrefs.SetInt(StaticVariables.str_TimeAttackScore + "3", m_currData);
                     }
                     else if (StaticVariables.mModeDifficulty == eModeDifficulty.VeryHard)
                     {
                         PlayerPrefs.SetInt(StaticVariables.str_TimeAttackScore + "4", m_currData);
                     }
                     obj_PointsText.transform.GetChild(0).gameObject.SetActive(true);
                 }
                 rewardVal = ArcheryUIHandler.Instance.scoreInLevel * 25;
                 // A reward of zero or less hides the double-reward button.
                 if (rewardVal <= 0)
                 {
                     obj_2xBtn.SetActive(false);
                 }
             }
             else if(StaticVariables.mGameMode == eGameMode.CareerLevel)
                rewardVal = ArcheryUIHandler.Instance.scoreInLevel * 5;
        }
        // Each gloves level above 1 adds 15%, rounded up. For example, a reward of 5 with gloves 2
        // gives 5 * 1.15 = 5.75, which becomes 6.
        rewardVal = Mathf.CeilToInt(rewardVal * (1 + (StaticVariables.iSelectedGloves - 1) * 0.15f));
        iTween.ScaleFrom(obj_ScoreTxt, iTween.Hash("scale", Vector3.zero, "time", 0.25f, "easetype", iTween.EaseType.easeOutElastic));
        yield return new WaitForSeconds(0.1f);
        obj_ScoreVal.text = "0";
        iTween.ScaleFrom(obj_PointsText, iTween.Hash("scale", Vector3.zero, "time", 0.25f, "easetype", iTween.EaseType.easeOutElastic));
        // The score label counts up from 0 through UpdateScoreVal.
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", scoreVal, "time", 0.35f, "onupdate", "UpdateScoreVal", "onupdatetarget", gameObject, "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(0.2f);

        obj_RewardsVal.text = "0";
        iTween.ValueTo(gameObject, iTween.Hash("from", 0f, "to", 1.0f, "time", 0.35f, "onupdate", "FillAmountForRewardBase", "onupdatetarget", gameObject, "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(0.25f);
        // Coins are credited here, before the reward count-up, which only animates the label.
        StaticVariables.iTotalCoins += rewardVal;
        
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", rewardVal, "time", 0.35f, "onupdate", "UpdateRewardVal", "onupdatetarget", gameObject, "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(0.2f);

        // The bars return by the 150 offset applied at the start.
        Vector3 topPos = obj_TopBar.GetComponent<RectTransform>().localPosition;
        iTween.MoveTo(obj_TopBar, iTween.Hash("y", topPos.y - 150, "time", 0.35f, "easetype", iTween.EaseType.easeOutExpo, "islocal", true));
        yield return new WaitForSeconds(0.2f);

        topPos = obj_BottomBar.GetComponent<RectTransform>().localPosition;
        iTween.MoveTo(obj_BottomBar, iTween.Hash("y", topPos.y + 150, "time", 0.35f, "easetype", iTween.EaseType.easeOutExpo, "islocal", true));
        yield return new WaitForSeconds(0.2f);

        // Buttons pop in 0.1 s apart.
        foreach (GameObject _btns in obj_ScalingButtons)
        {
            iTween.ScaleTo(_btns, iTween.Hash("scale", Vector3.one, "time", 0.25f, "easetype", iTween.EaseType.easeOutElastic));
            yield return new WaitForSeconds(0.1f);
        }
        yield return new WaitForSeconds(0.2f);

        iTween.ScaleFrom(obj_NextButton, iTween.Hash("scale", Vector3.zero, "time", 0.25f, "easetype", iTween.EaseType.easeOutElastic));

        StaticVariables.mGameState = mState;
    }

    
    #region Method Calls
    /// <summary>
    /// These are found by name from the ValueTo onupdate strings, so renaming one means changing
    /// the matching string.
    /// </summary>
    public void FillAmountForPopUpBase(float val)
    {
        img_PopUpBase.fillAmount = val;
    }
    public void FillAmountForRewardBase(float val)
    {
        obj_RewardsBase.GetComponent<Image>().fillAmount = val;
    }
    public void UpdateScoreVal(float val)
    {
        // Rounds the tweened float so the count shows whole numbers.
        obj_ScoreVal.text = Mathf.RoundToInt(val).ToString();
    }
    public void UpdateRewardVal(float val)
    {
        obj_RewardsVal.text = Mathf.RoundToInt(val).ToString();
    }
    #endregion

    /// <summary>
    /// Reveals totalLevelStars stars, one every 0.15 s, each dropping from five times its size. The
    /// star count must not exceed obj_Stars.Length.
    /// </summary>
    IEnumerator StarCalculation()
    {
        starCount = ArcheryUIHandler.Instance.totalLevelStars;
        int starsDisplayed = 0;
        foreach (GameObject star in obj_Stars) { star.transform.localScale = Vector3.zero; }
        while (starsDisplayed < starCount)
        {
            obj_Stars[starsDisplayed].transform.localScale = Vector3.one * 5;
            iTween.ScaleTo(obj_Stars[starsDisplayed], iTween.Hash("scale", Vector3.one, "time", 0.25f, "easetype", iTween.EaseType.easeOutElastic));
            starsDisplayed++;

            yield return new WaitForSeconds(0.15f);
        }
        isStarsDone = true;
        // The theme value is scaled by stars out of three and rounded up. For example, level 20
        // with 2 stars gives 1000 * 2 / 3 = 666.67, which becomes 667. The gloves bonus is applied
        // afterwards in OnEntryAnimation.
        rewardVal = Mathf.CeilToInt(getRewardsBasedOnTheme() * starCount / 3f);
        // Only a higher reward replaces the level's stored best, and the stored value is the
        // amount before the gloves bonus.
        if (rewardVal > PlayerPrefs.GetInt("LevelScore_" + StaticVariables.iCurrentLevel))
        {
            PlayerPrefs.SetInt("LevelScore_" + StaticVariables.iCurrentLevel, rewardVal);
        }
        totalScoreForLeaderboard = 0;
        // The leaderboard total is the sum of stored bests for levels 1 to iTotalLevels. Levels
        // with no stored value read as 0.
        for (int i = 1; i <= StaticVariables.iTotalLevels; i++)
        {
            totalScoreForLeaderboard += PlayerPrefs.GetInt("LevelScore_" + i);
        }
        Debug.Log("TotalScore :: " + totalScoreForLeaderboard);
        ExternalInterfaceHandler.Instance.OnPGSRelatedCalls(eBUTTON_CALL_STATE.SubmitScore, totalScoreForLeaderboard);
    }

    /// <summary>
    /// Bands of 15 levels: up to 15 pays 500, 16-30 pays 1000, 31-45 pays 2500 and 46-60 pays 3500.
    /// Above 60 the reward is 0.
    /// </summary>
    int getRewardsBasedOnTheme()
    {
        int retVal = 0;
        if (StaticVariables.iCurrentLevel <= 15)
        {
            retVal = 500;
        }
        else if (StaticVariables.iCurrentLevel <= 30)
        {
            retVal = 1000;
        }
        else if (StaticVariables.iCurrentLevel <= 45)
        {
            retVal = 2500;
        }
        else if (StaticVariables.iCurrentLevel <= 60)
        {
            retVal = 3500;
        }
        return retVal;
    }

    /// <summary>
    /// Adds rewardVal to the coins a second time, hides the button so it cannot be pressed again,
    /// and animates the label from the reward to twice it.
    /// </summary>
    public void On2XSuccess()
    {
        ExternalInterfaceHandler.Instance.ShowToastMsg("Rewards Doubled Successfully.!!");
        obj_2xBtn.SetActive(false);
        StaticVariables.iTotalCoins += rewardVal;
        iTween.ValueTo(gameObject, iTween.Hash("from", rewardVal, "to", rewardVal*2, "time", 0.25f, "onupdate", "UpdateRewardVal", "onupdatetarget", gameObject, "easetype", iTween.EaseType.linear));
    }
}
