/*
 * Covers the vehicle showroom reached through Enter, which launches the game, presses Play and
 * waits half a second. The tests cover buying with coins, unlocking by videos, paid offers, a
 * share unlock that needs internet, the outfit store, the sales girl's lines and driving the faced
 * vehicle into the city. Most tests face a vehicle first, then assert unlock flags, cash and
 * on-screen text.
 */
using UnityEngine;
using Xunit;

public class VehicleSelectionTests : GameTest
{
    void Enter()
    {
        Launch();
        Do("call MenuHandler.PlayButtonClick", "wait 0.5");
    }

    [Fact]
    public void V1_BuyAVehicleWithCoins()
    {
        // DustBin costs 2000: 2500 coins leave 500, while 1999, one short, unlocks nothing and
        // shows the toast.
        PlayerPrefs.SetInt("AC_TotalCoins", 2500);
        Enter();
        Do("face DustBin", "wait 0.2", "call ThirdPersonController.VehicleBuyButtonClick", "wait 0.2");
        Assert.True(CostsManager.IsVUnLocked("DustBin"));
        Assert.Equal(500, CostsManager.GetAvaliableCash());
        Assert.Contains("on  PlayButton", Screen);
        Assert.Contains("text TotalCost: 500", Screen);
    }

    [Fact]
    public void V1_TooLittleCashUnlocksNothing()
    {
        PlayerPrefs.SetInt("AC_TotalCoins", 1999);
        Enter();
        Do("face DustBin", "wait 0.2", "call ThirdPersonController.VehicleBuyButtonClick");
        Assert.False(CostsManager.IsVUnLocked("DustBin"));
        Assert.Equal(1999, CostsManager.GetAvaliableCash());
        Assert.Contains("Toast: Insufficient Cash", Log);
    }

    [Fact]
    public void V2_EachVideoLowersTheCountUntilPlayShows()
    {
        Enter();
        Do("face BathTub", "wait 0.2");
        // BathTub needs two videos: the count shows 2, then 1 with Play still hidden, then the
        // vehicle unlocks and Play appears.
        Assert.Contains("text WatchVideoCount: 2", Screen);
        Do("call ThirdPersonController.VideoCountDecrementOnClick", "wait 0.1");
        Assert.Contains("text WatchVideoCount: 1", Screen);
        Assert.DoesNotContain("on  PlayButton", Screen);
        Do("call ThirdPersonController.VideoCountDecrementOnClick", "wait 0.1");
        Assert.True(CostsManager.IsVUnLocked("BathTub"));
        Assert.Contains("on  PlayButton", Screen);
    }

    [Fact]
    public void V3_RealMoneyOffersStopAtTheUnpaidStore()
    {
        Enter();
        Assert.Contains("on  Weekend", Screen);
        // Unpaid, neither the weekend offer, JCB's in-app unlock nor unlock-all grants anything.
        // After paying, only the in-app click is repeated, so JCB unlocks and Train stays locked.
        Do("call Weekend.OnNewAmountClick", "face JCB", "wait 0.2", "call ThirdPersonController.OnInAppClick", "call ThirdPersonController.UnlockAllVehiclesClick");
        Assert.Equal(0, PlayerPrefs.GetInt("Offer"));
        Assert.False(CostsManager.IsVUnLocked("JCB"));
        AppStore.AnswerPaidForTests = true;
        Do("call ThirdPersonController.OnInAppClick");
        Assert.True(CostsManager.IsVUnLocked("JCB"));
        Assert.False(CostsManager.IsVUnLocked("Train"));
    }

    [Fact]
    public void V4_WhatsAppShareUnlocksTheToiletOnlyOnline()
    {
        Enter();
        Do("face Toilet", "wait 0.2");
        // Offline, the share unlocks nothing; the same call made with network reachability unlocks
        // the Toilet.
        Application.internetReachability = NetworkReachability.NotReachable;
        Do("call ThirdPersonController.WhatsappShareToUnlockVehicle");
        Assert.False(CostsManager.IsVUnLocked("Toilet"));
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Do("call ThirdPersonController.WhatsappShareToUnlockVehicle");
        Assert.True(CostsManager.IsVUnLocked("Toilet"));
    }

    [Fact]
    public void V5_OutfitStoreSavesTheChosenShirt()
    {
        DriveIntoCity();
        // Shirt index 3 is labelled Shirt 4, hides the Chest object and is saved with VeryFirst
        // set; shirt 6 shows the Chest again.
        Do("enter OutFitEntry Tps", "call CharacterCustamization.Check_Shirt 3");
        Assert.Contains("on  OutFitAsserts 0", Screen);
        Assert.Contains("text SelectedItemText: Shirt 4", Screen);
        Assert.Contains("on  Shirts 3", Screen);
        Assert.False(Get<CharacterCustamization>().Chest.activeSelf);
        AdsManager.LoadData();
        Assert.Equal(3, Progress.playerCustomized.ShirtId);
        Assert.True(Progress.playerCustomized.VeryFirst);
        Do("call CharacterCustamization.Check_Shirt 6");
        Assert.True(Get<CharacterCustamization>().Chest.activeSelf);
    }

    [Fact]
    public void V6_TheSalesGirlTypesTheFacedVehiclesLine()
    {
        Enter();
        // In English, the faced vehicle's line appears in TextObj after the waits. With
        // LanguageIndex 1, TextObj stays empty and a per-language object is shown instead: index 2
        // for BathTub, 1 for DustBin, 10 for OfficeChair and 18 for TrashBoxLarge.
        Do("face DustBin", "wait 3");
        Assert.Contains("text TextObj: Awesome !! Play with", Screen);
        Do("face", "wait 0.1", "face BathTub", "wait 1");
        Assert.StartsWith("Enjoy", Held<SalesPersonsTextureChange>().TextObj.GetComponent<TextMesh>().text);
        PlayerPrefs.SetInt("LanguageIndex", 1);
        Enter();
        Do("face BathTub", "wait 1");
        Assert.Equal("", Held<SalesPersonsTextureChange>().TextObj.GetComponent<TextMesh>().text);
        Assert.True(Held<SalesPersonsTextureChange>().SalesGirlsTextsInAllLanguages[2].activeSelf);
        foreach (var (vehicle, line) in new[] { ("DustBin", 1), ("OfficeChair", 10), ("TrashBoxLarge", 18) })
        {
            Held<SalesPersonsTextureChange>().CanTalk(vehicle);
            Assert.True(Held<SalesPersonsTextureChange>().SalesGirlsTextsInAllLanguages[line].activeSelf, vehicle);
        }
    }

    [Fact]
    public void V7_StartDriveTakesTheFacedVehicleIntoTheCity()
    {
        // Starting the drive resets a saved PlayerSaving of 1 to 0 and loads City _PlayerCust with
        // the faced WheelChair.
        PlayerPrefs.SetString("PlayerProgress", "{\"PlayerSaving\":1}");
        Enter();
        Do("face WheelChair", "wait 0.1", "call ThirdPersonController.StartDriveClick", "wait 0.1");
        Assert.Equal(0, Progress.PlayerSaving);
        Assert.Equal("City _PlayerCust", Runtime.ActiveScene);
        Assert.Equal("WheelChair", ThirdPersonController.currentVehicleName);
        Assert.Contains("on  WheelChair", Screen);
    }
}
