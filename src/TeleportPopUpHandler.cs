/*
 * Runs the teleport picker. Showing it stops the vehicle, removes any waiting teleport and pauses
 * time when AfterRamp.IsPlayerIn is set. It then either shows a tutorial with only the first
 * button live or enables the list and labels each slot. Picking a free or unlocked slot spawns
 * that teleport prefab in front of the player and hides the picker. A locked slot asks for a
 * rewarded video and records the slot in TeleportTempNo. Unlock state is kept in one PlayerPrefs
 * key per slot plus an unlock-all key.
 */
using UnityEngine;
using UnityEngine.UI;

#pragma warning disable 618

public class TeleportPopUpHandler : MonoBehaviour
{
    public GameObject[] AllTeleports;
    public static int TeleportTempNo;
    /// <summary>
    /// One key per slot. The button, prefab, icon and text arrays use the same slot numbers, so
    /// there can be at most nine slots.
    /// </summary>
    public static string[] TeleportPrefs = new string[9] { "T1", "T2", "T3", "T4", "T5", "T6", "T7", "T8", "T9" };
    public static string UnlockAllTeleports = "UnlockAllTeleports";
    public static TeleportPopUpHandler instance;

    public GameObject[] AllTeleportButtons;

    public GameObject HandHelpObj;
    public GameObject closeButton;
    public GameObject ScrollRectOff;

    public GameObject AllTelep;

    public GameObject[] WatchVideoIcons;
    public Text[] WatchVideoTexts;

    /// <summary>
    /// Static, so code elsewhere can destroy the spawned teleport.
    /// </summary>
    public static GameObject TeleportObj;
    void Awake()
    {
        instance = this;
        if (!PlayerPrefs.HasKey("Telepo"))
        {
            PlayerPrefs.SetInt("Telepo", 0);
        }
    }


    void OnEnable()
    {

        if(PlayerPrefs.GetInt("Telepo")==1)
        {
            AllTelep.SetActive(false);
        }


        // Slots 0 and 1 are marked unlocked once, the first time the picker opens.
        if (!PlayerPrefs.HasKey(TeleportPrefs[0]))
        {
            PlayerPrefs.SetInt(TeleportPrefs[0], 1);
            PlayerPrefs.SetInt(TeleportPrefs[1], 1);
        }

        // Zeroes the rigidbody velocity when the current player's root is tagged Player.
        if (AfterRamp.CurrentPlayer.transform.root.tag == "Player")
        {
            AfterRamp.CurrentPlayer.GetComponent<Rigidbody>().velocity = Vector3.zero;
        }

        if (TeleportObj != null)
        {
            Destroy(TeleportObj);
        }

        // A time scale of 0 freezes physics and scaled time while the picker is open.
        if (AfterRamp.IsPlayerIn)
        {
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
        }

        // Tutorial mode runs while the saved Help step is 0.
        if (PlayerPrefs.GetInt("Help") == 0)
        {
            AllTeleportButtons[0].GetComponent<Button>().interactable = true;
            iTween.PunchScale(AllTeleportButtons[0], iTween.Hash("x", 0.4f, "y", .4f, "time", 1f, "looptype", iTween.LoopType.loop));
            HandHelpObj.SetActive(true);

            for (int i = 1; i < AllTeleportButtons.Length; i++)
            {
                AllTeleportButtons[i].GetComponent<Button>().interactable = false;
                WatchVideoIcons[i].SetActive(false);
            }
            // Icons 0 and 1 belong to the free slots and stay hidden.
            WatchVideoIcons[0].SetActive(false);
            WatchVideoIcons[1].SetActive(false);

            AfterRamp.instance.CharJstick.SetActive(true);
            closeButton.SetActive(false);
            ScrollRectOff.GetComponent<ScrollRect>().enabled = false;
        }
        else
        {
            // Button 0 keeps its earlier state. Only buttons from 1 up are enabled here.
            for (int i = 1; i < AllTeleportButtons.Length; i++)
            {
                AllTeleportButtons[i].GetComponent<Button>().interactable = true;
            }
            closeButton.SetActive(true);
            ScrollRectOff.GetComponent<ScrollRect>().enabled = true;
            CheckTeleportsVisibility();
        }
    }
    public void CheckTeleportsVisibility()
    {
        for (int i = 1; i < AllTeleportButtons.Length; i++)
        {
            // The unlock-all key overrides each slot's own key.
            if (PlayerPrefs.GetInt(UnlockAllTeleports) != 1)
            {
                if (PlayerPrefs.GetInt(TeleportPrefs[i]) != 1)
                {
                    WatchVideoIcons[i].SetActive(true);
                    WatchVideoTexts[i].text = "Watch";
                }
                else
                {
                    WatchVideoIcons[i].SetActive(false);
                    WatchVideoTexts[i].text = "Let's Go";
                }
            }
            else
            {
                WatchVideoIcons[i].SetActive(false);
                WatchVideoTexts[i].text = "Let's Go";
            }
        }
        WatchVideoIcons[0].SetActive(false);
        WatchVideoIcons[1].SetActive(false);
    }

