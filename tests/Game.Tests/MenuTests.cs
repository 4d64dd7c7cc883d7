/*
 * Exercises the main menu: starting cash, bonus pop-ups, audio settings, store and shop purchases,
 * player name, language, rating, sign-in, achievements, play and resume. Purchases go through
 * AppStore, which answers unpaid unless AnswerPaidForTests is set. Several tests call Launch more
 * than once to act as restarts: PlayerPrefs carry over between launches within a test, while each
 * test starts from fresh prefs.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void M1_StartShowsCashFirstBonusAndSignInState()
    {
        PlayerPrefs.SetInt("AC_TotalCoins", 1500);
        Launch();
        Do("wait 1");
        Assert.Contains("text TotalCash: 1500", Screen);
        Assert.Contains("on  DailyBonus", Screen);
        Assert.Contains("on  SignInObj", Screen);
        // On a first launch Audio defaults to 1 and the listener plays at full volume.
        Assert.Equal(1, PlayerPrefs.GetInt("Audio"));
        Assert.Equal(1f, AudioListener.volume);
    }

    [Fact]
    public void M2_SettingsMuteAndUnmute()
    {
        Launch();
        // The volume button turns sound off, storing Audio 0 and showing the off icon; the mute
        // button turns it back on.
        Do("call MenuHandler.SettingsClick", "call SettingsHandler.OnVolumeOnClick");
        Assert.Equal(0, PlayerPrefs.GetInt("Audio"));
        Assert.Equal(0f, AudioListener.volume);
        Assert.Contains("on  VolumeOff", Screen);
        Do("call SettingsHandler.OnMuteButtonClick");
        Assert.Equal(1, PlayerPrefs.GetInt("Audio"));
        Assert.Equal(1f, AudioListener.volume);
    }

    [Fact]
    public void M3_StoreCoinPackStopsAtUnpaidStoreAndFreeCashVideoPays()
    {
        Launch();
        // The unpaid store grants nothing, so cash stays 0; the free cash video pays 500.
        Do("call MenuHandler.StoreClick", "call StoreHandler.OnMiniClick");
        Assert.Equal(0, CostsManager.GetAvaliableCash());
        Do("call StoreHandler.OnFreeCashClick");
        Assert.Equal(500, CostsManager.GetAvaliableCash());
        Assert.Contains("text TotalText: 500", Screen);
    }

    [Fact]
    public void M3_PaidCoinPackGrantsItsCoins()
    {
        Launch();
        // Set after Launch but before the purchase, so the store answers paid.
        AppStore.AnswerPaidForTests = true;
        Do("call MenuHandler.StoreClick", "call StoreHandler.OnMegaClick");
        Assert.Equal(400000, CostsManager.GetAvaliableCash());
    }

    [Fact]
    public void M4_ShopOffersGrantOnlyWhenPaid()
    {
        Launch();
        // Unpaid, none of the three offers unlocks anything.
        Do("call MenuHandler.ShopClick", "call ShopHandler.UnlockAllVehClick", "call ShopHandler.UnlockAllTeleports", "call ShopHandler.UnlockAllSuperHerosButtonClick");
        Assert.Equal(0, PlayerPrefs.GetInt("AllVeh"));
        Assert.False(CostsManager.IsVUnLocked("Sofa"));
        AppStore.AnswerPaidForTests = true;
        Do("call ShopHandler.UnlockAllVehClick", "call ShopHandler.UnlockAllTeleports", "call ShopHandler.UnlockAllSuperHerosButtonClick");
        Assert.True(CostsManager.IsVUnLocked("Sofa"));
        Assert.Equal(1, PlayerPrefs.GetInt(TeleportPopUpHandler.UnlockAllTeleports));
        Assert.Equal(1, Progress.UnlockAllSuperHeros);
    }

    [Fact]
    public void M5_FirstBonusThenDailyBonusOncePerDay()
    {
        Launch();
        // The first bonus pays 1000, and on the next launch the daily bonus adds 500 to reach
        // 1500.
        Do("call DailyBonus.OnClaimClick");
        Assert.Equal(1000, CostsManager.GetAvaliableCash());
        Assert.Equal(1, PlayerPrefs.GetInt("FirstBonus"));

        Launch();
        Do("wait 1", "call DailyBonusPopUp.OnClaimClick");
        Assert.Equal(1500, CostsManager.GetAvaliableCash());

        Launch();
        Do("wait 1");
        Assert.DoesNotContain("on  DailyBonusPopUp", Screen);
        // Moving the stored claim time back 25 hours, in round-trip format, makes the daily pop-up
        // due again.
        PlayerPrefs.SetString("DailyBonusTime", System.DateTime.Now.AddHours(-25).ToString("o"));
        Launch();
        Do("wait 1");
        Assert.Contains("on  DailyBonusPopUp", Screen);
    }

    [Fact]
    public void M6_NewPlayerEntersANameShownOnProfile()
    {
        PlayerPrefs.SetInt("FirstBonus", 1);
        // Both bonus flags are set so the name panel is what the launch shows.
        PlayerPrefs.SetInt("DailyBonusClaim", 1);
        Launch();
        Assert.True(Get<PlayerDetailsPanel>().Panel.activeSelf);
        // The command passes a blank name, which keeps the panel open.
        Do("call PlayerDetailsPanel.SetPlayerName  ");
        Assert.True(Get<PlayerDetailsPanel>().Panel.activeSelf);
        Do("call PlayerDetailsPanel.SetPlayerName Max", "call MenuHandler.OnProfileClick");
        Assert.Contains("text Name: Max", Screen);
        Assert.Contains("text BigBoss: Max", Screen);
        // Reloads the saved progress to prove the name was stored, not only shown.
        AdsManager.LoadData();
        Assert.Equal("Max", Progress.PlayerName);
    }

    [Fact]
    public void M7_LanguageChoiceIsStoredForTheGame()
    {
        Launch();
        Do("call MenuHandler.LanguagePopUpOn", "call LanguagePopUpHandler.OnLanguageClick 1");
        Assert.Equal(1, PlayerPrefs.GetInt("LanguageIndex"));
        Assert.Contains("off LanguagePopUpHandler", Screen);
        // Language index 1 changes what GetCurrentLanguageText returns for a key.
        Assert.Equal("Use the teleport & go to fight club.", LanguageHandler.GetCurrentLanguageText("Usetheteleportgotofightclub"));
    }

    [Fact]
    public void M8_RatingMarksTheGameRated()
    {
        Launch();
        Assert.True(Get<MenuHandler>().RateButton.GetComponent<Button>().interactable);
        // Rating is stored, so on the next launch the rate button is no longer interactable.
        Do("call MenuHandler.MenuRate", "call Rate.RateUsYes");
        Assert.True(AdsManager.Instance.IsRated);
        Launch();
        Assert.False(Get<MenuHandler>().RateButton.GetComponent<Button>().interactable);
    }

    [Fact]
    public void M9_SignInButtonsFollowTheServices()
    {
        Launch();
        // Both sign-ins switch to their sign-out objects, and the leaderboard call is logged.
        Do("call MenuHandler.OnGplusButtonClick", "call MenuHandler.OnFbButtonClick");
        Assert.Contains("on  SignOutObj", Screen);
        Assert.Contains("on  FBLoginOutObj", Screen);
        Do("call MenuHandler.AcheivementsClick", "call MenuHandler.LeaderBoardClick");
        Assert.Contains("Play Games: leaderboard shown", Log);
    }

    [Fact]
    public void M10_AchievementsScreenUnlocksEarnedButtons()
    {
        PlayerPrefs.SetString("PlayerProgress", "{\"AchievementCount\":3}");
        Launch();
        GameObject[] buttons = Held<AchievementsHandler>().AllAchievements;
        // The buttons are first made non-interactable so the screen must enable them itself: with
        // a count of 3, index 3 turns on and index 4 stays off.
        foreach (GameObject b in buttons) b.GetComponent<Button>().interactable = false;
        Do("call MenuHandler.OnProfileClick", "call ProfilePopUpHandler.OnButtonClick 1");
        Assert.True(buttons[3].GetComponent<Button>().interactable);
        Assert.False(buttons[4].GetComponent<Button>().interactable);
        Do("call ProfilePopUpHandler.OnBackClick", "call MenuHandler.OnProfileClick");
        Assert.False(Held<ProfilePopUpHandler>().AllHandlers[1].activeSelf);
        Assert.True(Held<ProfilePopUpHandler>().AllButtons[1].GetComponent<Button>().interactable);
    }

    [Fact]
    public void M11_PlayLoadsVehicleSelection()
    {
        Launch();
        Do("call MenuHandler.PlayButtonClick", "wait 0.1");
        Assert.Equal("VehicleSelection", Runtime.ActiveScene);
    }

    [Fact]
    public void M12_ResumeASavedGameStandsThePlayerUpAtHome()
    {
        // A saved game with PlayerSaving 1 offers to resume; continuing loads the city and clears
        // PlayerSaving to 0.
        PlayerPrefs.SetString("PlayerProgress", "{\"PlayerSaving\":1,\"MissionsCount\":11}");
        Launch();
        Assert.Contains("on  SavingPopUpHandler", Screen);
        Do("call SavingPopUpHandler.OnContinueClick", "wait 0.5");
        Assert.Equal("City _PlayerCust", Runtime.ActiveScene);
        Do("call CharacterCustamization.CanPlayerInsAfterStand");
        Assert.Equal("character@T-Pose_New_V01", AfterRamp.CurrentPlayer.name);
        Assert.Equal(0, Progress.PlayerSaving);
    }
}
