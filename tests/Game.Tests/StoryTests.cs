/*
 * Plays the story missions and the city services through scripted steps, asserting the mission
 * counter, cash, saved flags, active scene and which objects are on screen. AtMission seeds
 * PlayerProgress with a MissionsCount before entering the city, so each test starts mid-story, and
 * DriveCar boards a named car. Purchases stay unpaid until AppStore.AnswerPaidForTests is set, and
 * several tests use this to show that a purchase grants nothing first.
 */
using UnityEngine;
using Xunit;

/// <summary>The story missions (C8) and the city's zones and services (C9 to C16, C18).</summary>
public class StoryTests : GameTest
{
    /// <summary>
    /// The extra text is appended inside the JSON object after the count, so it must begin with a
    /// comma; AtMission(12) stores {"MissionsCount":12}.
    /// </summary>
    void AtMission(int missions, string extra = "")
    {
        HelpDone();
        PlayerPrefs.SetString("PlayerProgress", "{\"MissionsCount\":" + missions + extra + "}");
        DriveIntoCity();
    }

    void DriveCar(string car)
    {
        // Faces the car, boards it with TpsChar.OnLetsGo and CharEnter.CarMove, then clears the
        // facing, with 0.1 s waits after facing and after boarding.
        Do("face " + car, "wait 0.1", "call TpsChar.OnLetsGo", "call CharEnter.CarMove", "face", "wait 0.1");
    }

    [Fact]
    public void C8_RedCarToTheGarageThenSoldForCash()
    {
        AtMission(0);
        DriveCar("C17");
        Do("enter BuyTrigger Player", "wait 2.2");
        // The garage moves the count from 0 to 1; selling then jumps it to 3, pays 5000 and puts
        // the player back on foot as the T-pose character.
        Assert.Equal(1, Progress.MissionsCount);
        Assert.Contains("on  SellPopUpHandler", Screen);
        Do("call SellPopUpHandler.OnSellClick");
        Assert.Equal(5000, CostsManager.GetAvaliableCash());
        Assert.Equal(3, Progress.MissionsCount);
        Assert.Equal(1, Progress.SellCar);
        Assert.Equal("character@T-Pose_New_V01", AfterRamp.CurrentPlayer.name);
    }

    [Fact]
    public void C8_OutfitStoreThenDrugDealerThenMariaInTheDinoWorld()
    {
        AtMission(7);
        Do("enter OutFitEntry Tps");
        // Each step raises the count by one, from 7 through 11, and Maria's sale adds 1000 to
        // whatever cash was held.
        Assert.Equal(8, Progress.MissionsCount);
        Do("call TaskCompletePopHandler.OnNextClick");
        Assert.Contains("on  DrugDealer", Screen);
        Do("enter DrugDealerTrigger Tps", "call DrugDealerTrigger.OnDealClick");
        Assert.Equal(9, Progress.MissionsCount);
        Do("call TaskCompletePopHandler.OnNextClick", "call UIHandler.CallTeleportPopUp", "call TeleportPopUpHandler.OnTeleportsClick 1", "enter DinoTeleportTrigger Tps");
        Assert.Equal(10, Progress.MissionsCount);
        Assert.Contains("on  Maria", Screen);
        int before = CostsManager.GetAvaliableCash();
        Do("enter MariaTrigger Tps", "call MariaDrugPopUpHandler.OnSellClick");
        Assert.Equal(11, Progress.MissionsCount);
        Assert.Equal(before + 1000, CostsManager.GetAvaliableCash());
    }

    [Fact]
    public void C8_JohnsParcelWarenAndTheBombZone()
    {
        AtMission(12);
        DriveCar("C1");
        Assert.Contains("on  John", Screen);
        Do("enter JohnTrigger Player");
        Assert.Equal(13, Progress.MissionsCount);
        Do("call CharacterCustamization.AfterAnimPlay", "call TaskCompletePopHandler.OnNextClick", "wait 2.5", "enter WarenBeachTrigger Player", "call CharacterCustamization.AfterWarenAnimPlay");
        Assert.Contains("on  WarenBeachBombPoint", Screen);
        // Entering and then leaving the bomb zone completes mission 14 and hides the bomb point.
        Do("enter BombZone Player", "exit BombZone Player");
        Assert.Equal(14, Progress.MissionsCount);
        Assert.Contains("off WarenBeachBombPoint", Screen);
    }

