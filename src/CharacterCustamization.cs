/*
 * Shows and saves the player's outfit. Each Check_ method turns on the item at index n in its
 * array, turns the others off, and records n in the shared progress data. MySavedData replays
 * every saved id: through buffered Photon RPCs on a network object, or by direct calls otherwise.
 * During that replay isDefault is set, so the replay neither plays a click nor saves. On network
 * objects only the owner's copy sets the static instance, reports its active state and writes
 * progress. The remaining methods relay mission and dialogue steps to other singletons.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CharacterCustamization : MonoBehaviour {
    private string Scene_Name;
    public Animator Anim;
    /// <summary>
    /// Chest is the bare-chest mesh shown under open or missing shirts. Underwear appears when
    /// pants id 100 is chosen.
    /// </summary>
    public GameObject Banian, Underwear, Chest;
    public SelectedItem selecteditemRef;
    public GameObject[] Shirts;
    public GameObject[] Pants;
    public GameObject[] Shoes;
    public GameObject[] Beards;
    public GameObject[] Glasses;
    public GameObject[] HairStyles;
    public GameObject[] ExtraAccess;

    /// <summary>
    /// OnPacketChange hides JohnCube and shows MaxCube.
    /// </summary>
    public GameObject MaxCube, JohnCube;

    /// <summary>
    /// Filled in Awake only on network objects that carry a PhotonView.
    /// </summary>
    protected internal PhotonView PhotonView;

    /// <summary>
    /// When true, selections go through Photon, and only the owning client saves them.
    /// </summary>
    public bool isNetworkObject = false;
    /// <summary>
    /// True only while MySavedData replays saved ids.
    /// </summary>
    bool isDefault;
    /// <summary>
    /// Offline objects and unowned copies both count as not mine. Callers add
    /// !MenuManager.IsMultiplayer to cover single player.
    /// </summary>
    public bool IsMyPlayer
    {
        get
        {
            if (!PhotonNetwork.connected || !GetComponent<PhotonView>() || !GetComponent<PhotonView>().isMine)
                return false;
            return true;
        }
    }
    public static CharacterCustamization instance { get; private set; }
    void OnEnable()
    {
        // A copy owned by another client stops here; its look comes from that owner's buffered
        // RPCs.
        if(isNetworkObject)
        {
            if (!IsMyPlayer)
                return;

            GamePlayNetwork.Instance.OnCurrentPlayerActiveStateChange(true);
        }
        // VeryFirst is set only by SaveData, so saved looks are replayed once something has been
        // saved.
        if (AdsManager.Instance && AdsManager._PlayerprogressRef.playerCustomized.VeryFirst )
        {
            MySavedData();
        }


        // Shirt ids -1, 6, 16, 20, 22 and 100 keep the chest visible. For example, a saved ShirtId
        // of 3 hides it.
        if (AdsManager._PlayerprogressRef.playerCustomized.ShirtId == -1 || AdsManager._PlayerprogressRef.playerCustomized.ShirtId == 6 || AdsManager._PlayerprogressRef.playerCustomized.ShirtId == 16 || AdsManager._PlayerprogressRef.playerCustomized.ShirtId == 20 || AdsManager._PlayerprogressRef.playerCustomized.ShirtId == 22 || AdsManager._PlayerprogressRef.playerCustomized.ShirtId == 100)
        {
            if (Chest)
            {
                Chest.SetActive(true);
            }
        }
        else
        {
            if (Chest)
            {
                Chest.SetActive(false);
            }
        }
    }

    void OnDisable()
    {
        if(isNetworkObject && IsMyPlayer)
            GamePlayNetwork.Instance.OnCurrentPlayerActiveStateChange(false);
    }

    /// <summary>
    /// The PhotonView is cached before the ownership check, so even unowned copies can send RPCs.
    /// </summary>
    void Awake()
    {
        if(isNetworkObject)
        {
            if (GetComponent<PhotonView>())
                PhotonView = GetComponent<PhotonView>();

            if (!IsMyPlayer)
                return;

            // Only the local owner claims the static instance. Offline, the last object to wake
            // claims it.
            instance = this;
        }
        else
        {
            instance = this;
        }
    }

	void Start ()
    {
        if(isNetworkObject)
        {
            if (!IsMyPlayer)
                return;

            Scene_Name = SceneManager.GetActiveScene().name;
        }
        else
        {
            Scene_Name = SceneManager.GetActiveScene().name;
        }
    }

    [PunRPC]
    public void Check_Shirt(int n)
    {
        // No saved shirt (-1) shows the chest before the new id is checked.
        if (AdsManager._PlayerprogressRef.playerCustomized.ShirtId == -1 )
        {
            if (Chest)
            {
                Chest.SetActive(true);
            }
           
        }

        // These ids leave the chest visible; the loop below hides it under any other shirt.
        if (Chest)
        {
            if (n == -1 || n == 6 || n == 16 || n == 20 || n == 22)
            {
                Chest.SetActive(true);
            }
        }

        // A normal click plays a sound and stores n. A network owner then runs SaveData on its own
        // client through an RPC.
        if (!isDefault)
        {
            if (Audio.instance)
            {
                Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
            }

            if (isNetworkObject)
            {
                if (IsMyPlayer)
                {
                    AdsManager._PlayerprogressRef.playerCustomized.ShirtId = n;
                    PhotonView.RPC("SaveData", PhotonNetwork.player);
                }
            }
            else
            {
                AdsManager._PlayerprogressRef.playerCustomized.ShirtId = n;
                SaveData();
            }
        }

        // Only index n stays on, so an id outside the array, such as -1, hides every shirt.
        for (int a = 0; a < Shirts.Length; a++)
        {
            if (a == n)
            {
                Shirts[a].SetActive(true);
                // Only the local player or single player notifies the customize canvas, so remote
                // copies don't drive this client's UI.
                if (IsMyPlayer || !MenuManager.IsMultiplayer)
                {
                    if (CustomCanvas.instance)
                    {
                        CustomCanvas.instance.WatchVideoClickOnCust("ShirtClick", n);
                    }
                }
            }
            else
            {
                Shirts[a].SetActive(false);
                if (Chest)
                {
                    // Every hidden shirt resets Chest, so with n = 6 the chest ends up visible
                    // whatever happened earlier in the method.
                    Chest.SetActive(n == -1 || n == 6 || n == 16 || n == 20 || n == 22);
                }
            }
        }
    }

    [PunRPC]
    public void Check_Pant(int n)
    {
        // Same store-then-show pattern as Check_Shirt, applied to pants.
        if (!isDefault)
        {
            if (Audio.instance)
            {
                Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
            }

            if (isNetworkObject)
            {
                if (IsMyPlayer)
                {
                    AdsManager._PlayerprogressRef.playerCustomized.PantId = n;
                    PhotonView.RPC("SaveData", PhotonNetwork.player);
                }
            }
            else
            {
                AdsManager._PlayerprogressRef.playerCustomized.PantId = n;
                SaveData();
            }
        }
        for (int a = 0; a < Pants.Length; a++)
        {
            if (a == n)
            {
                Pants[a].SetActive(true);
                if (IsMyPlayer || !MenuManager.IsMultiplayer)
                {
                    if (CustomCanvas.instance)
                    {
                        CustomCanvas.instance.WatchVideoClickOnCust("PantClick", n);
                    }
                }
                // A pant covers the underwear, so the underwear is turned off.
                if (Underwear.activeInHierarchy)
                {
                    Underwear.SetActive(false);
                }
            }
            else
            {
                Pants[a].SetActive(false);
                // Underwear appears only for id 100. Any other id outside the array hides every
                // pant and leaves the underwear as it was.
                if (n == 100)
                {
                    Underwear.SetActive(true);
                }
            }
        }
    }

    [PunRPC]
    public void Check_Shoe(int n)
    {
        // Same pattern for shoes; an id outside the array leaves the character barefoot.
        if (!isDefault)
        {
            if (Audio.instance)
            {
                Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
            }

            if (isNetworkObject)
            {
                if (IsMyPlayer)
                {
                    AdsManager._PlayerprogressRef.playerCustomized.ShoeId = n;
                    PhotonView.RPC("SaveData", PhotonNetwork.player);
                }
            }
            else
            {
                AdsManager._PlayerprogressRef.playerCustomized.ShoeId = n;
                SaveData();
            }
        }
        for (int a = 0; a < Shoes.Length; a++)
        {
            if (a == n)
            {
                Shoes[a].SetActive(true);
                if (IsMyPlayer || !MenuManager.IsMultiplayer)
                {
                    if (CustomCanvas.instance)
                    {
                        CustomCanvas.instance.WatchVideoClickOnCust("ShoeClick", n);
                    }
                }
            }
            else
            {
                Shoes[a].SetActive(false);
            }
        }
    }

    [PunRPC]
    public void Check_Beared(int n)
    {
        // Same pattern for beards, keyed as BeardId.
        if (!isDefault)
        {
            if (Audio.instance)
            {
                Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
            }

            if (isNetworkObject)
            {
                if (IsMyPlayer)
                {
                    AdsManager._PlayerprogressRef.playerCustomized.BeardId = n;
                    PhotonView.RPC("SaveData", PhotonNetwork.player);
                }
            }
            else
            {
                AdsManager._PlayerprogressRef.playerCustomized.BeardId = n;
                SaveData();
            }
        }
        for (int a = 0; a < Beards.Length; a++)
        {
            if (a == n)
            {
                Beards[a].SetActive(true);
                if (IsMyPlayer || !MenuManager.IsMultiplayer)
                {
                    if (CustomCanvas.instance)
                    {
                        CustomCanvas.instance.WatchVideoClickOnCust("BeardClick", n);
                    }
                }
            }
            else
            {
                Beards[a].SetActive(false);
            }
        }
    }

    [PunRPC]
    public void Check_Glasses(int n)
    {
        // Same pattern for glasses, reported to the canvas under "GooglesClick".
        if (!isDefault)
        {
            if (Audio.instance)
            {
                Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
            }

            if (isNetworkObject)
            {
                if (IsMyPlayer)
                {
                    AdsManager._PlayerprogressRef.playerCustomized.GlassId = n;
                    PhotonView.RPC("SaveData", PhotonNetwork.player);
                }
            }
            else
            {
                AdsManager._PlayerprogressRef.playerCustomized.GlassId = n;
                SaveData();
            }
        }
        for (int a = 0; a < Glasses.Length; a++)
        {
            if (a == n)
            {
                Glasses[a].SetActive(true);
                if (IsMyPlayer || !MenuManager.IsMultiplayer)
                {
                    if (CustomCanvas.instance)
                    {
                        CustomCanvas.instance.WatchVideoClickOnCust("GooglesClick", n);
                    }
                }
            }
            else
            {
                Glasses[a].SetActive(false);
            }
        }
    }

    [PunRPC]
    public void Check_HairStyles(int n)
    {
        // Same pattern for hairstyles.
        if (!isDefault)
        {
            if (Audio.instance)
            {
                Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
            }

            if (isNetworkObject)
            {
                if (IsMyPlayer)
                {
                    AdsManager._PlayerprogressRef.playerCustomized.HairStyleId = n;
                    PhotonView.RPC("SaveData", PhotonNetwork.player);
                }
            }
            else
            {
                AdsManager._PlayerprogressRef.playerCustomized.HairStyleId = n;
                SaveData();
            }
        }
        for (int a = 0; a < HairStyles.Length; a++)
        {
            if (a == n)
            {
                HairStyles[a].SetActive(true);
                if (IsMyPlayer || !MenuManager.IsMultiplayer)
                {
                    if (CustomCanvas.instance)
                    {
                        CustomCanvas.instance.WatchVideoClickOnCust("HairStylesClick", n);
                    }
                }
            }
            else
            {
                HairStyles[a].SetActive(false);
            }
        }
    }

    [PunRPC]
    public void Check_ExtraAccess(int n)
    {
		// Same pattern for extra accessories.
		if (!isDefault)
		{
			if (Audio.instance)
			{
                Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
			}

            if (isNetworkObject)
            {
                if (IsMyPlayer)
                {
                    AdsManager._PlayerprogressRef.playerCustomized.ExtraAccessId = n;
                    PhotonView.RPC("SaveData", PhotonNetwork.player);
                }
            }
            else
            {
                AdsManager._PlayerprogressRef.playerCustomized.ExtraAccessId = n;
                SaveData();
            }
		}
        for (int a = 0; a < ExtraAccess.Length; a++)
        {
            if (a == n)
            {
                ExtraAccess[a].SetActive(true);
                if (IsMyPlayer || !MenuManager.IsMultiplayer)
                {
                    if (CustomCanvas.instance)
                    {
                        CustomCanvas.instance.WatchVideoClickOnCust("ExtrasClick", n);
                    }
                }
            }
            else
            {
                ExtraAccess[a].SetActive(false);
            }
        }
    }

    public void OnPacketChange()
    {
        JohnCube.SetActive(false);
        MaxCube.SetActive(true);
    }

    public void CanPlayerInsAfterStand()
    {
        AfterRamp.instance.AllowSavedPoint();
    }

    //For Job Completin=========-->
    public void MaxxDialogue()
    {
        UIHandler.instance.DialogueStripOn(1);
    }
    public void OffTheDialogueStrip()
    {
        UIHandler.instance.DialogueStripOff();
    }
    /// <summary>
    /// Dialogue and audio indexes differ per hero: SpiderLady uses dialogue 1 with clip 2, and
    /// RockMan uses dialogue 2 with clip 0.
    /// </summary>
    public void SpiderLadyDialogue()
    {
        SuperHeroDialogues.instance.StartDialogue(1);
        IntroAudio.instance.SuperHeroDialogue(2);
    }
    public void RockManDialogue()
    {
        SuperHeroDialogues.instance.StartDialogue(2);
        IntroAudio.instance.SuperHeroDialogue(0);
    }
    public void BlueJaintDialogue()
    {
        SuperHeroDialogues.instance.StartDialogue(0);
        // BlueJaint's clip 1 starts 2.8 s after the dialogue, through BlueJaintDelay called by
        // name.
        Invoke("BlueJaintDelay", 2.8f);
    }
    public void BlueJaintDelay()
    {
        IntroAudio.instance.SuperHeroDialogue(1);

    }
    public void offStripInSuperHero()
    {
        SuperHeroDialogues.instance.DisableDialogueStrip();
    }


    /// <summary>
    /// Hides John's map marker, turns off the John and Max conversation object and shows task
    /// complete.
    /// </summary>
    public void AfterAnimPlay()
    {
        //Job completed!
        UIHandler.instance.CallTaskComplete();
        AfterRamp.instance.John.GetComponent<MapMarker>().isActive = false;
        // Invoke runs on AfterRamp, so JohnOff must be a method of that component, and it fires
        // two seconds later.
        AfterRamp.instance.Invoke("JohnOff", 2);
        AfterRamp.instance.JohnNMaxConvo.SetActive(false);
    }

    /// <summary>
    /// Swaps the gun lying in the scene for the one in the character's hand.
    /// </summary>
    public void OffStaticGunNHoldGun()
    {
        AfterRamp.instance.StaticGun.SetActive(false);
        AfterRamp.instance.HoldingGun.SetActive(true);
    }
    public void AfterWarenAnimPlay()
    {
        WarenBeachTrigger.instance.AfterWarenMaxConvo();
    }

    public void MySavedData()
    {
        // Set for the whole replay so each Check_ call skips its click sound and save.
        isDefault = true;

        if(isNetworkObject)
        {
            // AllBuffered RPCs also reach players who join later, so they see this outfit.
            PhotonView.RPC("Check_Shirt", PhotonTargets.AllBuffered, AdsManager._PlayerprogressRef.playerCustomized.ShirtId);
            PhotonView.RPC("Check_Pant", PhotonTargets.AllBuffered, AdsManager._PlayerprogressRef.playerCustomized.PantId);
            PhotonView.RPC("Check_Shoe", PhotonTargets.AllBuffered, AdsManager._PlayerprogressRef.playerCustomized.ShoeId);
            PhotonView.RPC("Check_Beared", PhotonTargets.AllBuffered, AdsManager._PlayerprogressRef.playerCustomized.BeardId);
            PhotonView.RPC("Check_Glasses", PhotonTargets.AllBuffered, AdsManager._PlayerprogressRef.playerCustomized.GlassId);
            PhotonView.RPC("Check_HairStyles", PhotonTargets.AllBuffered, AdsManager._PlayerprogressRef.playerCustomized.HairStyleId);
            PhotonView.RPC("Check_ExtraAccess", PhotonTargets.AllBuffered, AdsManager._PlayerprogressRef.playerCustomized.ExtraAccessId);
        }
        else
        {
            Check_Shirt(AdsManager._PlayerprogressRef.playerCustomized.ShirtId);
            Check_Pant(AdsManager._PlayerprogressRef.playerCustomized.PantId);
            Check_Shoe(AdsManager._PlayerprogressRef.playerCustomized.ShoeId);
            Check_Beared(AdsManager._PlayerprogressRef.playerCustomized.BeardId);
            Check_Glasses(AdsManager._PlayerprogressRef.playerCustomized.GlassId);
            Check_HairStyles(AdsManager._PlayerprogressRef.playerCustomized.HairStyleId);
            Check_ExtraAccess(AdsManager._PlayerprogressRef.playerCustomized.ExtraAccessId);
        }

        isDefault = false;
    }

    [PunRPC]
    public void SaveData()
    {
        // Marking VeryFirst lets OnEnable replay these looks next time.
        AdsManager._PlayerprogressRef.playerCustomized.VeryFirst = true;

        if(MenuManager.IsMultiplayer)
        {
            // In multiplayer, a JSON copy of the whole progress object is also kept under
            // AllItemsA.
            PlayerPrefs.SetString("AllItemsA", JsonUtility.ToJson(AdsManager._PlayerprogressRef));
        }

        AdsManager.SaveData();

        print("Items Data : " + PlayerPrefs.GetString("AllItemsA"));
    }
}
