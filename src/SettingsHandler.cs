/*
 * Runs the settings panel. While enabled, it shows the current cash and keeps it up to date by
 * subscribing CashUpdate to the cash-change event, then unsubscribes on disable. It also hides the
 * language popup while open and shows it again on close. The sound buttons store the choice in
 * PlayerPrefs under Audio and set the global listener volume.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsHandler : MonoBehaviour
{

    public static SettingsHandler instance;
    public GameObject[] anims;
    public GameObject VolumeOn;
    public GameObject VolumeOff;
    public GameObject PromoButton;
    public GameObject CreditsBg;
    public Text CashTxt;
    /// <summary>
    /// The handler is added here and removed in OnDisable, so exactly one subscription exists while
    /// the panel is visible and none while it is hidden.
    /// </summary>
    void OnEnable()
    {
        CashUpdate();
        CostsManager._CoinHastoUpdate += CashUpdate;
        MenuHandler.instance.LanguagePopUp.SetActive(false);
        // Same staggered pop-in as the other panels, with 0.15 s between elements.
        float aniTime = 0;
        for (int i = 0; i < anims.Length; i++)
        {
            iTween.ScaleFrom(anims[i], iTween.Hash("scale", Vector3.zero, "time", 0.5, "delay", aniTime, "easeType", iTween.EaseType.easeOutBack));
            aniTime += 0.15f;
        }
        // Only values 0 and 1 are handled. Any other stored value leaves both icons as they were.
        if (PlayerPrefs.GetInt("Audio") == 0)
        {
            VolumeOff.SetActive(true);
            VolumeOn.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Audio") == 1)
        {
            VolumeOff.SetActive(false);
            VolumeOn.SetActive(true);
        }
        PromoCheck();
    }
    public void OnCreditsClick()
    {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }
        CreditsBg.SetActive(true);
    }
    void OnDisable()
    {
        CostsManager._CoinHastoUpdate -= CashUpdate;
        if (MenuHandler.instance)
        {
            MenuHandler.instance.LanguagePopUp.SetActive(true);
        }
    }
    void Start()
    {
        instance = this;
    }
    public void CashUpdate()
    {
        CashTxt.text = CostsManager.GetAvaliableCash().ToString();
    }
    /// <summary>
    /// PromoEnable 0 hides the button's image and 1 shows it. Other values leave it unchanged.
    /// </summary>
    void PromoCheck()
    {
        switch (AdsManager.Instance.PromoEnable)
        {
            case 0:
                PromoButton.GetComponent<Image>().enabled = false;
                break;
            case 1:
                PromoButton.GetComponent<Image>().enabled = true;
                break;
        }
    }
    void Update()
    {

    }
    public void HomeClick()
    {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }
        gameObject.SetActive(false);
    }
    public void MoreGamesClick()
    {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }
        AdsManager.Instance.ShowMoreGames();
    }
    /// <summary>
    /// This mutes: it saves 0 and sets the volume to 0. OnMuteButtonClick does the reverse, saving
    /// 1 and setting full volume.
    /// </summary>
    public void OnVolumeOnClick()
    {
        VolumeOff.SetActive(true);
        VolumeOn.SetActive(false);
        PlayerPrefs.SetInt("Audio", 0);
        Debug.LogError(PlayerPrefs.GetInt("Audio"));
        AudioListener.volume = 0f;
    }
    public void OnMuteButtonClick()
    {
        VolumeOn.SetActive(true);
        VolumeOff.SetActive(false);
        PlayerPrefs.SetInt("Audio", 1);
        Debug.LogError(PlayerPrefs.GetInt("Audio"));
        AudioListener.volume = 1f;
    }
    public void OnPromoCodeClick()
    {
        Application.OpenURL("http://studio.example/privacypolicy.html");
    }
}