    [Fact]
    public void C8_StayingInTheBombZoneFailsAndRestartsAtWaren()
    {
        AtMission(13);
        // Staying 33 seconds in the bomb zone fails the mission; try again revives the player,
        // hides the bomb point and leaves the count at 13.
        Do("enter WarenBeachTrigger Tps", "call CharacterCustamization.AfterWarenAnimPlay", "enter BombZone Tps", "wait 33");
        Assert.Contains("on  tryAgainHandler", Screen);
        Do("call tryAgainHandler.OnTryAgainNext");
        Assert.Contains("off WarenBeachBombPoint", Screen);
        Assert.True(AfterRamp.CurrentPlayer.GetComponent<CoverShooter.CharacterMotor>().IsAlive);
        Assert.Equal(13, Progress.MissionsCount);
    }

    [Fact]
    public void C8_GunJohnRedBoxAndSam()
    {
        AtMission(14);
        Do("enter GunHandler Tps", "wait 5.5");
        Assert.Equal(15, Progress.MissionsCount);
        Assert.Contains("on  JohnToKill", Screen);
        // Two chest hits leave John alive and the count at 15; the head hit that follows completes
        // mission 16, which is checked after AdsManager.LoadData.
        Do("call TaskCompletePopHandler.OnNextClick", "call JohnToKill.DecreaseHealth AI_Chest", "call JohnToKill.DecreaseHealth AI_Chest");
        Assert.Equal(15, Progress.MissionsCount);
        Do("call JohnToKill.DecreaseHealth AI_Head");
        AdsManager.LoadData();
        Assert.Equal(16, Progress.MissionsCount);
        Assert.Contains("off JohnToKill", Screen);
        Assert.Contains("on  TaskCompletePopHandler", Screen);
        // Restarts at mission 17 for the red box, which brings the count to 18, and Sam's sale,
        // which brings it to 19 and adds 1000 cash.
        AtMission(17);
        Do("enter RedBoxSuprHero Tps", "wait 1.5");
        Assert.Equal(18, Progress.MissionsCount);
        int before = CostsManager.GetAvaliableCash();
        Do("call TaskCompletePopHandler.OnNextClick", "exit SamTrigger Tps", "call SampopupHandler.OnSellClick");
        Assert.Equal(19, Progress.MissionsCount);
        Assert.Equal(before + 1000, CostsManager.GetAvaliableCash());
    }

    [Fact]
    public void C9_SavePointSavesAfterTwoSeconds()
    {
        AtMission(11);
        // Leaving before two seconds saves nothing, even after entering twice. Staying shows a
        // partial fill at one second and a save by 2.5 seconds, which also completes mission 12
        // and sets Tasks[0].
        Do("enter SavingPointTrigger Tps", "exit SavingPointTrigger Tps", "wait 3");
        Assert.Equal(0, Progress.PlayerSaving);
        Do("enter SavingPointTrigger Tps", "enter SavingPointTrigger Tps", "exit SavingPointTrigger Tps", "wait 3");
        Assert.Equal(0, Progress.PlayerSaving);
        Do("enter SavingPointTrigger Tps", "wait 1");
        Assert.InRange(GameObject.Find("LoadingImg").GetComponent<UnityEngine.UI.Image>().fillAmount, 0.1f, 0.999f);
        Do("wait 1.5");
        Assert.Equal(1, Progress.PlayerSaving);
        Assert.Equal(1, Progress.Tasks[0]);
        Assert.Equal(12, Progress.MissionsCount);
        Assert.Contains("on  SavedText", Screen);
    }

    [Fact]
    public void C10_LockedTeleportNeedsAVideoThenTakesThePlayer()
    {
        AtMission(3);
        // Teleport 2 is locked without its videos, so the button spawns StuntTeleport and leaves
        // T3 at 0; entering that trigger still moves the player to the stunt zone start.
        Do("call UIHandler.CallTeleportPopUp", "call TeleportPopUpHandler.OnTeleportsClick 2");
        Assert.NotNull(TeleportPopUpHandler.TeleportObj);
        Assert.Equal("StuntTeleport(Clone)", TeleportPopUpHandler.TeleportObj.name);
        Assert.Equal(0, PlayerPrefs.GetInt("T3"));
        Do("enter StuntZoneTeleportTrigger Tps");
        Assert.Equal(AfterRamp.instance.StuntZoneStartingPoint.transform.position, AfterRamp.CurrentPlayer.transform.position);
    }

    [Fact]
    public void C10_CarHomeFightClubAndCarRampTeleportsTakeThePlayerToTheirZones()
    {
        // The unlock-all flag is set before entering the city, so teleports 3, 4, 6 and 7 open
        // directly, and each is checked against its starting point.
        PlayerPrefs.SetInt(TeleportPopUpHandler.UnlockAllTeleports, 1);
        AtMission(3);
        var points = new[] { (3, AfterRamp.instance.CarZoneStartingPoint), (4, AfterRamp.instance.HomeStartingPos),
            (6, AfterRamp.instance.FightZoneStartingPos), (7, AfterRamp.instance.RampTeleportStartingPoint) };
        foreach (var (n, point) in points)
        {
            Do("call UIHandler.CallTeleportPopUp", "call TeleportPopUpHandler.OnTeleportsClick " + n, "enter ZoneTeleportTrigger Tps");
            Assert.Equal(point.transform.position, AfterRamp.CurrentPlayer.transform.position);
        }
    }

