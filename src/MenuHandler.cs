/*
 * Main menu controller. Start shows a random background, swaps globe sprites every 0.08 s, and
 * chooses between the daily bonus and the player details panel. It also sets the volume from the
 * "Audio" preference and shows sign-in buttons that match the Play Games and Facebook login
 * states. OnEnable subscribes to both login events and OnDisable removes them, so the buttons
 * follow later changes. Button handlers play the click sound when Audio.instance exists. Then they
 * open a panel, call a service, or load the VehicleSelection scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class MenuHandler : MonoBehaviour
{
    public GameObject SettingsBg;
    public GameObject StoreBg;
    public GameObject ShopBg;
    public GameObject Loading;
    public GameObject RateObj;
    public GameObject RateButton;
    public GameObject LanguagePopUp;
    public GameObject ProfilePopUp;
    public GameObject LanguagePop;

    public GameObject SignInObj, SignOutObj;
    public GameObject FBLoginObj, FBLoginOutObj;

    public Text TotalCash, SignIn, LoginTxt, BigBoss;
    public static MenuHandler instance = null;

    public GameObject DailyBonusObj;   
    public Sprite[] AllGlobeImgs;
    public Image TargetImage;
    public GameObject[] AllBGS;

    /// <summary>
    /// Stores "Help" as 0 on first run. LevelCompleteHandler reads it to gate its pop-ups.
    /// </summary>
    void Awake()
    {
        if(!PlayerPrefs.HasKey("Help"))
        {
            PlayerPrefs.SetInt("Help", 0);
        }
    }

    public void LocalizationBarOn()
    {
        LanguagePopUp.SetActive(true);
    }

    public void LocalizationBarOff()
    {
        LanguagePopUp.SetActive(false);
    }

    public void LanguagePopUpOn()
    {
        LanguagePop.SetActive(true);
    }

    /// <summary>
    /// Turns on one background at random. The other backgrounds are left as they are.
    /// </summary>
    public void BGChange()
    {
        int R = Random.Range(0, AllBGS.Length);
        AllBGS[R].SetActive(true);
    }

    public void OnProfileClick()
    {
        ProfilePopUp.SetActive(true);
    }
    void Start()
    {
        BGChange();
        AfterRamp.IsPlayerIn = false;

        InvokeRepeating("GlobeImageChange", 0.08f, 0.08f);

        Audio.instance.CarSoundClipsAS.clip = null;

        // An unclaimed bonus after the first bonus is shown at 0.8 s. Failing that, a GetTimer
        // value of 24 or more also shows it. Failing both, a first-bonus player with no name gets
        // the details panel. Start never opens the bonus and the details panel together.
        if(PlayerPrefs.GetInt("DailyBonusClaim") == 0 && PlayerPrefs.GetInt("FirstBonus") == 1)
        {
            Invoke("ShowDelay", 0.8f);
        }
        else
        {
            double T = DailyBonusPopUp.GetTimer();
            if (T >= 24)
            {
                Invoke("ShowDelay", 0.8f);
            }
            else if(PlayerPrefs.GetInt("FirstBonus") == 1 && string.IsNullOrEmpty(AdsManager._PlayerprogressRef.PlayerName))
            {
                PlayerDetailsPanel.Instance.Open();
            }
        }


        // Shown on every menu start. MenuRate and PlayButtonClick hide it again.
        LanguagePopUp.SetActive(true);

        if (!AdsManager.Instance.IsRated)
        {
            RateButton.GetComponent<Button>().interactable = true;
        }
        else
        {
            RateButton.GetComponent<Button>().interactable = false;
        }

        
        // Keeps the screen on.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        // 0 mutes and 1 plays at full volume. Any other stored value leaves the volume as it is.
        if(PlayerPrefs.GetInt("Audio") == 0)
        {
            AudioListener.volume = 0;
        }

        if (PlayerPrefs.GetInt("Audio") == 1)
        {
            AudioListener.volume = 1;
        }

        instance = this;

        TotalCash.text = CostsManager.GetAvaliableCash().ToString();

        AdsManager.Instance.SetStatus(ReachedPage.Menu, 0);

        // Sets the first button states. CheckSignIn and CheckFbLogin apply the same mapping when
        // the events fire later.
        bool signed = PlayGameServicesHandler.Instance.IsSignedIn;
        bool FBLogined = FacebookHandler.Instance.IsLoggedIn;
        if (signed)
        {
            SignOutObj.SetActive(true);
            SignInObj.SetActive(false);
        }
        else
        {
            SignOutObj.SetActive(false);
            SignInObj.SetActive(true);
        }
        if (FBLogined)
        {
            FBLoginObj.SetActive(false);
            FBLoginOutObj.SetActive(true);
        }
        else
        {
            FBLoginObj.SetActive(true);
            FBLoginOutObj.SetActive(false);
        }


    }

    public void ShowDelay()
    {
        DailyBonusObj.SetActive(true);
    }

    public void MenuHandlerCashUpdate()
    {
        TotalCash.text = CostsManager.GetAvaliableCash().ToString();
    }

    void OnEnable()
    {
        BigBoss.text = AdsManager._PlayerprogressRef.PlayerName;
        PlayGameServicesHandler.PlayGamesSignInEvent += CheckSignIn;
        FacebookHandler.LogInEvent += CheckFbLogin;
    }

    void OnDisable()
    {
        PlayGameServicesHandler.PlayGamesSignInEvent -= CheckSignIn;
        FacebookHandler.LogInEvent -= CheckFbLogin;
    }

    public void OnGplusButtonClick()
    {
        PlayGameServicesHandler.Instance.PlayGamesButtonClick();
    }

    public void OnFbButtonClick()
    {
        FacebookHandler.Instance.LoginClick();
    }

    public void AcheivementsClick()
    {
        if (Audio.instance)
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);

        PlayGameServicesHandler.Instance.ShowAcheivements();

        Debug.LogError("Achievements");
    }

    public void LeaderBoardClick()
    {
        if (Audio.instance)
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);

        PlayGameServicesHandler.Instance.ShowLeaderBoard();

        Debug.LogError("LeaderBoard");
    }

    public void MenuRate()
    {
        LanguagePopUp.SetActive(false);
        if (Audio.instance)
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        RateObj.SetActive(true);
    }


    public void OnMoreGamesClick()
    {
        AdsManager.Instance.ShowMoreGames();
    }

    public void SettingsClick()
    {
        if (Audio.instance)
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);

        SettingsBg.SetActive(true);
    }

    public void StoreClick()
    {
        if (Audio.instance)
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);

        StoreBg.SetActive(true);
    }

    public void ShopClick()
    {
        if (Audio.instance)
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);

        ShopBg.SetActive(true);
    }

    public void PlayButtonClick()
    {
        CrashlyticsHandler.TrackCustomEvent("MenuPlayClick");
        LanguagePopUp.SetActive(false);
        if (Audio.instance)
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        // SceneManager.LoadScene takes effect on the next frame, so the loading panel and the mute
        // below still run.
        SceneManager.LoadScene("VehicleSelection");
        Loading.SetActive(true);

        Audio.instance.MenuGamePlay.mute = true;
    }

    public void OnNoAdsClick()
    {
        Purchaser.Instance.BuyProductID(0);
    }


    /// <summary>
    /// Index of the shown globe sprite. The first call moves it to 1, so with 4 sprites the order
    /// is 1, 2, 3, 0, 1…
    /// </summary>
    int N = 0;
    public void GlobeImageChange()
    {
        if (N < AllGlobeImgs.Length - 1)
        {
            N++;
        }
        else
        {
            N = 0;
        }

        if (N >= 0)
        {
            TargetImage.sprite = AllGlobeImgs[N];
        }
    
    }


    private void CheckSignIn(bool sign)
    {
        if (sign)
        {
            SignOutObj.SetActive(true);
            SignInObj.SetActive(false);
        }
        else
        {
            SignOutObj.SetActive(false);
            SignInObj.SetActive(true);
        }
    }

    private void CheckFbLogin(bool Login)
    {
        if (Login)
        {
            FBLoginObj.SetActive(false);
            FBLoginOutObj.SetActive(true);
        }
        else
        {
            FBLoginObj.SetActive(true);
            FBLoginOutObj.SetActive(false);
        }
    }
}
