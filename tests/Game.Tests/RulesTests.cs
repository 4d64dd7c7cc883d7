/*
 * Checks the game's bookkeeping beneath the scenes: the coin wallet and its change event, vehicle
 * unlock flags, saved progress, store purchases that grant only when the store answers paid, and
 * zone expiry times. Tests start from Launch or HelpDone, change state, then restart through
 * PlayerPrefs.Reload or Launch to show what persisted.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules the jobs rest on that the game's added classes own.</summary>
public class RulesTests : GameTest
{
    [Fact]
    public void WalletRaisesItsEventOnEveryChangeAndSurvivesARestart()
    {
        Launch();
        int raised = 0;
        CostsManager._CoinHastoUpdate += () => raised++;
        // Two changes raise the event twice, and the 50 added straight to
        // StaticVariables.iTotalCoins shows up in the wallet, so 700 - 200 + 50 = 550.
        CostsManager.AddCash(700);
        CostsManager.DeductCash(200);
        Assert.Equal(2, raised);
        StaticVariables.iTotalCoins += 50;
        Assert.Equal(550, CostsManager.GetAvaliableCash());
        CostsManager.UnLockVehicle("Sofa");
        Application.Quit();
        PlayerPrefs.Reload();
        Assert.Equal(550, CostsManager.GetAvaliableCash());
        Assert.True(CostsManager.IsVUnLocked("Sofa"));
        Assert.False(CostsManager.IsVUnLocked("Train"));
    }

    [Fact]
    public void ProgressSurvivesASaveAndARestart()
    {
        Launch();
        Progress.MissionsCount = 9;
        Progress.zoneExpiryTimes[1] = "later";
        Progress.playerCustomized.ShirtId = -1;
        AdsManager.SaveData();
        PlayerPrefs.Reload();
        Launch();
        Assert.Equal(9, Progress.MissionsCount);
        Assert.Equal("later", Progress.zoneExpiryTimes[1]);
        Assert.Equal(-1, Progress.playerCustomized.ShirtId);
        Assert.Equal(2, Progress.Tasks.Length);
    }

    [Fact]
    public void AnUnpaidPurchaseGrantsNothing()
    {
        Launch();
        // Ids 0 to 20 inclusive make 21 purchase calls, none of them paid because
        // AnswerPaidForTests is not set here.
        for (int i = 0; i <= 20; i++) Purchaser.Instance.BuyProductID(i);
        Assert.Equal(0, CostsManager.GetAvaliableCash());
        foreach (string key in new[] { "NoAds", "AllVeh", "Offer", "BunchSix", "StuntsZoneEntry", "Telepo" })
            Assert.Equal(0, PlayerPrefs.GetInt(key));
        Assert.Equal(0, Progress.LatestSuperHero);
        Assert.Equal(0, Progress.UnlockAllSuperHeros);
    }

    [Fact]
    public void PaidHeroAndOfferPurchasesGrantTheirFlags()
    {
        Launch();
        AppStore.AnswerPaidForTests = true;
        Purchaser.Instance.BuyProductID(13);
        Purchaser.Instance.BuyProductID(8);
        Assert.Equal(3, Progress.LatestSuperHero);
        Assert.True(CostsManager.IsVUnLocked("Train"));
        // Product 8 is expected to unlock Train and leave its video count at zero.
        Assert.Equal(0, CostsManager.GetVideoCount("Train"));
    }

    [Fact]
    public void AZoneWithoutATimeOrPastItIsOpen()
    {
        HelpDone();
        // The first expiry time is a minute in the past and the second is empty; both zones must
        // read as open, and InitializeZones must clear the expired entry to an empty string.
        PlayerPrefs.SetString("PlayerProgress", "{\"zoneExpiryTimes\":[\"" + System.DateTime.Now.AddMinutes(-1) + "\",\"\"]}");
        DriveIntoCity();
        var locks = LockSystem.ZoneLockHandler.Instance;
        Assert.True(locks.IsZoneUnlocked(LockSystem.ZoneType.FightClub));
        Assert.True(locks.IsZoneUnlocked(LockSystem.ZoneType.Archery));
        locks.InitializeZones();
        Assert.Equal("", Progress.zoneExpiryTimes[0]);
    }
}
