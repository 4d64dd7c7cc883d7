/*
 * Drives the archery zone from start to finish through the host's text commands. AtArchery seeds
 * PlayerPrefs with coins and a PlayerProgress JSON, drives into the city and enters the archery
 * trigger; Play then starts a level and fires the given shots, with waits that advance the game
 * between steps. Assertions read the Screen text dump, the Log, the Progress and StaticVariables
 * statics, and components fetched with Held.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ArcheryTests : GameTest
{
    /// <summary>
    /// The prefs are written after HelpDone and before DriveIntoCity, so the coins and progress are
    /// already set when the city is entered. extra is spliced into the JSON right after
    /// MissionsCount, so it must start with a comma, as in ",\"ArcheyUnlock\":1".
    /// </summary>
    void AtArchery(int coins = 2000, int missions = 16, string extra = "")
    {
        HelpDone();
        PlayerPrefs.SetInt("AC_TotalCoins", coins);
        PlayerPrefs.SetString("PlayerProgress", "{\"MissionsCount\":" + missions + extra + "}");
        DriveIntoCity();
        Do("enter ArcheryTrigger Tps");
    }

    /// <summary>
    /// Each score becomes one Shoot, one OnArrowHit with that score and a two-second wait. Play(0,
    /// 10, 0) fires two arrows that score 10 and 0; with no scores the level is only started.
    /// </summary>
    void Play(int level, params int[] shots)
    {
        Do("call ArcheryLevelsPopupHandler.OnPlayClick " + level, "wait 2");
        foreach (int score in shots) Do("call GamePlayController.Shoot", "call GamePlayController.OnArrowHit " + score, "wait 2");
        Do("wait 4");
    }

    [Fact]
    public void A1_ThePassCostsAThousandAndOpensTheLevels()
    {
        AtArchery();
        Assert.Contains("on  ArcheryZoneEntranceHandler", Screen);
        Do("call ArcheryZoneEntranceHandler.OnGetPassClick");
        Assert.Equal(1, Progress.ArcheyUnlock);
        Assert.Equal(17, Progress.MissionsCount);
        Assert.Equal(1000, CostsManager.GetAvaliableCash());
        Assert.Contains("on  ArcheryLevelsPopupHandler", Screen);
    }

    [Fact]
    public void A1_WithoutTheCashThePassStaysLocked()
    {
        AtArchery(coins: 999);
        Do("call ArcheryZoneEntranceHandler.OnGetPassClick");
        Assert.Equal(0, Progress.ArcheyUnlock);
        Assert.Equal(999, CostsManager.GetAvaliableCash());
    }

    [Fact]
    public void A2_PlayingTheNewestLevelLocksTheZoneForSixHours()
    {
        AtArchery(extra: ",\"ArcheyUnlock\":1");
        Play(0);
        Assert.False(LockSystem.ZoneLockHandler.Instance.IsZoneUnlocked(LockSystem.ZoneType.Archery));
        System.TimeSpan left = LockSystem.ZoneLockHandler.Instance.RemainingTimeToUnlock(LockSystem.ZoneType.Archery);
        // The range from 5.9 to 6.0 hours allows for time passing between the lock and this read.
        Assert.InRange(left.TotalHours, 5.9, 6.0);
    }

    [Fact]
    public void A2_ALockedZoneShowsTheCountdownOnTheNewestLevel()
    {
        // The Archery entries sit at index 1 of zoneExpiryTimes and isZoneUnlockedAlready.
        // Expiring two hours from now, the timer on the newest level, index 2, reads "1:59:" and
        // that level's button is disabled.
        PlayerPrefs.SetInt("AC_UnlockedLevel", 3);
        string expiry = System.DateTime.Now.AddHours(2).ToString();
        AtArchery(extra: ",\"ArcheyUnlock\":1,\"zoneExpiryTimes\":[\"\",\"" + expiry + "\"],\"isZoneUnlockedAlready\":[false,true]");
        Assert.Contains("on  TimerObject 2", Screen);
        Assert.False(Held<ArcheryLevelsPopupHandler>().FightNowButtons[2].interactable);
        Assert.StartsWith("1:59:", Held<ArcheryLevelsPopupHandler>().TimerTexts[2].text);
        Assert.True(LockSystem.ZoneLockHandler.Instance.RemainingTimeToUnlock(LockSystem.ZoneType.FightClub) == System.TimeSpan.Zero);
        Do("call ArcheryLevelsPopupHandler.OnCloseClick", "enter ArcheryTrigger CityAI");
        Assert.Contains("off ArcheryLevelsPopupHandler", Screen);
        Do("enter ArcheryTrigger Tps");
        // Moving the expiry a minute into the past and re-entering the trigger should reopen the
        // popup with the newest level playable again.
        Progress.zoneExpiryTimes[1] = System.DateTime.Now.AddMinutes(-1).ToString();
        Do("call ArcheryLevelsPopupHandler.OnCloseClick", "exit ArcheryTrigger Tps", "enter ArcheryTrigger Tps");
        Assert.Contains("on  ArcheryLevelsPopupHandler", Screen);
        Assert.True(Held<ArcheryLevelsPopupHandler>().FightNowButtons[2].interactable);
    }

    [Fact]
    public void A3_ShotsScoreAndAFullBarWinsTheLevelThenNextStartsANewRound()
    {
        AtArchery(extra: ",\"ArcheyUnlock\":1");
        // Scores of 10 and 0 leave x3 of five arrows. A third arrow scoring 8 brings the total to
        // 18 and wins, and Next restores x5.
        Play(0, 10, 0);
        Assert.True(Held<SoundsHandler>().BGSource.isPlaying);
        Assert.Contains("text txt_CareerScore: 10", Screen);
        Assert.Contains("text txt_ArrowCount: x3", Screen);
        Assert.Equal(2, GamePlayController.Instance.OldArrows.Count);
        Do("call GamePlayController.Shoot", "call GamePlayController.OnArrowHit 8", "wait 6");
        Assert.Equal(eGameState.LevelWin, StaticVariables.mGameState);
        Assert.Contains("text obj_ScoreVal: 18", Screen);
        Do("call ArcheryUIHandler.OnButtonClick Next", "wait 3");
        Assert.Equal(eGameState.GamePlay, StaticVariables.mGameState);
        Assert.Contains("text txt_ArrowCount: x5", Screen);
    }

    [Fact]
    public void A3_WindAndZoomPowerUpsAreSpent()
    {
        AtArchery(extra: ",\"ArcheyUnlock\":1");
        Play(0);
        Do("call ArcheryUIHandler.OnButtonClick Wind", "call ArcheryUIHandler.OnButtonClick Zoom");
        Assert.Equal(4, StaticVariables.iTotalWindResistance);
        Assert.Equal(4, StaticVariables.iTotalZoomPowerUp);
        Assert.Equal(0f, GamePlayController.Instance.WindPower);
        Assert.Equal(GamePlayController.Instance.ZoomView, GamePlayController.Instance.ZoomCamera.fieldOfView);
    }

    [Fact]
    public void A4_WinPaysTheStarsRewardAndTheVideoDoublesIt()
    {
        AtArchery(coins: 0, extra: ",\"ArcheyUnlock\":1");
        Play(0, 10, 10);
        // From zero coins, two tens win level 0, pay 500 and set iUnlockLevels to 2; DoubleReward
        // adds another 500. Replaying with 10 and 5 pays 500 again, for a total of 1500.
        Assert.Equal(500, CostsManager.GetAvaliableCash());
        Assert.Equal(2, StaticVariables.iUnlockLevels);
        Do("call ArcheryUIHandler.OnButtonClick DoubleReward", "wait 0.5");
        Assert.Equal(1000, CostsManager.GetAvaliableCash());
        Assert.Contains("text obj_RewardsVal: 1000", Screen);
        Do("call ArcheryUIHandler.OnButtonClick Retry", "wait 0.5");
        Assert.Contains("off ArcherySetUp", Screen);
        Do("enter ArcheryTrigger Tps", "call ArcheryLevelsPopupHandler.OnPlayClick 0", "wait 2");
        Do("call GamePlayController.Shoot", "call GamePlayController.OnArrowHit 10", "wait 2", "call GamePlayController.Shoot", "call GamePlayController.OnArrowHit 5", "wait 6");
        Assert.Equal(1000 + 500, CostsManager.GetAvaliableCash());
    }

    [Fact]
    public void A4_SpentArrowsBelowTheTargetFailTheLevelAndTheFifthResultSavesATrophy()
    {
        // With ArcheryLevelsCount set to 4, five scores of 2 fail the level as the fifth result,
        // which saves one trophy. The cash is expected to be 10 for each of the five shots, and
        // FreeCash then adds 500.
        PlayerPrefs.SetInt("ArcheryLevelsCount", 4);
        AtArchery(coins: 0, extra: ",\"ArcheyUnlock\":1");
        Play(0, 2, 2, 2, 2, 2);
        Assert.Equal(eGameState.LevelFailed, StaticVariables.mGameState);
        AdsManager.LoadData();
        Assert.Equal(1, Progress.TrophyCount);
        Assert.Equal(10 * 5, CostsManager.GetAvaliableCash());
        Do("call ArcheryUIHandler.OnButtonClick FreeCash");
        Assert.Equal(10 * 5 + 500, CostsManager.GetAvaliableCash());
    }

    [Fact]
    public void A5_PauseResumeAndTheSoundAndMusicToggles()
    {
        AtArchery(extra: ",\"ArcheyUnlock\":1");
        Play(0, 5);
        Assert.True(Held<ArcheryUIHandler>().obj_PauseBtn.activeSelf);
        Do("call ArcheryUIHandler.OnButtonClick Pause", "wait 4");
        Assert.Contains("on  obj_Pause", Screen);
        Do("call ArcheryUIHandler.OnButtonClick Sounds", "call ArcheryUIHandler.OnButtonClick Music");
        Assert.Equal(0, StaticVariables.iSoundStatus);
        Assert.Equal(0, StaticVariables.iMusicStatus);
        Assert.Same(Held<ArcheryUIHandler>().SoundOff, Held<ArcheryUIHandler>().img_Sound.sprite);
        Do("call ArcheryUIHandler.OnButtonClick Resume");
        Assert.Equal(eGameState.GamePlay, StaticVariables.mGameState);
    }

    [Fact]
    public void A6_BullsEyesSubmitTheirAchievements()
    {
        // The two 10-point hits are expected to log achievements 0 and 2.
        AtArchery(extra: ",\"ArcheyUnlock\":1");
        Play(0, 10, 10);
        Assert.Contains("Play Games: achievement 0", Log);
        Assert.Contains("Play Games: achievement 2", Log);
    }
}
