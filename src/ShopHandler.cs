/*
 * Runs the shop panel. On enable, it pops in the panel elements and fills price labels from
 * PlayerPrefs entries keyed by product id. It also disables buttons for bundles already owned and
 * subscribes to cash changes for the total display. Each purchase button plays the click sound and
 * asks the purchaser for a product by index. Closing the panel restores the language popup,
 * refreshes the menu's cash and unsubscribes.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopHandler : MonoBehaviour
{

    public static ShopHandler instance;
    public GameObject[] anims;
    public Text[] T;
    public GameObject BunchOfSixButton;
    public GameObject AllVehiclesButton;
    public GameObject UnlockAllTeleportsButton;
    public GameObject UnlockAllSuperHerosButton;
    public Text TotalText;
    void OnEnable()
    {
        MenuHandler.instance.LanguagePopUp.SetActive(false);
        float aniTime = 0;
        for (int i = 0; i < anims.Length; i++)
        {
            iTween.ScaleFrom(anims[i], iTween.Hash("scale", Vector3.zero, "time", 0.5, "delay", aniTime, "easeType", iTween.EaseType.easeOutBack));
            aniTime += 0.15f;
        }

        // Each label reads a stored string keyed by the product's id and shows BUY until one is
        // stored. Labels 1, 2, 3 and 4 pair with products 1, 9, 16 and 15, the same indexes passed
        // to BuyProductID below.
        T[1].text = PlayerPrefs.GetString(AdsManager.Instance.productIds[1].id.ToString(), "BUY");
        T[2].text = PlayerPrefs.GetString(AdsManager.Instance.productIds[9].id.ToString(), "BUY");
        T[3].text = PlayerPrefs.GetString(AdsManager.Instance.productIds[16].id.ToString(), "BUY");
        T[4].text = PlayerPrefs.GetString(AdsManager.Instance.productIds[15].id.ToString(), "BUY");

        // Owning all vehicles, or the offer, disables both vehicle buttons. The bunch of six is
        // also disabled once all vehicles are owned.
        if (PlayerPrefs.GetInt("AllVeh") == 1 || PlayerPrefs.GetInt("Offer") == 1)
        {
            AllVehiclesButton.GetComponent<Button>().interactable = false;
        }
        else
        {
            AllVehiclesButton.GetComponent<Button>().interactable = true;
        }
        if (PlayerPrefs.GetInt("BunchSix") == 1 || PlayerPrefs.GetInt("Offer") == 1 || PlayerPrefs.GetInt("AllVeh") == 1)
        {
            BunchOfSixButton.GetComponent<Button>().interactable = false;
        }
        else
        {
            BunchOfSixButton.GetComponent<Button>().interactable = true;
        }
        // The total is drawn once now, then again on every cash-change event until OnDisable
        // removes the handler.
        OnShopCashUpdate();
        CostsManager._CoinHastoUpdate += OnShopCashUpdate;
        // These two checks only disable a button. When the flag is not set, the button keeps its
        // current state.
        if (PlayerPrefs.GetInt("Telepo") == 1)
        {
            UnlockAllTeleportsButton.GetComponent<Button>().interactable = false;
        }
        if (AdsManager._PlayerprogressRef.UnlockAllSuperHeros == 1)
        {
            UnlockAllSuperHerosButton.GetComponent<Button>().interactable = false;
        }
    }
    void Start()
    {
        instance = this;
    }
    void OnDisable()
    {
        MenuHandler.instance.LanguagePopUp.SetActive(true);
        MenuHandler.instance.MenuHandlerCashUpdate();
        CostsManager._CoinHastoUpdate -= OnShopCashUpdate;
    }
    public void OnShopCashUpdate()
    {
        TotalText.text = CostsManager.GetAvaliableCash().ToString();
    }
    public void NoAdsClick()
    {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }
        // Buys product index 0, which has no price label filled in OnEnable.
        Purchaser.Instance.BuyProductID(0);
    }
    public void UnlockAllVehClick()
    {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }
        Purchaser.Instance.BuyProductID(1);
    }
    public void BunchOfSix()
    {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }
        Purchaser.Instance.BuyProductID(9);
    }
    public void UnlockAllTeleports()
    {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }
        Purchaser.Instance.BuyProductID(16);
    }
    public void UnlockAllSuperHerosButtonClick()
    {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }
        Purchaser.Instance.BuyProductID(15);
    }
    public void ShopBack()
    {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }
        gameObject.SetActive(false);
    }
    public void OnMoreGamesClick()
    {
        AdsManager.Instance.ShowMoreGames();
    }
}
