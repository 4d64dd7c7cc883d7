/*
 * Builds the objectives pop-up from the saved player progress in AdsManager._PlayerprogressRef. On
 * enable it ticks the finished missions, hides the AfterRamp help panel, opens objective panel 1,
 * writes the target and collected counts for coins, poles, benches and trees, and shows the two
 * optional task panels. While the player is in the AfterRamp area, the game pauses one second
 * after the pop-up opens. Closing the pop-up, by the back button or by disabling it, cancels that
 * pending pause and sets the time scale back to 1. The tab buttons call OnObjectivesClick so that
 * only one objective panel is shown at a time.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObjectivePopUpHandler : MonoBehaviour
{
    /// <summary>
    /// Each of these four text arrays is read at index 0 for the target count and index 1 for the
    /// collected count, so each needs at least two entries.
    /// </summary>
    public Text[]Cashtxt;
    public Text[]Benchstxt;
    public Text[] Polestxt;
    public Text[]Treestxt;
    /// <summary>
    /// These are tab panels switched by OnObjectivesClick. OnEnable opens index 1, so the array
    /// needs at least two entries.
    /// </summary>
    public GameObject[]AllObjectives;
    public GameObject[] AllTasks;
    /// <summary>
    /// Ticks are matched by index with AllAlphaTaskImgs. When MissionsCount reaches 20, this array
    /// needs at least 20 entries.
    /// </summary>
    public GameObject[] AllMissionsTick;
    public GameObject[] AllAlphaTaskImgs;
    Image CashImg, PolesImg, BenchImg, TreesImg;
    Color Col;
    public GameObject CashTick, TreesTick, BenchTick, PolesTick;
    void OnEnable()
    {
        // Ticks are only ever switched on here, so panels that were ticked earlier stay ticked
        // when the pop-up is opened again.
        CheckForMissionTick();
        if (AfterRamp.instance && AfterRamp.instance.HelpObj.activeInHierarchy)
        {
            AfterRamp.instance.HelpObj.SetActive(false);
        }
        AllObjectives[1].SetActive(true);
        // The counts are refreshed on every open, so the pop-up reflects progress made since it
        // was last shown.
        this.ObjectiveProgressDisplay();
        if (AfterRamp.IsPlayerIn)
        {
            // Invoke runs on scaled time, so the pause starts one real second later while the game
            // is still running. That lets the pop-up settle before time stops.
            Invoke("DelayTimeScale", 1);
        }
        // A task panel is visible only when its saved flag equals 1. Any other value hides it.
        if(AdsManager._PlayerprogressRef.Tasks[0]==1)
        {
            AllTasks[0].SetActive(true);
        }
        else
        {
            AllTasks[0].SetActive(false);
        }
        if (AdsManager._PlayerprogressRef.Tasks[1] == 1)
        {
            AllTasks[1].SetActive(true);
        }
        else
        {
            AllTasks[1].SetActive(false);
        }
    }
    public void DelayTimeScale()
    {
        Time.timeScale = 0;
    }
    void OnDisable()
    {
        // Dropping the pending call matters if the pop-up closes within the first second. Without
        // it, the game would freeze after the pop-up is gone.
        CancelInvoke("DelayTimeScale");
        if (AfterRamp.IsPlayerIn)
        {
            // The time scale is restored only in the case where OnEnable scheduled the pause.
            Time.timeScale = 1;
        }
    }
    void Start()
    {
        
    }

    public void OnObjectivesClick(int Nu)
    {
        // The click sound plays only when an Audio instance exists, so the panel also works in
        // scenes without one.
        if(Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
            
        }

        // Shows panel Nu and hides every other panel. An Nu outside the array range hides all of
        // them, for example Nu = 5 with four panels.
        for(int i=0;i<AllObjectives.Length;i++)
        {
            
            if(i==Nu)
            {
                AllObjectives[i].SetActive(true);
            }
            else
            {
                AllObjectives[i].SetActive(false);
            }
        }
    }
    public void OnBackButtonClick()
    {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }
        // Unpausing here covers both the AfterRamp pause and any pause set elsewhere.
        Time.timeScale = 1;
        for (int i=0;i<AllObjectives.Length;i++)
        {
            AllObjectives[i].SetActive(false);
        }
        UIHandler.instance.ObjectiveBg.SetActive(false);
    }
    /// <summary>
    /// Marks the first MissionsCount missions as done by showing their ticks and hiding their faded
    /// images. For example, a count of 3 handles indices 0, 1 and 2. A count of 0, or above 20,
    /// changes nothing.
    /// </summary>
    public void CheckForMissionTick()
    {
        if (AdsManager._PlayerprogressRef.MissionsCount == 1)
        {
            AllMissionsTick[0].SetActive(true);
            AllAlphaTaskImgs[0].SetActive(false);
        }
        if (AdsManager._PlayerprogressRef.MissionsCount == 2)
        {
            for (int i = 0;i<=1;i++)
            {
                AllMissionsTick[i].SetActive(true);
                AllAlphaTaskImgs[i].SetActive(false);
            }
        }
        if (AdsManager._PlayerprogressRef.MissionsCount == 3)
        {
            for (int i = 0; i <= 2; i++)
            {
                AllMissionsTick[i].SetActive(true);
                AllAlphaTaskImgs[i].SetActive(false);
            }
        }
        if (AdsManager._PlayerprogressRef.MissionsCount == 4)
        {
            for (int i = 0; i <= 3; i++)
            {
                AllMissionsTick[i].SetActive(true);
                AllAlphaTaskImgs[i].SetActive(false);
            }
        }
        if (AdsManager._PlayerprogressRef.MissionsCount == 5)
        {
            for (int i = 0; i <= 4; i++)
            {
                AllMissionsTick[i].SetActive(true);
                AllAlphaTaskImgs[i].SetActive(false);
            }
        }
        if (AdsManager._PlayerprogressRef.MissionsCount == 6)
        {
            for (int i = 0; i <= 5; i++)
            {
                AllMissionsTick[i].SetActive(true);
                AllAlphaTaskImgs[i].SetActive(false);
            }
        }
        if (AdsManager._PlayerprogressRef.MissionsCount == 7)
        {
            for (int i = 0; i <= 6; i++)
            {
                AllMissionsTick[i].SetActive(true);
                AllAlphaTaskImgs[i].SetActive(false);
            }
        }
        if (AdsManager._PlayerprogressRef.MissionsCount == 8)
        {
            for (int i = 0; i <= 7; i++)
            {
                AllMissionsTick[i].SetActive(true);
                AllAlphaTaskImgs[i].SetActive(false);
            }
        }
        if (AdsManager._PlayerprogressRef.MissionsCount == 9)
        {
            for (int i = 0; i <= 8; i++)
            {
                AllMissionsTick[i].SetActive(true);
                AllAlphaTaskImgs[i].SetActive(false);
            }
        }
        if (AdsManager._PlayerprogressRef.MissionsCount == 10)
        {
            for (int i = 0; i <= 9; i++)
            {
                AllMissionsTick[i].SetActive(true);
                AllAlphaTaskImgs[i].SetActive(false);
            }
        }
        if (AdsManager._PlayerprogressRef.MissionsCount == 11)
        {
            for (int i = 0; i <= 10; i++)
            {
                AllMissionsTick[i].SetActive(true);
                AllAlphaTaskImgs[i].SetActive(false);
            }
        }
        if (AdsManager._PlayerprogressRef.MissionsCount == 12)
        {
            for (int i = 0; i <= 11; i++)
            {
                AllMissionsTick[i].SetActive(true);
                AllAlphaTaskImgs[i].SetActive(false);
            }
        }
        if (AdsManager._PlayerprogressRef.MissionsCount == 13)
        {
            for (int i = 0; i <= 12; i++)
            {
                AllMissionsTick[i].SetActive(true);
                AllAlphaTaskImgs[i].SetActive(false);
            }
        }
        if (AdsManager._PlayerprogressRef.MissionsCount == 14)
        {
            for (int i = 0; i <= 13; i++)
            {
                AllMissionsTick[i].SetActive(true);
                AllAlphaTaskImgs[i].SetActive(false);
            }
        }
        if (AdsManager._PlayerprogressRef.MissionsCount == 15)
        {
            for (int i = 0; i <= 14; i++)
            {
                AllMissionsTick[i].SetActive(true);
                AllAlphaTaskImgs[i].SetActive(false);
            }
        }
        if (AdsManager._PlayerprogressRef.MissionsCount == 16)
        {
            for (int i = 0; i <= 15; i++)
            {
                AllMissionsTick[i].SetActive(true);
                AllAlphaTaskImgs[i].SetActive(false);
            }
        }
        if (AdsManager._PlayerprogressRef.MissionsCount == 17)
        {
            for (int i = 0; i <= 16; i++)
            {
                AllMissionsTick[i].SetActive(true);
                AllAlphaTaskImgs[i].SetActive(false);
            }
        }
        if (AdsManager._PlayerprogressRef.MissionsCount == 18)
        {
            for (int i = 0; i <= 17; i++)
            {
                AllMissionsTick[i].SetActive(true);
                AllAlphaTaskImgs[i].SetActive(false);
            }
        }
        if (AdsManager._PlayerprogressRef.MissionsCount == 19)
        {
            for (int i = 0; i <= 18; i++)
            {
                AllMissionsTick[i].SetActive(true);
                AllAlphaTaskImgs[i].SetActive(false);
            }
        }
        // At the final count of 20, the ticks go up to index 19, and every faded image in the
        // array is hidden, whatever its length.
        if (AdsManager._PlayerprogressRef.MissionsCount == 20)
        {
            for (int i = 0; i <= 19; i++)
            {
                AllMissionsTick[i].SetActive(true);
            }
            for (int i = 0; i < AllAlphaTaskImgs.Length; i++)
            {
                AllAlphaTaskImgs[i].SetActive(false);
            }
        }

    }
    /// <summary>
    /// Row 0 shows each target count and row 1 what is collected, which is the target minus what
    /// is left in the progress. For example, a target of 10 coins with 6 left gives 4.
    /// </summary>
    public void ObjectiveProgressDisplay()
    {
        // Past the listed objectives the rolled targets are kept only in the progress, so that is
        // what is shown, as the other readers of the list check its count first.
        ObjectiveNumbers target = AdsManager._PlayerprogressRef.CurrentObjective < Objective.instance.objectiveData.objectives.Count
            ? Objective.instance.objectiveData.objectives[AdsManager._PlayerprogressRef.CurrentObjective]
            : AdsManager._PlayerprogressRef.CurrentObjectiveProgress;
        // Target counts go in row 0. They are written as strings because the tick checks below
        // compare the displayed texts.
        Cashtxt[0].text = target.CoinsCount + "";
        Polestxt[0].text = target.PolesCount + "";
        Benchstxt[0].text = target.BenchsCount + "";
        Treestxt[0].text = target.TreesCount + "";


        Cashtxt[1].text = target.CoinsCount - AdsManager._PlayerprogressRef.CurrentObjectiveProgress.CoinsCount + "";
        Polestxt[1].text = target.PolesCount - AdsManager._PlayerprogressRef.CurrentObjectiveProgress.PolesCount + "";
        Benchstxt[1].text = target.BenchsCount - AdsManager._PlayerprogressRef.CurrentObjectiveProgress.BenchsCount + "";
        Treestxt[1].text = target.TreesCount - AdsManager._PlayerprogressRef.CurrentObjectiveProgress.TreesCount + "";
        
        // The texts are equal only when all of the target is collected, which earns the tick.
        if (Cashtxt[0].text == Cashtxt[1].text)
        {
            CashTick.SetActive(true);
        }
        else
        {
            CashTick.SetActive(false);
        }
        if (Treestxt[0].text == Treestxt[1].text)
        {
            TreesTick.SetActive(true);
        }
        else
        {
            TreesTick.SetActive(false);
        }
        if (Benchstxt[0].text == Benchstxt[1].text)
        {
            BenchTick.SetActive(true);
        }
        else
        {
            BenchTick.SetActive(false);
        }
        if (Polestxt[0].text == Polestxt[1].text)
        {
            PolesTick.SetActive(true);
        }
        else
        {
            PolesTick.SetActive(false);
        }
    }

}
