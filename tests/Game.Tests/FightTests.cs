/*
 * Plays the fight club reached from the city. Tests seed cash, the entry flag and unlocked levels,
 * drive into the city and step into the club trigger. They then pick a story level or a mode and
 * fight with trigger entries and swipes, checking health, kills, game state, cash and unlocked
 * levels. IntoFight does this shared setup and waits 8 s for the fight to load. Hit simulates a
 * hand striking the enemy's chest, and Enemy re-reads the generator's current AI on each access,
 * so it follows each new opponent.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FightTests : GameTest
{
    /// <summary>From the city's fight club door into a fight; the theme intro has been seen.</summary>
    void IntoFight(int missions = 5, bool tutorialDone = true, int level = 0, int mode = 0, bool introSeen = true)
    {
        HelpDone();
        // 5000 coins and a paid entry let the door open without the fee being charged.
        PlayerPrefs.SetInt("AC_TotalCoins", 5000);
        PlayerPrefs.SetInt("FightClubEntry", 1);
        // Sets the unlocked count to level + 1 so the requested level index is open.
        PlayerPrefs.SetInt(MyGamePrefs.Unlckd_Levels, level + 1);
        // Marks Theme1 to Theme6 as seen. With introSeen false the loop never runs, and the theme
        // intro holds the start.
        for (int i = 1; i <= 6 && introSeen; i++) PlayerPrefs.SetString("Theme" + i, "true");
        // IsNeedTut 1 skips the tutorial; when it is left unset the first fight runs in tutorial
        // mode.
        if (tutorialDone) PlayerPrefs.SetInt(MyGamePrefs.IsNeedTut, 1);
        PlayerPrefs.SetString("PlayerProgress", "{\"MissionsCount\":" + missions + "}");
        DriveIntoCity();
        // Mode 0 picks a story level by index. Any other value goes to OnFightModeClick, where 1
        // is survival and 2 is time attack in the tests below.
        Do("enter FightClubTriggerPlayer Tps", mode == 0 ? "call FightClubTriggerPlayer.OnFightLevelClick " + level : "call FightClubTriggerPlayer.OnFightModeClick " + mode, "wait 8");
    }

    void Hit(int times)
    {
        // Each hit is a trigger entry of the player's hand handler with the AI chest, spaced 0.3 s
        // apart.
        for (int i = 0; i < times; i++) Do("enter Player_CollisionHandler AI_Chest", "wait 0.3");
    }

    static AIChar_Handler Enemy => AIChar_Generator.myScript.mg_CurrentAIChar.GetComponent<AIChar_Handler>();

    [Fact]
    public void F1_PayAtTheDoorAndPickALevel()
    {
        HelpDone();
        PlayerPrefs.SetInt("AC_TotalCoins", 5000);
        PlayerPrefs.SetString("PlayerProgress", "{\"MissionsCount\":3}");
        DriveIntoCity();
        Do("enter FightClubTriggerPlayer Tps");
        // Stepping into the door counts a mission (3 to 4); paying counts another (5) and takes
        // 2000 of the 5000.
        Assert.Equal(4, Progress.MissionsCount);
        Assert.Contains("on  FightClubEntrancePopup", Screen);
        Do("call FightClubTriggerPlayer.OnFightClubCashClick");
        Assert.Equal(5, Progress.MissionsCount);
        Assert.Equal(3000, CostsManager.GetAvaliableCash());
        // Level 1 is still locked, so the scene does not change; level 0 loads the first theme.
        Do("call FightClubTriggerPlayer.OnFightLevelClick 1");
        Assert.Equal("City _PlayerCust", Runtime.ActiveScene);
        Do("call FightClubTriggerPlayer.OnFightLevelClick 0", "wait 1");
        Assert.Equal("F_Theme_1", Runtime.ActiveScene);
        Assert.Equal("NormalPlayer", FightClubTriggerPlayer.FightClubPlayerName);
        Assert.True(VehicleInst.IsPlayerInsideTheFightClub);
        // The first zone's expiry is saved as a time more than 29 minutes ahead.
        Assert.True(System.DateTime.Parse(Progress.zoneExpiryTimes[0]) > System.DateTime.Now.AddMinutes(29));
    }

    [Fact]
    public void F1_TheEntryNeedsTheFee()
    {
        HelpDone();
        // 1999 coins is one short of the 2000 fee charged in F1, so the entry flag stays 0 and a
        // toast is logged.
        PlayerPrefs.SetInt("AC_TotalCoins", 1999);
        DriveIntoCity();
        Do("enter FightClubTriggerPlayer Tps", "call FightClubTriggerPlayer.OnFightClubCashClick");
        Assert.Equal(0, PlayerPrefs.GetInt("FightClubEntry"));
        Assert.Contains("Toast: Not Enough Cash", Log);
    }

    [Fact]
    public void F1_AFirstVisitWaitsForTheThemeIntroThenTheCountdownStartsTheFight()
    {
        IntoFight(introSeen: false);
        // For 65 s the intro is left up: no gameplay, no payout and no unlock happen.
        Do("wait 65");
        Assert.NotEqual(GameManager.e_GameState.GamePlay, GameManager.myScript.m_GameState);
        Assert.Equal(5000, CostsManager.GetAvaliableCash());
        Assert.Equal(1, PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels));
        // CheckPlayer dismisses the intro and starts the countdown. After 5 s the enemy and swipes
        // are still off, and by 6.5 s both are on.
        Do("call GameManager.CheckPlayer", "wait 5");
        Assert.False(Enemy.StartFight);
        Assert.False(Swipe_Controller.myScript.Is_Swipe);
        Assert.Equal(100f, FightPlayerController.myScript.PlayerHealth);
        Do("wait 1.5");
        Assert.True(Enemy.StartFight);
        Assert.True(Swipe_Controller.myScript.Is_Swipe);
    }

    [Fact]
    public void F2_TheTutorialEndsOnceAndTheNextFightIsTheStory()
    {
        IntoFight(tutorialDone: false);
        Assert.Equal(GameManager.GameModes.Tutorial, GameManager.myScript.GameMode);
        Assert.Contains("on  BtnSkip", Screen);
        // Hits during the tutorial leave the enemy's health at full (1).
        Hit(3);
        Assert.Equal(1f, Enemy.mf_Health);
        Do("call GameManager.BtnAct_TutDone", "wait 8");
        Assert.Equal(GameManager.GameModes.Story, GameManager.myScript.GameMode);
    }

    [Fact]
    public void F3_HitsHurtTheEnemyAndItsAttacksHurtThePlayer()
    {
        IntoFight();
        // The enemy takes the right-hand fight position and faces 180 degrees.
        Assert.Same(AIChar_Generator.myScript.AI_FightPosR, Enemy.AI_FightPos);
        Assert.Equal(180f, Enemy.transform.eulerAngles.y, 3);
        Do("swipe 300 360 900 360");
        Assert.NotEqual(FightPlayerController.PlayerAnimStates.Idle, FightPlayerController.myScript.PlayerState);
        Hit(3);
        // Each hit costs 0.1 of the enemy's health: three hits take it from 1 to 0.7.
        Assert.Equal(0.7f, Enemy.mf_Health, 3);
        // An upward swipe of the right hand starts the right uppercut, and its blow lowers the
        // enemy's health further.
        Do("swipe 900 100 900 600");
        Assert.Equal(FightPlayerController.PlayerAnimStates.UpperCut_R, FightPlayerController.myScript.PlayerState);
        Do("wait 0.2");
        Assert.True(Enemy.mf_Health < 0.7f);
        // Quick touches (0.1 s): an uppercut swipe is no punch; an 80 px drag is a punch, not a down swipe.
        var triggers = FightPlayerController.myScript.MyAnimator.parameters;
        Do("wait 0.5");
        Input.Swipe(new Vector2(900, 100), new Vector2(900, 600), 2);
        Do("wait 0.5");
        Assert.DoesNotContain("Puch_R1", triggers.Keys);
        Input.Swipe(new Vector2(900, 100), new Vector2(900, 180), 2);
        Do("wait 0.5");
        Assert.Contains("Puch_R1", triggers.Keys);
        Assert.DoesNotContain("MidUpperCut_R", triggers.Keys);
        // Waiting gives the enemy time to land blows; the life bar fill must equal health / 100.
        Do("wait 2.5");
        Assert.True(FightPlayerController.myScript.PlayerHealth < 100);
        Assert.Equal(FightPlayerController.myScript.PlayerHealth / 100f, GameManager.myScript.PlayerLifeBar.fillAmount, 3);
    }

    [Fact]
    public void F3_HitsOfBothHandsWithinTwoSecondsMakeOneCombo()
    {
        IntoFight();
        // The other hand is any active Player_CollisionHandler that is not the one Get returns.
        Player_CollisionHandler otherHand = Runtime.Live().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Player_CollisionHandler>())
            .First(h => h != Get<Player_CollisionHandler>());
        Hit(1);
        Do("wait 1.2");
        // The other hand strikes 1.2 s after the first, inside the two-second window, so the combo
        // count is 2. It drops back to 0 once the window has passed.
        Runtime.Call(otherHand, "OnTriggerEnter", new object[] { GameObject.FindGameObjectWithTag("AI_Chest").GetComponent<Collider>() });
        Do("wait 1");
        Assert.Equal(2, Player_CollisionHandler._tempcount);
        Do("wait 1.5");
        Assert.Equal(0, Player_CollisionHandler._tempcount);
    }

    [Fact]
    public void F4_ThreeKillsCompleteTheLevelPayUnlockTheNextAndSaveATrophy()
    {
        IntoFight();
        // At 0.1 per hit an enemy falls after 10 hits, so 45 hits are more than enough for three
        // kills.
        Hit(45);
        Do("wait 3");
        // Reloads progress from PlayerPrefs to prove the trophy was saved, not only held in
        // memory.
        AdsManager.LoadData();
        Assert.Equal(1, Progress.TrophyCount);
        Assert.Equal(3, GameManager.myScript.iKilledCount);
        Assert.Equal(GameManager.e_GameState.LevelComplete, GameManager.myScript.m_GameState);
        Assert.Equal(5000 + 3000 + 600, CostsManager.GetAvaliableCash());
        // The level complete also counts a mission (5 to 6) and raises unlocked levels from 1 to
        // 2.
        Assert.Equal(6, Progress.MissionsCount);
        Assert.Equal(2, PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels));
    }

    [Fact]
    public void F5_DeathFailsTheLevelAndAContinueRevives()
    {
        IntoFight(missions: 6);
        // Left idle for 25 s, the player is killed by the enemy.
        Do("wait 25");
        Assert.Equal(0f, FightPlayerController.myScript.PlayerHealth);
        Assert.Equal(10000, CostsManager.GetAvaliableCash());
        // A continue revives at half health (50) and shows the countdown; swipes stay off until it
        // ends about 6.5 s later.
        Do("call GameManager.ResumeGame_Life");
        Assert.Equal(50f, FightPlayerController.myScript.PlayerHealth);
        Assert.Contains("on  CountObj", Screen);
        Assert.False(Swipe_Controller.myScript.Is_Swipe);
        Do("wait 6.5");
        Assert.True(Swipe_Controller.myScript.Is_Swipe);
        Assert.Equal(GameManager.e_GameState.GamePlay, GameManager.myScript.m_GameState);
        Do("call GameManager.DoubleRewardSuccess");
        // Rejecting the video life after the double reward ends the level as failed.
        Do("call GameManager.RejectedVideoLife");
        Assert.Equal(GameManager.e_GameState.LevelFail, GameManager.myScript.m_GameState);
    }

    [Fact]
    public void F6_LevelFivePowersUpThePunch()
    {
        // Level index 5 has the first power-up unlocked, and its button is shown.
        IntoFight(level: 5);
        Assert.Equal(1, PlayerPrefs.GetInt(MyGamePrefs.UnlockedPowerUps));
        Assert.True(GameManager.myScript.Btn_SuperPowers[0].activeSelf);
        // The special punch is refused right after the start; after 3 s the same call plays it.
        Do("call PlayArea_Controller.SpecialPlayerAttack_PuchR1");
        Assert.NotEqual(FightPlayerController.PlayerAnimStates.Special_PunchR1, FightPlayerController.myScript.PlayerState);
        Do("wait 3");
        Do("call PlayArea_Controller.SpecialPlayerAttack_PuchR1");
        Assert.Equal(FightPlayerController.PlayerAnimStates.Special_PunchR1, FightPlayerController.myScript.PlayerState);
        // After the special punch, the two power-punch flags are not both set.
        Assert.False(SuperPower.myScript.Is_PowerPuch && PlayArea_Controller.myScript.Power_Punch.GetComponent<SuperPower>().Is_PowerPuch);
    }

    [Fact]
    public void F7_SurvivalEndsOnDeathWithTheKillsPaid()
    {
        IntoFight(mode: 1);
        Assert.Equal(GameManager.GameModes.Survival, GameManager.myScript.GameMode);
        // Ten hits kill one enemy, and then the 25 s idle lets the player die and end the survival
        // run.
        Hit(10);
        Do("wait 25");
        Assert.Equal(1, GameManager.myScript.iKilledCount);
        // Cash ends at 10100 from the 5000 start.
        Assert.Equal(5000 + 100 + 5000, CostsManager.GetAvaliableCash());
    }

    [Fact]
    public void F7_OnlyTimeAttackRunsTheClock()
    {
        IntoFight();
        // A huge health value keeps the player alive for 70 s; in story mode play goes on and no
        // timer panel is shown.
        FightPlayerController.myScript.PlayerHealth = 10000;
        Do("wait 70");
        Assert.Equal(GameManager.e_GameState.GamePlay, GameManager.myScript.m_GameState);
        Assert.DoesNotContain("on  Panel_Timer", Screen);
    }

    [Fact]
    public void F7_TimeAttackEndsWhenTheClockRunsOut()
    {
        IntoFight(mode: 2);
        Assert.Equal(GameManager.GameModes.TimerAttack, GameManager.myScript.GameMode);
        Assert.Contains("on  Panel_Timer", Screen);
        FightPlayerController.myScript.PlayerHealth = 10000;
        // After 62 s the clock reads 0, and a continue puts 30 s back on it.
        Do("wait 62");
        Assert.Equal(0f, TimerScript.myScript.TimeInSec);
        Do("call GameManager.ResumeGame_Life");
        Assert.Equal(30f, TimerScript.myScript.TimeInSec);
    }

    [Fact]
    public void F8_PauseThenBackToTheCity()
    {
        IntoFight(missions: 6);
        Do("call GameManager.BtnAct_PauseIn");
        Assert.Equal(0f, Time.timeScale);
        // Leaving through the ramp button returns to the city outside the fight club, as the
        // on-foot character.
        Do("call GameManager.BtnAct_PauseOut", "call GameManager.OnBackToRampClick", "wait 1");
        Assert.Equal("City _PlayerCust", Runtime.ActiveScene);
        Assert.Contains("on  FightClubOutSideCar", Screen);
        Assert.Equal("character@T-Pose_New_V01", AfterRamp.CurrentPlayer.name);
    }

    [Fact]
    public void F8_RetryAtLevelCompletePlaysTheLevelAgain()
    {
        IntoFight(missions: 7);
        Hit(45);
        // Retry at level complete reloads F_Theme_1, and 8 s later play resumes with the kill
        // count back at 0.
        Do("wait 3", "call GameManager.BtnAct_RetryLC", "wait 1");
        Assert.Equal("F_Theme_1", Runtime.ActiveScene);
        Do("wait 7");
        Assert.Equal(GameManager.e_GameState.GamePlay, GameManager.myScript.m_GameState);
        Assert.Equal(0, GameManager.myScript.iKilledCount);
    }
}
