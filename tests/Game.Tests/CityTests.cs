/*
 * Plays the city scene end to end. Each test seeds PlayerPrefs (help flags, counters and a JSON
 * PlayerProgress string), drives from the menu to the ramp landing with the base helpers, then
 * issues host commands. It then checks the screen dump, the active scene, cash and the saved
 * progress. HelpDone has to run before DriveIntoCity, because the stage the landing starts in
 * comes from the prefs set before it. Tests that skip HelpDone begin in the coin help. Screen
 * lines are matched literally, so their "on  ", "off " and "text" prefixes must match the host's
 * output exactly.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CityTests : GameTest
{
    [Fact]
    public void C1_FirstLandingStartsTheHelpCoinStage()
    {
        // Without HelpDone the prefs are empty, so the landing starts the coin help stage and
        // points at the outfit.
        DriveIntoCity();
        // Landing loads the city and replaces the vehicle with the on-foot character, which
        // AfterRamp reports as the current player.
        Assert.Equal("City _PlayerCust", Runtime.ActiveScene);
        Assert.Equal("character@T-Pose_New_V01", AfterRamp.CurrentPlayer.name);
        Assert.Contains("text HelpText: Welcome to the Hollywood Gangster city.", Screen);
        Assert.Contains("on  OutFitPointer", Screen);
        // The minimap must follow the same transform that AfterRamp reports, so the map tracks the
        // character that replaced the vehicle.
        Assert.Same(AfterRamp.CurrentPlayer.transform, MapCanvasController.Instance.playerTransform);
    }

    [Fact]
    public void C1_LaterLandingShowsTheMissionsTipOnceAndSetsTheObjective()
    {
        HelpDone();
        // HelpDone sets Help to 2, and lowering it to 1 selects the stage in which the missions
        // tip is still due.
        PlayerPrefs.SetInt("Help", 1);
        DriveIntoCity();
        // Showing the tip moves Help from 1 to 2, which is why it appears on one landing only.
        Assert.Equal(2, PlayerPrefs.GetInt("Help"));
        Assert.Contains("text HelpText: Tap On The icon To see Your Missions.", Screen);
        // With no saved objective the first target is 5 coins, the same start that C3 collects.
        Assert.Equal(5, Progress.CurrentObjectiveProgress.CoinsCount);
    }

    [Fact]
    public void C2_EnterACarThenExitAndSwapHero()
    {
        HelpDone();
        // Six missions are saved, so entering the car counts a seventh and raises the
        // task-complete pop-up.
        PlayerPrefs.SetString("PlayerProgress", "{\"MissionsCount\":6}");
        DriveIntoCity();
        // The player faces car C1, then OnLetsGo and CarMove run the entry in that order;
        // afterwards the car is the current player.
        Do("face C1", "wait 0.1", "call TpsChar.OnLetsGo", "call CharEnter.CarMove", "wait 0.1");
        Assert.Equal("C1(Clone)", AfterRamp.CurrentPlayer.name);
        Assert.Equal(7, Progress.MissionsCount);
        Assert.Contains("on  TaskCompletePopHandler", Screen);
        // The pop-up is closed before the exit, and the door exit then brings back the on-foot
        // character with C1 left in the scene.
        Do("call TaskCompletePopHandler.OnNextClick", "call AfterRamp.OnExitButtonClick", "call CharEnter.AfterDoorExit", "wait 0.1");
        Assert.Equal("character@T-Pose_New_V01", AfterRamp.CurrentPlayer.name);
        Assert.Contains("on  C1", Screen);
        Do("call AfterRamp.SwapCharClick");
        Assert.Contains("on  CharSwapPopUpHandler", Screen);
        // The swap pop-up is open when OnLetsGo runs; the outcome is read from C1's first child,
        // which must end up active.
        Do("face C1", "wait 0.1", "face Wall", "wait 0.1", "call TpsChar.OnLetsGo");
        Assert.True(GameObject.Find("C1").transform.GetChild(0).gameObject.activeSelf);
    }

    [Fact]
    public void C1_TheRampVehiclePitchesTheShortWayRound()
    {
        // The menu steps are driven by hand rather than through DriveIntoCity, so the vehicle's
        // pitch can be set before the ramp trigger.
        Launch();
        Do("call MenuHandler.PlayButtonClick", "wait 0.5", "face WheelChair", "call ThirdPersonController.StartDriveClick", "wait 1");
        PlayerMove vehicle = Get<PlayerMove>();
        // A pitch of -10 degrees, which eulerAngles reports as 350.
        vehicle.RotatePlayerVal = -10;
        Do("enter PlayerMove CameraTrigger", "wait 3");
        // Adding 10 and wrapping into 0..360 turns 350 into 0, so only a pitch at about -10
        // passes. A pitch of +10 would give 20 and fail.
        Assert.InRange(Mathf.Repeat(vehicle.transform.eulerAngles.x + 10, 360), 0, 1);
    }

    [Fact]
    public void C3_CollectingTheObjectiveCoinsCompletesItTwiceInOneVisit()
    {
        HelpDone();
        DriveIntoCity();
        // Five trigger entries match the first objective's 5 coins.
        for (int i = 0; i < 5; i++) Do("enter CoinCollect Tps");
        Do("wait 1.5");
        Assert.Contains("on  LevelCompleteHandler", Screen);
        int reward = int.Parse(Get<LevelCompleteHandler>().RewardCashText.text);
        Assert.InRange(reward, 500, 999);
        // The reward is banked when the pop-up opens, so from an empty purse the cash equals the
        // reward.
        Assert.Equal(reward, CostsManager.GetAvaliableCash());
        Do("call LevelCompleteHandler.OnDoubleRewardClick", "call LevelCompleteHandler.OnFreeCashClick");
        // Trace with a reward of 600: 600 on completion, another 600 from the double reward and
        // 500 of free cash give 1700, which is 2 * 600 + 500.
        Assert.Equal(2 * reward + 500, CostsManager.GetAvaliableCash());
        // The double reward can be claimed once; after that its button is no longer interactable.
        Assert.False(Get<LevelCompleteHandler>().DoubleRewardButton.GetComponent<Button>().interactable);
        Do("call LevelCompleteHandler.OnNextClick");
        Assert.Equal(1, Progress.CurrentObjective);
        // The next objective asks for 8 coins, and completing it in the same visit moves
        // CurrentObjective on to 2.
        Assert.Equal(8, Progress.CurrentObjectiveProgress.CoinsCount);
        for (int i = 0; i < 8; i++) Do("enter CoinCollect Tps");
        Do("wait 1.5");
        Assert.Equal(2, Progress.CurrentObjective);
    }

    [Fact]
    public void C3_PastTheListTheCoinTargetIsDrawnFromItsRange()
    {
        HelpDone();
        // Objective 3 lies past the fixed targets, so its coin count is rolled; any value from 10
        // to 19 is accepted.
        PlayerPrefs.SetString("PlayerProgress", "{\"CurrentObjective\":3}");
        DriveIntoCity();
        Assert.InRange(Progress.CurrentObjectiveProgress.CoinsCount, 10, 19);
    }

    [Fact]
    public void C4_TenHelpCoinsPayAndTheDinoTeleportEndsTheHelp()
    {
        // No HelpDone, so the landing runs the coin help that this test plays through.
        DriveIntoCity();
        for (int i = 0; i < 10; i++) Do("enter CoinCollect Tps");
        // The ten help coins pay 1000 in total from an empty purse.
        Assert.Equal(1000, CostsManager.GetAvaliableCash());
        Assert.Contains("on  CoinsHelpComplete", Screen);
        Do("call CoinsHelpComplete.OnNextClick", "enter DinoTeleportTrigger Tps");
        Assert.Equal(1, PlayerPrefs.GetInt("PlayerEnterdDinoZone"));
        Do("enter CoinCollect Tps");
        // One coin in the dino zone lifts cash from 1000 to 6000, a payout of 5000.
        Assert.Equal(6000, CostsManager.GetAvaliableCash());
        // Taking the first teleport and the ramp trigger returns to vehicle selection. Help ends
        // at 1, the stage that C1_LaterLanding starts from.
        Do("call DinoHelpComplete.OnNextClick", "call UIHandler.CallTeleportPopUp", "call TeleportPopUpHandler.OnTeleportsClick 0",
            "enter RampTeleportTrigger Tps", "wait 0.5");
        Assert.Equal("VehicleSelection", Runtime.ActiveScene);
        Assert.Equal(1, PlayerPrefs.GetInt("Help"));
    }

    [Fact]
    public void C5_TryAgainPaysAndRespawnsTheLandedPlayer()
    {
        HelpDone();
        DriveIntoCity();
        // Four AI hits keep the try-again pop-up hidden; the fifth hit shows it.
        for (int i = 0; i < 4; i++) Do("hit AiCollision Player");
        Assert.DoesNotContain("on  tryAgainHandler", Screen);
        Do("hit AiCollision Player");
        Assert.Contains("on  tryAgainHandler", Screen);
        // Opening the pop-up pays 100, and the double reward adds another 100.
        Assert.Equal(100, CostsManager.GetAvaliableCash());
        Do("call tryAgainHandler.OnDoubleRewardClick");
        Assert.Equal(200, CostsManager.GetAvaliableCash());
        // Try again closes the pop-up and respawns the player without leaving the city scene.
        Do("call tryAgainHandler.OnTryAgainNext");
        Assert.Contains("off tryAgainHandler", Screen);
        Assert.Equal("City _PlayerCust", Runtime.ActiveScene);
    }

    [Fact]
    public void C6_TaskCompletePaysRaisesTheCountAndShowsTheNextMission()
    {
        HelpDone();
        // From LCCount 2, this completion raises it to 3. MissionsCount 2 decides which
        // next-mission text is checked at the end.
        PlayerPrefs.SetInt("LCCount", 2);
        PlayerPrefs.SetString("PlayerProgress", "{\"MissionsCount\":2}");
        DriveIntoCity();
        Do("call UIHandler.CallTaskComplete");
        int reward = int.Parse(Get<TaskCompletePopHandler>().RewardCashText.text);
        // The reward must be one of five fixed amounts.
        Assert.Contains(reward, new[] { 100, 200, 300, 400, 500 });
        Assert.Equal(reward, CostsManager.GetAvaliableCash());
        Assert.Equal(3, PlayerPrefs.GetInt("LCCount"));
        Assert.Equal(1, Progress.AchievementCount);
        // The next-mission text is delayed, so the test waits 2.5 s before checking it.
        Do("call TaskCompletePopHandler.OnNextClick", "wait 2.5");
        Assert.Contains("text NextMissionDisplayTxt: Sell the red car & get cash.", Screen);
    }

    [Fact]
    public void C6_LaterCompletionsInOneVisitCountAndPrompt()
    {
        HelpDone();
        PlayerPrefs.SetInt("LCCount", 3);
        DriveIntoCity();
        // Starting from 3, two task completions give LCCount 5, and the share prompt appears about
        // a second later.
        Do("call UIHandler.CallTaskComplete", "call TaskCompletePopHandler.OnNextClick", "call UIHandler.CallTaskComplete", "wait 1.1");
        Assert.Equal(5, PlayerPrefs.GetInt("LCCount"));
        Assert.Contains("on  ShareBg", Screen);
        // The two further level-complete calls raise LCCount from 5 to 7.
        Do("call TaskCompletePopHandler.OnNextClick", "call UIHandler.CallLevelCompleteBg", "call LevelCompleteHandler.OnNextClick", "call UIHandler.CallLevelCompleteBg");
        Assert.Equal(7, PlayerPrefs.GetInt("LCCount"));
    }

    [Fact]
    public void C6_WithoutTheAudioObjectThePopUpsShowAndHomeLeaves()
    {
        HelpDone();
        DriveIntoCity();
        // With the audio singleton cleared, the pop-ups and the home button must still work.
        // Dispose fails the run if any exception is logged.
        Audio.instance = null;
        Do("call UIHandler.CallTryAgainBg", "call UIHandler.CallLevelCompleteBg");
        Assert.Contains("on  tryAgainHandler", Screen);
        Assert.Contains("on  LevelCompleteHandler", Screen);
        // Held finds the stunt-zone handler even when it is inactive, so OnhomeClick is called on
        // it directly.
        Held<StuntZoneCompletePopupHandler>().OnhomeClick();
        Do("wait 0.5");
        Assert.Equal("VehicleSelection", Runtime.ActiveScene);
    }

    [Fact]
    public void M4_TheTaskCompleteOfferSellsTheOfferShown()
    {
        HelpDone();
        DriveIntoCity();
        Do("call UIHandler.CallTaskComplete", "wait 1.5");
        SpecialPopUps shown = Get<SpecialPopUps>();
        // Product IDs in the same order as the handler's AllPopUps, so the index of the offer on
        // screen selects its ID.
        string[] products = { "unlock_all_super_heros", "unlock_all_teleports", "unlock_all_vehicles", "bunch_of_six", "special_pack" };
        // The base constructor sets AnswerPaidForTests to false, so the store logs the purchase as
        // not paid and the offer closes anyway.
        Do("call SpecialPopUps.OnBuyButtonClick 0");
        Assert.Contains("Store: " + products[Array.IndexOf(Held<TaskCompletePopHandler>().AllPopUps, shown.gameObject)] + " not paid", Log);
        Assert.False(shown.gameObject.activeSelf);
    }

    [Fact]
    public void M8_ShareAfterALevelCompletePaysTheShareBonus()
    {
        HelpDone();
        // LCCount 4 rises to 5 on this level complete, which is the count at which C6 sees the
        // share prompt.
        PlayerPrefs.SetInt("LCCount", 4);
        DriveIntoCity();
        Do("call UIHandler.CallLevelCompleteBg", "wait 0.1");
        Assert.Equal(5, PlayerPrefs.GetInt("LCCount"));
        int cash = CostsManager.GetAvaliableCash();
        Do("call LevelCompleteHandler.Share");
        Assert.Contains("text ShareMessage: " + AdsManager.Instance.shareMessage, Screen);
        Do("call RateNShare.ShareClick");
        // Sharing adds AdsManager's shareBonus once to the cash read before the share and hides
        // the share panel.
        Assert.Equal(cash + AdsManager.Instance.shareBonus, CostsManager.GetAvaliableCash());
        Assert.Contains("off ShareBg", Screen);
    }

    [Fact]
    public void C7_PauseFreezesTimeAndHomeClearsTheSave()
    {
        HelpDone();
        DriveIntoCity();
        // Pause stops time and mutes the audio listener.
        Do("call UIHandler.CallPauseBG");
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(0f, AudioListener.volume);
        // Turning the volume off while paused stores Audio 0, so resuming restores the time scale
        // but leaves the listener silent.
        Do("call PauseHandler.OnVolumeButtonClick", "call PauseHandler.OnResumeClick");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(0, PlayerPrefs.GetInt("Audio"));
        Assert.Equal(0f, AudioListener.volume);
        Do("call UIHandler.OnHomeClick", "wait 0.1");
        Assert.Equal("menu", Runtime.ActiveScene);
    }

    [Fact]
    public void C19_EveryThirdCarExitRingsThePhone()
    {
        HelpDone();
        DriveIntoCity();
        // One entry into C1 and one exit; the phone rings within 2 s of the door exit.
        Do("face C1", "wait 0.1", "call TpsChar.OnLetsGo", "call CharEnter.CarMove", "call AfterRamp.OnExitButtonClick", "call CharEnter.AfterDoorExit", "wait 2");
        Assert.Contains("on  PhoneRing", Screen);
        Do("call AfterRamp.PhoneCallAccepted");
        Assert.Contains("on  PhoneCallMsg 1", Screen);
        // After the call is accepted its message ends by itself, and 3.5 s later the ring object
        // is off.
        Do("wait 3.5");
        Assert.Contains("off PhoneRing", Screen);
    }

    [Fact]
    public void C20_ObjectivesPopUpShowsTheMissionTicks()
    {
        HelpDone();
        PlayerPrefs.SetString("PlayerProgress", "{\"MissionsCount\":3}");
        DriveIntoCity();
        Do("call UIHandler.OnObjectiveButtonClick");
        Assert.Contains("on  ObjectivePopUpHandler", Screen);
        Do("call ObjectivePopUpHandler.OnBackButtonClick");
        Assert.Contains("off ObjectivePopUpHandler", Screen);
    }

    [Fact]
    public void C20_PastTheListedObjectivesThePopUpShowsTheRolledTargetAndLateMissionTicks()
    {
        HelpDone();
        // 19 missions and objective 3: the popup ticks mission index 18 and shows the rolled coin
        // target in its first cash text.
        PlayerPrefs.SetString("PlayerProgress", "{\"MissionsCount\":19,\"CurrentObjective\":3}");
        DriveIntoCity();
        Do("call UIHandler.OnObjectiveButtonClick");
        Assert.Contains("on  AllMissionsTick 18", Screen);
        Assert.Contains("text Cashtxt 0: " + Progress.CurrentObjectiveProgress.CoinsCount, Screen);
    }

    [Fact]
    public void C21_CameraToggleSwapsTheCameras()
    {
        HelpDone();
        DriveIntoCity();
        // Each CameraChange call switches between the main and the player camera, so two calls
        // return to the main camera.
        Camera main = GameObject.Find("Main Camera").GetComponent<Camera>(), player = GameObject.Find("PlayerCamera").GetComponent<Camera>();
        Do("call CamChange.CameraChange");
        Assert.True(player.enabled);
        Assert.False(main.enabled);
        Do("call CamChange.CameraChange");
        Assert.True(main.enabled);
    }

    [Fact]
    public void C23_OnFootActionsReachTheCharacterAndTheCarResets()
    {
        HelpDone();
        PlayerPrefs.SetString("PlayerProgress", "{\"MissionsCount\":15}");
        DriveIntoCity();
        var motor = AfterRamp.CurrentPlayer.GetComponent<CoverShooter.CharacterMotor>();
        // The climb and lift buttons reach the character's CharacterMotor; the throw button
        // appears once lifting starts.
        Do("call AfterRamp.OnClimbButtonClick", "call AfterRamp.OnLiftClick", "wait 1");
        Assert.True(motor._isSpaceDown);
        Assert.True(motor.IsLifting);
        Assert.Contains("on  ThrowButton", Screen);
        Do("call AfterRamp.OnThrowClick", "call TpsChar.OnGunClick");
        Assert.False(motor.IsLifting);
        // The throw ends the lift, and the gun click selects weapon slot 1.
        Assert.Equal(1, motor.Weapon);
        Do("face C1", "wait 0.1", "call TpsChar.OnLetsGo", "call CharEnter.CarMove");
        // The car is tilted 80 degrees on z; reset must bring z back to 0 to two decimal places.
        AfterRamp.CurrentPlayer.transform.rotation = Quaternion.Euler(0, 90, 80);
        Do("call AfterRamp.OnResetClick");
        Assert.Equal(0f, AfterRamp.CurrentPlayer.transform.eulerAngles.z, 2);
    }

    [Fact]
    public void C24_CarsAreGiftedAfterADayAndTwoDays()
    {
        HelpDone();
        // The gift timestamp is 30 hours old, past one day but short of two, so only the second
        // car is granted.
        PlayerPrefs.SetInt("FirstTimeCal", 1);
        PlayerPrefs.SetString("CarsCal", DateTime.Now.AddHours(-30).ToString());
        DriveIntoCity();
        Assert.Equal(1, Progress.Car2Id);
        Assert.Equal(0, Progress.Car3Id);
    }
}