    public void UnlockAllTeleportsss()
    {
        // Sets both keys, so the panel behind AllTelep hides on the next showing and every slot
        // reads "Let's Go" now.
        PlayerPrefs.SetInt(UnlockAllTeleports, 1);
        PlayerPrefs.SetInt("Telepo", 1);
        CheckTeleportsVisibility();
    }

    void OnDisable()
    {
        // Restores time only when IsPlayerIn is set, matching the pause in OnEnable.
        if (AfterRamp.IsPlayerIn)
        {
            Time.timeScale = 1;
        }
        if (PlayerPrefs.GetInt("Help") == 0)
        {
            iTween.Stop(AllTeleportButtons[0]);
            HandHelpObj.SetActive(false);
        }
        // The map position goes back to 0 on every hide.
        AfterRamp.instance.SetMapPoS(0);
    }

    void Start()
    {

    }

    public void OnTeleportsClick(int N)
    {
        // A slot is locked when its key is not 1, it is not slot 0 or 1, and unlock-all is not
        // set. For example, slot 3 with T4 at 0 asks for a video.
        if (PlayerPrefs.GetInt(TeleportPrefs[N]) != 1 && N != 0 && N != 1 && PlayerPrefs.GetInt(UnlockAllTeleports) != 1)
        {
            TeleportTempNo = N;
            AdsManager.Instance.ShowRewardedVideo(RewardType.Teleport);
        }
        else
        {

            if (N == 0)
            {
                CrashlyticsHandler.TrackCustomEvent("RampTeleportClick");
            }
            if (N == 1)
            {
                CrashlyticsHandler.TrackCustomEvent("DinoTeleportClick");
            }
            if (N == 2)
            {
                CrashlyticsHandler.TrackCustomEvent("StuntTeleportClick");
            }
            if (N == 3)
            {
                CrashlyticsHandler.TrackCustomEvent("CarTeleportClick");
            }
            if (N == 4)
            {
                CrashlyticsHandler.TrackCustomEvent("HomeTeleportClick");
            }
            if (N == 5)
            {
                CrashlyticsHandler.TrackCustomEvent("SuperheroTeleportClick");
            }
            if (N == 6)
            {
                CrashlyticsHandler.TrackCustomEvent("FightClubTeleportClick");
            }
            if (N == 7)
            {
                CrashlyticsHandler.TrackCustomEvent("CarRampTeleportClick");
            }
            if (N == 8)
            {
                CrashlyticsHandler.TrackCustomEvent("ArcheryZoneTeleportClick");
            }
            // Spawns only the prefab at index N. Its world position is set 6 units along the
            // player's forward direction, and unparenting leaves it there.
            for (int i = 0; i < AllTeleports.Length; i++)
            {
                if (i == N)
                {
                    TeleportObj = Instantiate(AllTeleports[i]);
                    TeleportObj.transform.parent = AfterRamp.CurrentPlayer.transform.root;
                    TeleportObj.transform.position = AfterRamp.CurrentPlayer.transform.position + AfterRamp.CurrentPlayer.transform.forward * 6;
                    TeleportObj.transform.rotation = Quaternion.identity;
                    TeleportObj.transform.SetParent(null);
                    gameObject.SetActive(false);
                }
                // Runs on every pass and sets the slot key back to 0, so slots 2 and up need
                // another video next time unless all are unlocked.
                PlayerPrefs.SetInt(TeleportPrefs[N], 0);

            }
        }
    }

    public void OnCloseButtonClick()
    {
        if (TeleportObj != null)
        {
            Destroy(TeleportObj);
        }

        AfterRamp.instance.SetMapPoS(0);
        gameObject.SetActive(false);


    }

    public void TeleportOff()
    {

        Destroy(TeleportObj);
    }

    public void UnlockAllTeleportsClick()
    {
        CrashlyticsHandler.TrackCustomEvent("UnlockAllTeleportsClick");
        // Buys product index 16 through the purchaser.
        Purchaser.Instance.BuyProductID(16);
    }
}
