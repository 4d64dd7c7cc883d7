/*
 * Drives the cash store screen. Showing it hides the language pop-up, refreshes the cash total,
 * pops the tiles in and labels six packs from saved price strings. Each pack button plays the
 * click sound and buys one product index. Hiding it shows the language pop-up again, unless a
 * settings or shop screen exists.
 */
using UnityEngine;
using UnityEngine.UI;

#pragma warning disable 618

public class StoreHandler : MonoBehaviour
{

    public GameObject[] anims;

    public Text Mini, Maga, Saver, Pro, Ultra, Mega;

    public Text TotalText;

    /// <summary>
    /// Set in Start, so it stays unset until the store has been enabled once.
    /// </summary>
    public static StoreHandler instance;

    void Start()
    {
        instance = this;
    }

    public void OnStoreCashUpdate()
    {
        TotalText.text = CostsManager.GetAvaliableCash().ToString();
    }

    void OnEnable()
    {

        // Outside the menu scene the language pop-up is left alone and the cash total is not
        // refreshed here.
        if (MenuHandler.instance)
        {
            
            MenuHandler.instance.LanguagePopUp.SetActive(false);

            OnStoreCashUpdate();
        }
        
        // Pieces are 0.15 s apart, so the fourth one starts at 0.45 s.
        float delay = 0;
        for (int i = 0; i < anims.Length; i++)
        {
            iTween.ScaleFrom(anims[i], iTween.Hash("scale", Vector3.zero, "time", .5, "delay", delay, "easeType", iTween.EaseType.easeOutBack));
            delay = delay + .15f;
        }
        // Labels read product indices 2 to 7, the same indices the click handlers below buy.
        // Changing one side means changing the other.
        Mini.text = PlayerPrefs.GetString(AdsManager.Instance.productIds[2].id.ToString(), "BUY");
        Maga.text = PlayerPrefs.GetString(AdsManager.Instance.productIds[3].id.ToString(), "BUY");
        Saver.text = PlayerPrefs.GetString(AdsManager.Instance.productIds[4].id.ToString(), "BUY");
        Pro.text = PlayerPrefs.GetString(AdsManager.Instance.productIds[5].id.ToString(), "BUY");
        Ultra.text = PlayerPrefs.GetString(AdsManager.Instance.productIds[6].id.ToString(), "BUY");
        Mega.text = PlayerPrefs.GetString(AdsManager.Instance.productIds[7].id.ToString(), "BUY");
    }

    void OnDisable()
    {

        // Shown first and hidden again below, so the later call wins when a settings or shop
        // screen exists.
        if (MenuHandler.instance)
        {
            MenuHandler.instance.LanguagePopUp.SetActive(true);

        }

        // ...unless a settings or shop screen is open.
        if (MenuHandler.instance && (SettingsHandler.instance || ShopHandler.instance))
        {
            MenuHandler.instance.LanguagePopUp.SetActive(false);
        }
        
    }

    public void OnMiniClick()
    {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }

        // Index 2 is the same product whose price labels Mini.
        Purchaser.Instance.BuyProductID(2);

    }
    public void OnMagaClick()
    {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }

        Purchaser.Instance.BuyProductID(3);
    }
    public void OnSaverClick()
    {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }

        Purchaser.Instance.BuyProductID(4);
    }
    public void OnProclick()
    {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }

        Purchaser.Instance.BuyProductID(5);
    }
    public void OnUltra()
    {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }

        Purchaser.Instance.BuyProductID(6);
    }
    public void OnMegaClick()
    {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }

        Purchaser.Instance.BuyProductID(7);
    }

    /// <summary>
    /// Deactivating the object runs OnDisable, which restores the language pop-up.
    /// </summary>
    public void StoreBack()
    {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }

        this.gameObject.SetActive(false);
    }

    public void OnMoreGamesClick()
    {
        AdsManager.Instance.ShowMoreGames();
    }

    public void OnFreeCashClick()
    {
        AdsManager.Instance.ShowRewardedVideo(RewardType.Coins);
    }
}
