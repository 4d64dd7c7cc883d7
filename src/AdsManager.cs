/*
 * Keeps one AdsManager alive across scene loads and holds the player's progress in the static
 * _PlayerprogressRef, which LoadData fills from the JSON under PlayerPrefs "PlayerProgress" and
 * SaveData writes back. Only the first instance survives and loads; any later one destroys itself
 * in Awake. Screens report where the player is through SetStatus, which asks AdNetwork for an
 * interstitial on every page but InGame unless "NoAds" is 1. ShowRewardedVideo pays through
 * OnRewardedVideoWatched only when the callback reports the video watched, and a result screen's
 * reward goes to whichever screen is active at that moment.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The saved progress of one player. SaveData stores it as JSON in PlayerPrefs "PlayerProgress".
/// </summary>
[Serializable]
public class PlayerProgress
{
    public int MissionsCount;
    public int PlayerSaving;
    public int SellCar;
    public int HelpCount;
    public int CurrentObjective;
    public ObjectiveNumbers CurrentObjectiveProgress = new ObjectiveNumbers();
    public int AchievementCount;
    public int BadgeCount;
    public int TrophyCount;
    public int BlueJaint, SpiderLady, RockMan;
    public int UnlockAllSuperHeros;
    /// <summary>The hero bought last: 1 BlueJaint, 2 SpiderLady, 3 RockMan.</summary>
    public int LatestSuperHero;
    public int ArcheyUnlock;
    public bool CanEnterDinoWorld;
    public int[] Tasks = new int[2];
    public string PlayerName = "";
    public int Car2Id, Car3Id;
    /// <summary>Index 0 the fight club, 1 the archery zone.</summary>
    public string[] zoneExpiryTimes = { "", "" };
    public bool[] isZoneUnlockedAlready = new bool[2];
    public PlayerCustomization playerCustomized = new PlayerCustomization();
}

/// <summary>The outfit the player wears; ShirtId -1 means no shirt.</summary>
[Serializable]
public class PlayerCustomization
{
    public bool VeryFirst;
    public int ShirtId, PantId, ShoeId, BeardId, GlassId, HairStyleId, ExtraAccessId;
}

/// <summary>A store product; its localized price is kept in PlayerPrefs under the id.</summary>
[Serializable]
public class ProductId
{
    public string id;
}

/// <summary>
/// Kept across scenes: loads and saves the player's progress, shows the ads, and runs the reward of
/// a rewarded video on the screen that asked for it.
/// </summary>
public class AdsManager : MonoBehaviour
{
    public static AdsManager Instance;
    /// <summary>
    /// Static, so other code can read and change it before any AdsManager wakes; it holds defaults
    /// until LoadData replaces it.
    /// </summary>
    public static PlayerProgress _PlayerprogressRef = new PlayerProgress();

    [Header("Ads")]
    public float levelCompleteAdDelay = 1f;
    public float levelFailAdDelay = 1f;
    public float nextButtonDelay = 1f;
    /// <summary>Coins paid for the free-cash video.</summary>
    public int videoCoins = 500;
    public string moreGamesUrl = "https://example.com/more-games";
    public string rateUrl = "https://example.com/rate";

    [Header("Rate and share")]
    public List<int> rateLevels = new List<int> { 3, 8, 15 };
    public List<int> shareLevels = new List<int> { 5, 10, 20 };
    public int rateBonus = 500;
    public int shareBonus = 500;
    public string rateMessage = "Enjoying the game? Rate it and get 500 coins!";
    public string shareMessage = "Share the game with your friends and get 500 coins!";

    [Header("Remote config")]
    public int PromoEnable = 1;
    public bool isDiscountOn = true;
    public string discountDescription = "Weekend offer: every vehicle at half price";
    public string shareWhatsappUrl = "https://example.com/game";

    public ProductId[] productIds =
    {
        new ProductId { id = "no_ads" },
        new ProductId { id = "unlock_all_vehicles" },
        new ProductId { id = "coins_mini" },
        new ProductId { id = "coins_maga" },
        new ProductId { id = "coins_saver" },
        new ProductId { id = "coins_pro" },
        new ProductId { id = "coins_ultra" },
        new ProductId { id = "coins_mega" },
        new ProductId { id = "weekend_all_vehicles" },
        new ProductId { id = "bunch_of_six" },
        new ProductId { id = "stunt_zone" },
        new ProductId { id = "super_hero_blue_jaint" },
        new ProductId { id = "super_hero_spider_lady" },
        new ProductId { id = "super_hero_rock_man" },
        new ProductId { id = "special_offer" },
        new ProductId { id = "unlock_all_super_heros" },
        new ProductId { id = "unlock_all_teleports" },
        new ProductId { id = "special_pack" },
        new ProductId { id = "vehicle_jcb" },
        new ProductId { id = "vehicle_office_chair" },
        new ProductId { id = "vehicle_train" },
    };

    public DateTime CurrentDateTime
    {
        get { return DateTime.Now; }
    }

    public bool IsRated
    {
        get { return PlayerPrefs.GetInt("IsRated") == 1; }
    }

    void Awake()
    {
        // A second AdsManager destroys its own GameObject and returns before it can replace
        // Instance or reload the progress, so the data the first one holds stays in place.
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
        LoadData();
    }

    public static void LoadData()
    {
        // A fresh object comes first so that fields missing from the saved JSON keep their
        // defaults, since FromJsonOverwrite only writes the fields it finds; with no saved key the
        // defaults are the progress.
        _PlayerprogressRef = new PlayerProgress();
        if (PlayerPrefs.HasKey("PlayerProgress"))
        {
            JsonUtility.FromJsonOverwrite(PlayerPrefs.GetString("PlayerProgress"), _PlayerprogressRef);
        }
    }

    public static void SaveData()
    {
        // The whole progress object is written each time; PlayerPrefs.Save flushes it to disk now
        // rather than at quit.
        PlayerPrefs.SetString("PlayerProgress", JsonUtility.ToJson(_PlayerprogressRef));
        PlayerPrefs.Save();
    }

    public void SetStatus(ReachedPage page, int level)
    {
        Debug.Log("Ads status " + page + " " + level);
        // InGame is the one page that never shows an interstitial, and a "NoAds" value of 1 stops
        // them on every page.
        if (page != ReachedPage.InGame && PlayerPrefs.GetInt("NoAds") != 1)
        {
            AdNetwork.ShowInterstitial(page.ToString());
        }
    }

    public void SetStatusWithDelay(ReachedPage page, float delay, int level)
    {
        // The delay uses WaitForSeconds, so it runs on scaled time and does not finish while
        // Time.timeScale is 0.
        StartCoroutine(StatusAfter(page, delay, level));
    }

    IEnumerator StatusAfter(ReachedPage page, float delay, int level)
    {
        yield return new WaitForSeconds(delay);
        SetStatus(page, level);
    }

    public void ShowMoreGames()
    {
        Application.OpenURL(moreGamesUrl);
    }

    public void RateGame()
    {
        Application.OpenURL(rateUrl);
        // The flag IsRated reads is set as soon as the link opens, whatever the player does there.
        PlayerPrefs.SetInt("IsRated", 1);
    }

    public void ShowToast(string message)
    {
        BigCodeLibHandler.Instance.ShowToast(message);
    }

    public void ShowRewardedVideo(RewardType reward)
    {
        AdNetwork.ShowRewardedVideo(watched =>
        {
            // A skipped or failed video pays nothing and changes no screen.
            if (watched)
            {
                OnRewardedVideoWatched(reward);
            }
        });
    }

    /// <summary>Pays a rewarded video on the screen that asked for it.</summary>
    void OnRewardedVideoWatched(RewardType reward)
    {
        switch (reward)
        {
            case RewardType.RewardCar:
                AfterRamp.instance.OnSpecialCarvideoSuccess();
                break;
            case RewardType.RepairCar:
                RepairHandler.instance.RepairByUsingPop();
                break;
            case RewardType.Teleport:
                // The teleport chosen in the popup is stored as unlocked under its prefs key
                // before OnTeleportsClick is called with the same number.
                PlayerPrefs.SetInt(TeleportPopUpHandler.TeleportPrefs[TeleportPopUpHandler.TeleportTempNo], 1);
                TeleportPopUpHandler.instance.OnTeleportsClick(TeleportPopUpHandler.TeleportTempNo);
                break;
            case RewardType.Unlock:
                // Counts one video toward the vehicle named by ThirdPersonController.MYSTRING; for
                // example BathTub needs 2, so the first call stores 1 and the second stores 0 and
                // unlocks it.
                CostsManager.VideoWatched(ThirdPersonController.MYSTRING);
                break;
            case RewardType.DoubleReward:
                // Only the first active screen in this order is paid double: level complete, then
                // task complete, then the fail screen; with none active nothing is paid.
                if (IsShown(LevelCompleteHandler.instance))
                {
                    LevelCompleteHandler.instance.DoubleRewardCal();
                    LevelCompleteHandler.instance.DoubleRewardInterOff();
                    LevelCompleteHandler.instance.UpdateLCTotalCash();
                }
                else if (IsShown(TaskCompletePopHandler.instance))
                {
                    TaskCompletePopHandler.instance.DoubleRewardCal();
                    TaskCompletePopHandler.instance.DoubleRewardInterOff();
                    TaskCompletePopHandler.instance.UpdateLCTotalCash();
                }
                else if (IsShown(tryAgainHandler.instance))
                {
                    // The fail screen's 100 is paid again.
                    CostsManager.AddCash(100);
                    tryAgainHandler.instance.DoubleRewardInterOff();
                    tryAgainHandler.instance.UpdateLFCash();
                }
                break;
            case RewardType.Coins:
                // The coins are added once, then every screen that is active refreshes its cash
                // display, so more than one may update.
                CostsManager.AddCash(videoCoins);
                if (IsShown(LevelCompleteHandler.instance))
                    LevelCompleteHandler.instance.UpdateLCTotalCash();
                if (IsShown(TaskCompletePopHandler.instance))
                    TaskCompletePopHandler.instance.UpdateLCTotalCash();
                if (IsShown(tryAgainHandler.instance))
                    tryAgainHandler.instance.UpdateLFCash();
                if (IsShown(StoreHandler.instance))
                    StoreHandler.instance.OnStoreCashUpdate();
                break;
            case RewardType.ArcheryDoubleReward:
                ArcheryUIHandler.Instance.On2XClick();
                break;
            case RewardType.Get500:
                // A fixed 500, separate from videoCoins.
                CostsManager.AddCash(500);
                break;
        }
    }

    static bool IsShown(MonoBehaviour screen)
    {
        // Unity's bool conversion makes a destroyed or unassigned screen false, so a static
        // instance left over from an unloaded scene is skipped; activeInHierarchy also requires
        // every parent to be active.
        return screen && screen.gameObject.activeInHierarchy;
    }
}
