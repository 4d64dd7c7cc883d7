/*
 * Awake keeps a single Purchaser alive across scene loads. BuyProductID sends the product id at an
 * index of AdsManager.productIds to AppStore.Buy. When the callback reports a payment, Grant uses
 * that same index to write the reward into PlayerPrefs, the progress record or the cash total.
 * Both methods read the same index, so the order of productIds must match the cases in Grant.
 */
using UnityEngine;

/// <summary>
/// Buys the store products listed in AdsManager.productIds. The store answers later; when it says
/// paid, the product's grant is written where the game reads it.
/// </summary>
public class Purchaser : MonoBehaviour
{
    public static Purchaser Instance;

    /// <summary>Coins of the packs bought at indices 2 to 7 (Mini, Maga, Saver, Pro, Ultra, Mega).</summary>
    public int[] coinPacks = { 5000, 12000, 25000, 60000, 150000, 400000 };

    void Awake()
    {
        // A Purchaser arriving with a later scene destroys its own object, so the first one stays.
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void BuyProductID(int index)
    {
        AppStore.Buy(AdsManager.Instance.productIds[index].id, paid =>
        {
            // A callback that does not report a payment writes nothing.
            if (paid)
            {
                Grant(index);
            }
        });
    }

    void Grant(int index)
    {
        switch (index)
        {
            case 0:
                PlayerPrefs.SetInt("NoAds", 1);
                break;
            case 1:
                PlayerPrefs.SetInt("AllVeh", 1);
                break;
            case 2: case 3: case 4: case 5: case 6: case 7:
                // Worked example: index 4 gives coinPacks[2], which adds 25000 cash.
                CostsManager.AddCash(coinPacks[index - 2]);
                break;
            case 8:
                PlayerPrefs.SetInt("Offer", 1);
                break;
            case 9:
                PlayerPrefs.SetInt("BunchSix", 1);
                break;
            case 10:
                PlayerPrefs.SetInt("StuntsZoneEntry", 1);
                if (AfterRamp.instance)
                    AfterRamp.instance.AllowCharacter();
                break;
            case 11: case 12: case 13:
                // 1 BlueJaint, 2 SpiderLady, 3 RockMan: VehicleInst brings the hero in on return.
                AdsManager._PlayerprogressRef.LatestSuperHero = index - 10;
                AdsManager.SaveData();
                break;
            case 15:
                AdsManager._PlayerprogressRef.UnlockAllSuperHeros = 1;
                AdsManager.SaveData();
                break;
            case 16:
                // If the teleport pop-up exists, it does the unlock itself. Otherwise the two
                // preference keys are written directly.
                if (TeleportPopUpHandler.instance)
                {
                    TeleportPopUpHandler.instance.UnlockAllTeleportsss();
                }
                else
                {
                    PlayerPrefs.SetInt(TeleportPopUpHandler.UnlockAllTeleports, 1);
                    PlayerPrefs.SetInt("Telepo", 1);
                }
                break;
            case 17:
                PlayerPrefs.SetInt("UnlockAllCust", 1);
                break;
            case 18:
                CostsManager.UnLockVehicle("JCB");
                break;
            case 19:
                CostsManager.UnLockVehicle("OfficeChair");
                break;
            case 20:
                CostsManager.UnLockVehicle("Train");
                break;
        }
        // Writes PlayerPrefs to disk at once, so the grant does not wait for the app to quit.
        PlayerPrefs.Save();
    }
}