    [Fact]
    public void C10_UnlockAllTeleportsStopsAtTheUnpaidStore()
    {
        AtMission(3);
        // Unpaid, the unlock-all button leaves the flag at 0; once the store answers paid, it sets
        // the flag to 1.
        Do("call UIHandler.CallTeleportPopUp", "call TeleportPopUpHandler.UnlockAllTeleportsClick");
        Assert.Equal(0, PlayerPrefs.GetInt(TeleportPopUpHandler.UnlockAllTeleports));
        AppStore.AnswerPaidForTests = true;
        Do("call TeleportPopUpHandler.UnlockAllTeleportsClick");
        Assert.Equal(1, PlayerPrefs.GetInt(TeleportPopUpHandler.UnlockAllTeleports));
    }

    [Fact]
    public void C11_HitsDamageTheCarAndAVideoRepairsIt()
    {
        AtMission(3);
        DriveCar("C1");
        // Three hits bring health down to 5 and open the repair offer; the video restores health
        // to 20.
        for (int i = 0; i < 3; i++) Do("hit AiTargetChange HealthDamage");
        Assert.Contains("on  RepairHandler", Screen);
        Assert.Equal(5, AfterRamp.CurrentPlayer.GetComponent<AiTargetChange>().Health);
        Do("call RepairHandler.OnYesClick");
        Assert.Equal(20, AfterRamp.CurrentPlayer.GetComponent<AiTargetChange>().Health);
        Assert.Contains("off RepairHandler", Screen);
    }

    [Fact]
    public void C12_ShotDownPlayerRevivesForCash()
    {
        // Starts with 600 coins. Four body hits and 2.5 seconds bring up the revive offer, which
        // costs 500, so 100 remain, and it restores health to 100.
        PlayerPrefs.SetInt("AC_TotalCoins", 600);
        AtMission(3);
        for (int i = 0; i < 4; i++) Do("call TpsChar.DecreaseHealth AI_Body");
        Do("wait 2.5");
        Assert.Contains("on  RevivePopupHandler", Screen);
        Do("call RevivePopupHandler.OnCashClick");
        Assert.Equal(100, CostsManager.GetAvaliableCash());
        Assert.Equal(100, TpsChar.instance.HealthAmount);
        Assert.True(AfterRamp.CurrentPlayer.GetComponent<CoverShooter.CharacterMotor>().IsAlive);
    }

    [Fact]
    public void C12_TooLittleCashKeepsTheRevivePopUp()
    {
        AtMission(3);
        // Without seeding AC_TotalCoins, one head shot brings up the revive offer, and paying with
        // cash only shows the toast and keeps the offer open.
        Do("call TpsChar.DecreaseHealth AI_Head", "wait 2.5", "call RevivePopupHandler.OnCashClick");
        Assert.Contains("Toast: No enough coins", Log);
        Assert.Contains("on  RevivePopupHandler", Screen);
    }

    [Fact]
    public void C13_StuntZoneEntryThenTenObstacleHitsPay()
    {
        PlayerPrefs.SetInt("AC_TotalCoins", 3000);
        AtMission(3);
        // The buy button is unpaid and grants nothing; the cash entry takes all 3000 coins.
        Do("enter StuntsZoneTrigger Tps", "call StuntsZoneEntry.OnStuntsZoneBuyButtonClick");
        Assert.Equal(0, PlayerPrefs.GetInt("StuntsZoneEntry"));
        Do("call StuntsZoneEntry.OnStuntsZoneCashClick");
        Assert.Equal(1, PlayerPrefs.GetInt("StuntsZoneEntry"));
        Assert.Equal(0, CostsManager.GetAvaliableCash());
        DriveCar("C2");
        // Nine obstacle hits are not enough; the tenth opens the completion popup and pays 500.
        // After the next-stunt click, one hit in a fresh drive neither reopens the popup nor pays
        // again.
        for (int i = 0; i < 9; i++) Do("hit StuntZoneCarCollision StuntZoneObstacles");
        Assert.DoesNotContain("on  StuntZoneCompletePopupHandler", Screen);
        Do("hit StuntZoneCarCollision StuntZoneObstacles");
        Assert.Contains("on  StuntZoneCompletePopupHandler", Screen);
        Assert.Equal(500, CostsManager.GetAvaliableCash());
        Do("call StuntZoneCompletePopupHandler.OnNextStuntClick");
        Assert.Equal("character@T-Pose_New_V01", AfterRamp.CurrentPlayer.name);
        DriveCar("C2");
        Do("hit StuntZoneCarCollision StuntZoneObstacles");
        Assert.Contains("off StuntZoneCompletePopupHandler", Screen);
        Assert.Equal(500, CostsManager.GetAvaliableCash());
    }

    [Fact]
    public void C14_DinoPassIsPaidWithTheHelpCoinsAlsoAfterARestart()
    {
        // No HelpDone here: ten coin pickups, a second DriveIntoCity, then the dino pass takes
        // exactly that cash and leaves 0. The DinoLegCollisionCheck hit then moves the player to
        // DinoStartingPoint.
        DriveIntoCity();
        for (int i = 0; i < 10; i++) Do("enter CoinCollect Tps");
        DriveIntoCity();
        Do("enter DinoEntrance Tps", "call DinoZoneEntryPopUp.OnDinoZoneCashClick");
        Assert.Equal(1, PlayerPrefs.GetInt("DinoZoneEntry"));
        Assert.Equal(0, CostsManager.GetAvaliableCash());
        Do("hit DinoLegCollisionCheck Tps");
        Assert.Equal(AfterRamp.instance.DinoStartingPoint.transform.position, AfterRamp.CurrentPlayer.transform.position);
    }

    [Fact]
    public void C15_ParachuteOpensThenTryAgain()
    {
        AtMission(3);
        // A placeholder object tagged Collider at (0, 60, 300) enters the parachute trigger, and
        // the parachute camera must reach that point within 0.01.
        new GameObject("Collider") { tag = "Collider", isPlaceholder = true }.transform.position = new Vector3(0, 60, 300);
        Do("enter ParacuteTrigger Collider", "wait 0.5");
        Assert.True(Vector3.Distance(new Vector3(0, 60, 300), GameObject.Find("ParachuteCameraObj").transform.position) < 0.01f);
        // After the parachute opens and 3.5 seconds pass, the try-again offer shows, with cash at
        // 100.
        Do("call ParachuteOpen.ParacuteOpen", "wait 3.5");
        Assert.Contains("on  tryAgainHandler", Screen);
        Assert.Equal(100, CostsManager.GetAvaliableCash());
    }

    [Fact]
    public void C16_HeroRoomSellsTheHeroVisitedAndBringsItBack()
    {
        AtMission(3);
        // The trigger loads SuperHeroIntro. The first buy is logged as unpaid, the paid one sets
        // SpiderLady, and back returns to the city as that character at SpiderManTrigger.Pos.
        Do("enter SpiderManTrigger Tps", "wait 0.1");
        Assert.Equal("SuperHeroIntro", Runtime.ActiveScene);
        Do("call BuyButtonSuperHeros.BuyClick");
        Assert.Contains("Store: super_hero_spider_lady not paid", Log);
        AppStore.AnswerPaidForTests = true;
        Do("call BuyButtonSuperHeros.BuyClick", "call BuyButtonSuperHeros.OnBackClick", "wait 1");
        Assert.Equal("City _PlayerCust", Runtime.ActiveScene);
        Assert.Equal(1, Progress.SpiderLady);
        Assert.Same(AfterRamp.instance.SpiderLady, AfterRamp.CurrentPlayer);
        Assert.Equal(SpiderManTrigger.Pos, AfterRamp.CurrentPlayer.transform.position);
        // Swapping to character 0 returns to the T-pose character.
        Do("call AfterRamp.SwapCharClick", "call AfterRamp.OnCharClick 0");
        Assert.Equal("character@T-Pose_New_V01", AfterRamp.CurrentPlayer.name);
    }

    [Fact]
    public void C18_SpecialCarVideoBringsTheCarAhead()
    {
        AtMission(3);
        AfterRamp.CurrentPlayer.transform.position = new Vector3(10, 2, 0);
        // The reward video places the special car 6 units along z from the player, so (10, 2, 0)
        // gives (10, 2, 6).
        Do("call AfterRamp.OnSpecialCarButtonRewardVideo");
        Assert.Equal(new Vector3(10, 2, 6), AfterRamp.instance.SpecialCar.transform.position);
        Assert.Contains("on  SpecialCarMarker", Screen);
        DriveCar("C15");
        Assert.Equal("C15(Clone)", AfterRamp.CurrentPlayer.name);
        // Leaving the car hides its marker and leaves C15 parented under SpecialCar.
        Do("call AfterRamp.OnExitButtonClick", "call CharEnter.AfterDoorExit", "wait 0.5");
        Assert.Contains("off SpecialCarMarker", Screen);
        Assert.Same(AfterRamp.instance.SpecialCar.transform, GameObject.Find("C15").transform.parent);
    }
}
