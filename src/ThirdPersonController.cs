/*
 * Runs a vehicle-selection scene where the player walks up to vehicles and a forward ray from the
 * chest decides what the UI shows. Each frame Update casts the ray and hands the hit object's name
 * to FindHitGameObj, which spins the vehicle and picks a panel: play, buy with cash, unlock by
 * rewarded video, or an in-app purchase. Button handlers such as StartDriveClick,
 * VehicleBuyButtonClick, OnInAppClick and VideoCountDecrementOnClick all read the shared hit
 * field, so they act on whatever the ray touched in the latest frame. PlayerPrefs flags set up in
 * Awake and read in Start decide which offer buttons and help popups appear, and CashUpdate
 * listens to CostsManager while the component is enabled.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ThirdPersonController : MonoBehaviour
{

    /// <summary>
    /// Origin of the forward selection ray cast in Update; its position, not the player root's,
    /// decides what is in reach.
    /// </summary>
    public GameObject Chest;
    /// <summary>
    /// Overwritten by every Raycast call in Update; all click handlers read hit.collider from it,
    /// so they depend on the ray having struck something in the latest frame.
    /// </summary>
    RaycastHit hit;
    /// <summary>
    /// Panels chosen by index in FindHitGameObj: 0 for cash purchase, 1 for the Toilet, 2 for
    /// video-or-cash unlock and 3 for in-app purchases. OffAll expects every entry to have at least
    /// one child.
    /// </summary>
    public GameObject[] UnlockDescriptions;
    public GameObject[] WatchVideoButton;

    /// <summary>
    /// Static, so it keeps counting across scene loads for the whole session; WeekendCheck shows
    /// the offer whenever it is a multiple of 3.
    /// </summary>
    public static int WeekendCount = 3;

    public string[] Worlds = { "Beach", "City", "Desert", "Flush", "Blender", "Jungle", "Pick a Wheel To Jump Into the ramp" };

    /// <summary>
    /// Localization key passed to LanguageHandler for the help popup text.
    /// </summary>
    string Tut = "PickaWheelChairToJumpIntotheramp";
    /// <summary>
    /// Typed out one character at a time by PlayerSpeak.
    /// </summary>
    string PlayerWords = " Wow I would like to try!";

    /// <summary>
    /// Degrees added to a vehicle's Y rotation on every frame it is under the ray, so the turn rate
    /// depends on frame rate: 2 at 60 fps gives 120 degrees per second.
    /// </summary>
    public float BaseRotateSpeed;
    public GameObject SalesPersons;
    public GameObject TextObj;
    public GameObject PlaneObj;
    public GameObject PlayButton;
    public GameObject Loading;
    public GameObject StoreBg;
    public GameObject OurCamera;
    
    public GameObject WeekendOfferBG;
    public GameObject BunchOfWheelsBg;

    public GameObject BunchOfSixWheelsButton;

    public GameObject SocialMediaButtons;
    public GameObject HelpObj;

    public GameObject UnlockAllWheelsButton;
    public GameObject UnlockBunchOfSix;

    public GameObject InstantiateParticle ;


    /// <summary>
    /// Gate for SalesGirlInst: set to false once the speech and particle are spawned, set back to
    /// true each frame the ray misses, so they happen once per approach.
    /// </summary>
    public bool CanInstantiate;

    /// <summary>
    /// Name of the object most recently passed to FindHitGameObj; public static so other code can
    /// read it.
    /// </summary>
    public static string SString;

    /// <summary>
    /// Assigned in Start, not Awake, so code that reads it from another component's Awake won't see
    /// this object yet.
    /// </summary>
    public static ThirdPersonController instance;

    public Text WatchVideoCount;
	public Text VehicleAmount;
	public Text TotalCost;

    public Text HelpText;

    public GameObject[] HelpStartPoints;
   
    public static string currentVehicleName;
	public static int LevelNum ;

	/// <summary>
	/// Scratch vector for flattening Temp's rotation in FindHitGameObj.
	/// </summary>
	Vector3 V;

	/// <summary>
	/// Name of the vehicle the latest rewarded-video request was made for; public static so it can
	/// be read after VideoCountDecrementOnClick returns.
	/// </summary>
	public static string MYSTRING;

	/// <summary>
	/// Creates the offer flags with 0 when missing, so the checks in Start and WeekendCheck compare
	/// against a defined value on a first launch.
	/// </summary>
	void Awake()
	{
		if (!(PlayerPrefs.HasKey ("Offer"))) 
		{
			PlayerPrefs.SetInt ("Offer", 0);

		}

		if (!(PlayerPrefs.HasKey ("BunchSix"))) {
			PlayerPrefs.SetInt ("BunchSix", 0);
		}

		if (!(PlayerPrefs.HasKey ("AllVeh"))) {
			PlayerPrefs.SetInt ("AllVeh", 0);
		}
	}


	/// <summary>
	/// Plays the click sound if the Audio singleton exists, then shows the social media buttons.
	/// </summary>
	public void ClickOnGiftBox()
	{
		if (Audio.instance)
		{
			Audio.instance.OnButtonClick (Audio.instance.ButtonClip);
		}
		SocialMediaButtons.SetActive (true);
    }

    /// <summary>
    /// Shows the help popup with the localized tutorial text; Start schedules it 1.5 seconds in
    /// when the Help counter is still zero.
    /// </summary>
    public void VehicleSelectionHelp ()
    {
        HelpObj.SetActive (true);
        HelpText.text = LanguageHandler.GetCurrentLanguageText(Tut);
    }

    public void OnHelpOk ()
    {
        HelpObj.SetActive(false);
    }


    // Use this for initialization
    void Start()
    {
        WeekendCheck();
		if (Audio.instance)
		{
			Audio.instance.BGMusic (Audio.instance.GamePlay);
			Audio.instance.MenuGamePlay.mute = false;
			Audio.instance.MenuGamePlay.volume = 1f;
			Audio.instance.HeavyBreathAudioSo.clip = null;
			Audio.instance.CarSoundClipsAS.clip = null;
			Audio.instance.PhoneRingAS.clip = null;
		}
        
        // Trace: with Help 0 and OnlyDinoCoins 3, the player is moved and Help becomes 1, so the
        // help popup check further down is skipped; with OnlyDinoCoins 0 the player stays put,
        // Help stays 0 and the popup is scheduled.
        if (PlayerPrefs.GetInt("Help") == 0 && PlayerPrefs.GetInt("OnlyDinoCoins") != 0)
        {
            // Places the player in front of a randomly chosen entry of HelpStartPoints on the first
            // visit, when the help counter is still zero and OnlyDinoCoins is nonzero.
            GameObject Help = HelpStartPoints[Random.Range(0, HelpStartPoints.Length)];
            this.gameObject.transform.position = Help.transform.position;
            PlayerPrefs.SetInt("Help", PlayerPrefs.GetInt("Help") + 1);
        }
		// Shows the current cash right away instead of waiting for the first CashUpdate.
		TotalCost.text =CostsManager.GetAvaliableCash().ToString();

        instance = this;

        // Reads Help again after the block above may have raised it, so the order of these two
        // checks matters.
        if (PlayerPrefs.GetInt("Help") == 0)
            Invoke("VehicleSelectionHelp",1.5f);
        
        // Hides the purchase buttons for bundles already bought; Offer set to 1 hides both bundle
        // buttons at once.
        if (PlayerPrefs.GetInt ("BunchSix") == 1) 
		{
			UnlockBunchOfSix.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("AllVeh") == 1) {
			UnlockAllWheelsButton.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("Offer") == 1) 
		{
			UnlockBunchOfSix.SetActive (false);
			UnlockAllWheelsButton.SetActive (false);
		}
    }

	public void OnPlusClick ()
	{
		StoreBg.SetActive (true);
	}

	/// <summary>
	/// Raises the motor's space-pressed flag so a UI button can trigger the same climb as the
	/// keyboard.
	/// </summary>
	public void ClimbButtonClick ()
	{
		this.GetComponent<CoverShooter.CharacterMotor> ()._isSpaceDown = true;
	}

	/// <summary>
	/// Shows the weekend offer only when the session count is a multiple of 3, no offer or
	/// all-vehicles purchase has been made, and AdsManager has discounts on. Trace: the first Start
	/// sees 3 and may show it, then the count becomes 4; visits at 4 and 5 skip it, and 6 can show
	/// it again.
	/// </summary>
	public void WeekendCheck ()
	{
		if (((WeekendCount) % 3 == 0) && PlayerPrefs.GetInt ("Offer") == 0 && AdsManager.Instance.isDiscountOn  && PlayerPrefs.GetInt ("AllVeh") == 0) 
		{
			WeekendOfferBG.SetActive (true);
		}
		// Counts up whether or not the offer was shown, so the every-third-visit rhythm holds.
		WeekendCount++;
	}

	public void BunchOfSixClick ()
	{
		BunchOfWheelsBg.SetActive (true);
	}




    // Update is called once per frame
    void Update()
    {
        Debug.DrawRay(Chest.transform.position, transform.forward, Color.cyan);
        // Casts 1.5 units along the player's facing from the chest; only colliders within that
        // reach count as selected.
        if (Physics.Raycast(Chest.transform.position, transform.forward, out hit, 1.5f))
        {
            // Runs on every frame the ray hits, so FindHitGameObj and its rotation and UI changes
            // repeat each frame rather than once.
            FindHitGameObj(hit.collider.gameObject.name);
			CashUpdate();
        }

        else
        {
            // On a miss, clears everything the hit branch may have shown: the play button, every
            // panel's first child, the cash and Toilet panels themselves, and the spawned
            // particle.
            PlayButton.SetActive(false);
            // Re-arms SalesGirlInst so the next vehicle approached triggers speech and a particle
            // again.
            CanInstantiate = true;

            if (CanInstantiate)
            {
                OffAll();

                if (UnlockDescriptions[0].activeInHierarchy)
                {
                    UnlockDescriptions[0].SetActive(false);
                }
                if (UnlockDescriptions[1].activeInHierarchy)
                {
                    UnlockDescriptions[1].SetActive(false);
                }
                
                // Removes the particle SalesGirlInst spawned for the vehicle the player just
                // walked away from.
                Destroy(TempParticle);
            }
        }
    }


    /// <summary>
    /// Coroutine that appends PlayerWords to the TextMesh one character every 0.125 s, then hides
    /// PlaneObj. The 25 characters take 3.125 seconds. Text is appended rather than replaced, so a
    /// second run adds a second copy.
    /// </summary>
    public IEnumerator PlayerSpeak()
    {
        string Words = PlayerWords;

        for (int I = 0; I < Words.Length; I++)
        {
            char Caps = Words[I];
            TextObj.GetComponent<TextMesh>().text += Caps;
            yield return new WaitForSeconds(0.125f);
        }
        PlaneObj.SetActive(false);
    }

    /// <summary>
    /// Sends a custom "Unlock" event carrying the given name under the WheelsUnlock key.
    /// </summary>
    void WatchVideoAnalytics(string S)
    {

        Dictionary<string, object> WheelsSelection = new Dictionary<string, object>();
        WheelsSelection.Add("WheelsUnlock", S);
        CrashlyticsHandler.TrackCustomEvent("Unlock", WheelsSelection);
    }


   /// <summary>
   /// Starts the drive with the vehicle under the ray; the play button is only shown while the ray
   /// hits, which is what makes hit.collider usable here.
   /// </summary>
   public  void StartDriveClick()
    {
		if (Audio.instance)
		{
			Audio.instance.OnButtonClick (Audio.instance.ButtonClip);
		}
        // Stored statically so the driving scene can read which vehicle was chosen after this
        // scene is unloaded.
        currentVehicleName = hit.collider.name;
        
        WatchVideoAnalytics(currentVehicleName);
        // Resets the PlayerSaving progress flag and saves it before the scene change.
        if(AdsManager._PlayerprogressRef.PlayerSaving == 1)
        {
            AdsManager._PlayerprogressRef.PlayerSaving = 0;
            AdsManager.SaveData();
        }


		// Picks the single-player or multiplayer variant of the driving scene from MenuManager's
		// flag.
		if (!MenuManager.IsMultiplayer) {
			SceneManager.LoadScene ("City _PlayerCust");
		} else {
			SceneManager.LoadScene ("City _PlayerCust_MultiplayerPrefab");
		}

		// LoadScene finishes at the end of the frame, so the loading panel and muted music still
		// take effect before the switch.
		Loading.SetActive (true);
		Audio.instance.MenuGamePlay.mute = true;
    }

    /// <summary>
    /// Starts the in-app purchase for product index 1, the unlock-all offer.
    /// </summary>
    public void UnlockAllVehiclesClick ()
    {
        Purchaser.Instance.BuyProductID(1);
    }

	/// <summary>
	/// With no connection only a toast is shown; otherwise the share sheet opens and the vehicle
	/// under the ray is unlocked at once, without waiting for the share's result.
	/// </summary>
	public void WhatsappShareToUnlockVehicle() {

		if (Application.internetReachability == NetworkReachability.NotReachable) 
		{
			BigCodeLibHandler.Instance.ShowToast("No Internet Connection");
		} else {
			BigCodeLibHandler.Instance.WhatsAppShare(Application.productName, AdsManager.Instance.shareWhatsappUrl);
			UnlockVeh();
        }

    }

	public void OnHomeClick ()
	{
		if (Audio.instance)
		{
			Audio.instance.OnButtonClick (Audio.instance.ButtonClip);
		}
		SceneManager.LoadScene ("menu");

	}

    /// <summary>
    /// Opens a Facebook share with a fixed message; no vehicle is unlocked here.
    /// </summary>
    public void FBShareToUnlockVehicle()
    {
        FacebookHandler.Instance.Share("Wow!! Play this awesome game");
    }

	/// <summary>
	/// Refreshes the cash label; called each frame the ray hits and on every CostsManager coin
	/// update while enabled.
	/// </summary>
	public void CashUpdate ()
	{
		TotalCost.text = CostsManager.GetAvaliableCash().ToString();
	}

	/// <summary>
	/// Unlocks the vehicle the ray last hit.
	/// </summary>
	public void UnlockVeh ()
	{
		CostsManager.UnLockVehicle (hit.collider.name);

	}

	/// <summary>
	/// Subscribes in OnEnable and unsubscribes in OnDisable, keeping the pair balanced so a
	/// disabled or destroyed controller gets no callbacks.
	/// </summary>
	void OnEnable ()
	{
		CostsManager._CoinHastoUpdate += CashUpdate;
	}
	void OnDisable ()
	{
		CostsManager._CoinHastoUpdate -= CashUpdate;
	}



    /// <summary>
    /// Picks the UI state for the object the ray hit by its name. Every vehicle case spins the
    /// vehicle; locked ones also open a panel and trigger SalesGirlInst, unlocked ones show the
    /// play button. Names outside the cases only update SString and Temp.
    /// </summary>
    public void FindHitGameObj(string S)
    {
        SString = S;

        // Turns Temp toward the player and zeroes its X and Z angles so it only turns about the
        // vertical axis: a LookAt result of (15, 120, 3) becomes (0, 120, 0).
        if (Temp != null)
        {
            Temp.transform.LookAt(this.gameObject.transform);
			V = Temp.transform.eulerAngles;
			V.x = 0;
			V.z = 0;
			Temp.transform.eulerAngles = V;
        }

        switch (S)
        {
            // The wheelchair has no unlock check and is always playable.
            case "WheelChair":
                PlayButton.SetActive(true);
                break;
            // Locked DustBin opens panel 0, the cash purchase handled by VehicleBuyButtonClick.
            case "DustBin":
                if (!CostsManager.IsVUnLocked(hit.collider.name))
                {
                    UnlockDescriptions[0].SetActive(true);
                    VehicleToRotate(hit.collider.gameObject);
                    SalesGirlInst(hit.collider.gameObject);
                }
                else
                {
                    PlayButton.SetActive(true);
                    UnlockDescriptions[0].SetActive(false);
                    VehicleToRotate(hit.collider.gameObject);
                }
                break;
            case "BathTub":
				// Locked vehicles with videos still to watch open panel 2 with the remaining video
				// count, price and cash, and show every watch-video button. Once the count is zero
				// or the vehicle is unlocked, the else branch applies; the same pattern repeats in
				// the cases below.
				if (CostsManager.GetVideoCount (hit.collider.name) > 0 && !CostsManager.IsVUnLocked (hit.collider.name)) {
					UnlockDescriptions [2].SetActive (true);
					UnlockDescriptions [2].transform.GetChild (0).gameObject.SetActive (true);
					VehicleToRotate (hit.collider.gameObject);
					SalesGirlInst (hit.collider.gameObject);
					WatchVideoCount.text = CostsManager.GetVideoCount (hit.collider.name).ToString ();
					VehicleAmount.text = CostsManager.GetVehiclesCost (hit.collider.name).ToString ();
					TotalCost.text = CostsManager.GetAvaliableCash ().ToString ();
					for (int i = 0; i < WatchVideoButton.Length; i++) {
						if (!WatchVideoButton [i].activeInHierarchy) {
							WatchVideoButton [i].SetActive (true);
						}
					}
				} else {
					PlayButton.SetActive (true);
                    UnlockDescriptions[2].transform.GetChild (0).gameObject.SetActive (false);
					VehicleToRotate (hit.collider.gameObject);
				}
                break;
            case "DashingCar":
				if (CostsManager.GetVideoCount (hit.collider.name) > 0 && !CostsManager.IsVUnLocked (hit.collider.name)) {
					UnlockDescriptions [2].SetActive (true);
					UnlockDescriptions [2].transform.GetChild (0).gameObject.SetActive (true);
					VehicleToRotate (hit.collider.gameObject);
					SalesGirlInst (hit.collider.gameObject);
					WatchVideoCount.text = CostsManager.GetVideoCount (hit.collider.name).ToString ();
					VehicleAmount.text = CostsManager.GetVehiclesCost (hit.collider.name).ToString ();
					TotalCost.text = CostsManager.GetAvaliableCash ().ToString ();
					for (int i = 0; i < WatchVideoButton.Length; i++) {
						if (!WatchVideoButton [i].activeInHierarchy) {
							WatchVideoButton [i].SetActive (true);
						}
					}
				}
				else {
					PlayButton.SetActive(true);
                    UnlockDescriptions[2].transform.GetChild (0).gameObject.SetActive (false);
					VehicleToRotate (hit.collider.gameObject);
				}
                
                break;
            case "GoKarting":
				if (CostsManager.GetVideoCount (hit.collider.name) > 0 && !CostsManager.IsVUnLocked (hit.collider.name)) {
					UnlockDescriptions[2].SetActive (true);
					UnlockDescriptions[2].transform.GetChild (0).gameObject.SetActive (true);
					VehicleToRotate (hit.collider.gameObject);
					SalesGirlInst (hit.collider.gameObject);
					WatchVideoCount.text = CostsManager.GetVideoCount (hit.collider.name).ToString ();
					VehicleAmount.text = CostsManager.GetVehiclesCost (hit.collider.name).ToString ();
					TotalCost.text = CostsManager.GetAvaliableCash ().ToString ();
					for (int i = 0; i < WatchVideoButton.Length;i++)
					{
						if (!WatchVideoButton [i].activeInHierarchy) 
						{
							WatchVideoButton [i].SetActive (true);
						}
					}
				} else {
					PlayButton.SetActive (true);
                    UnlockDescriptions[2].transform.GetChild (0).gameObject.SetActive (false);
					VehicleToRotate (hit.collider.gameObject);
				}
                
                break;
            case "GrillBody":
				if (CostsManager.GetVideoCount (hit.collider.name) > 0 && !CostsManager.IsVUnLocked (hit.collider.name)) {
					UnlockDescriptions [2].SetActive (true);
					UnlockDescriptions [2].transform.GetChild (0).gameObject.SetActive (true);
					VehicleToRotate (hit.collider.gameObject);
					SalesGirlInst (hit.collider.gameObject);
					WatchVideoCount.text = CostsManager.GetVideoCount (hit.collider.name).ToString ();
					VehicleAmount.text = CostsManager.GetVehiclesCost (hit.collider.name).ToString ();
					TotalCost.text = CostsManager.GetAvaliableCash ().ToString ();
					for (int i = 0; i < WatchVideoButton.Length; i++) {
						if (!WatchVideoButton [i].activeInHierarchy) {
							WatchVideoButton [i].SetActive (true);
						}
					}
				} else {
					PlayButton.SetActive (true);
                    UnlockDescriptions[2].transform.GetChild (0).gameObject.SetActive (false);
					VehicleToRotate (hit.collider.gameObject);
				}
                break;
            // JCB is sold by in-app purchase: panel 3 shows a price string stored in PlayerPrefs
            // under the id of product 18, or "BUY" when none is stored; OnInAppClick buys the same
            // product.
            case "JCB":
                if (!CostsManager.IsVUnLocked(hit.collider.name))
                {
                    UnlockDescriptions[3].SetActive(true);
                    UnlockDescriptions[3].transform.GetChild(0).gameObject.SetActive(true);
                    UnlockDescriptions[3].transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetString ((AdsManager.Instance.productIds[18].id).ToString (), "BUY");	
                    VehicleToRotate(hit.collider.gameObject);
                    SalesGirlInst(hit.collider.gameObject);
                    TotalCost.text = CostsManager.GetAvaliableCash().ToString();
                }
                else
                {
                    PlayButton.SetActive(true);
                    VehicleToRotate(hit.collider.gameObject);
                }
                break;
            case "KidKart":
				if (CostsManager.GetVideoCount (hit.collider.name) > 0 && !CostsManager.IsVUnLocked (hit.collider.name)) {
					UnlockDescriptions [2].SetActive (true);
					UnlockDescriptions [2].transform.GetChild (0).gameObject.SetActive (true);
					VehicleToRotate (hit.collider.gameObject);
					SalesGirlInst (hit.collider.gameObject);
					WatchVideoCount.text = CostsManager.GetVideoCount (hit.collider.name).ToString ();
					VehicleAmount.text = CostsManager.GetVehiclesCost (hit.collider.name).ToString ();
					TotalCost.text = CostsManager.GetAvaliableCash ().ToString ();
					for (int i = 0; i < WatchVideoButton.Length; i++) {
						if (!WatchVideoButton [i].activeInHierarchy) {
							WatchVideoButton [i].SetActive (true);
						}
					}
				} else {
					PlayButton.SetActive (true);
                    UnlockDescriptions[2].transform.GetChild (0).gameObject.SetActive (false); 
					VehicleToRotate (hit.collider.gameObject);
				}
                
                break;
            case "MarketTrolly":
				if (CostsManager.GetVideoCount (hit.collider.name) > 0 && !CostsManager.IsVUnLocked (hit.collider.name)) {
					UnlockDescriptions[2].SetActive (true);
					UnlockDescriptions [2].transform.GetChild (0).gameObject.SetActive (true);
					VehicleToRotate (hit.collider.gameObject);
					SalesGirlInst (hit.collider.gameObject);
					WatchVideoCount.text = CostsManager.GetVideoCount (hit.collider.name).ToString ();
					VehicleAmount.text = CostsManager.GetVehiclesCost (hit.collider.name).ToString ();
					TotalCost.text = CostsManager.GetAvaliableCash ().ToString ();
					for (int i = 0; i < WatchVideoButton.Length; i++) {
						if (!WatchVideoButton [i].activeInHierarchy) {
							WatchVideoButton [i].SetActive (true);
						}
					}
				} else {
					PlayButton.SetActive (true);
                    UnlockDescriptions[2].transform.GetChild (0).gameObject.SetActive (false);
					VehicleToRotate (hit.collider.gameObject);
				}
				break;
            case "MonsterSkateBoard":
				if (CostsManager.GetVideoCount (hit.collider.name) > 0 && !CostsManager.IsVUnLocked (hit.collider.name)) {
					UnlockDescriptions [2].SetActive (true);
					UnlockDescriptions [2].transform.GetChild (0).gameObject.SetActive (true);
					VehicleToRotate (hit.collider.gameObject);
					SalesGirlInst (hit.collider.gameObject);
					WatchVideoCount.text = CostsManager.GetVideoCount (hit.collider.name).ToString ();
					VehicleAmount.text = CostsManager.GetVehiclesCost (hit.collider.name).ToString ();
					TotalCost.text = CostsManager.GetAvaliableCash ().ToString ();
					for (int i = 0; i < WatchVideoButton.Length; i++) {
						if (!WatchVideoButton [i].activeInHierarchy) {
							WatchVideoButton [i].SetActive (true);
						}
					}
				}else{
					PlayButton.SetActive (true);
                    UnlockDescriptions[2].transform.GetChild (0).gameObject.SetActive (false);
					VehicleToRotate (hit.collider.gameObject);
				}
                break;

            // Same in-app pattern as JCB, using product 19.
            case "OfficeChair":
				if (!CostsManager.IsVUnLocked (hit.collider.name)) {
                    UnlockDescriptions[3].SetActive(true);
					UnlockDescriptions [3].transform.GetChild (0).gameObject.SetActive (true);
					UnlockDescriptions [3].transform.GetChild (0).transform.GetChild (0).GetComponent<Text> ().text = PlayerPrefs.GetString ((AdsManager.Instance.productIds[19].id).ToString (), "BUY");
					VehicleToRotate (hit.collider.gameObject);
					SalesGirlInst (hit.collider.gameObject);
					TotalCost.text = CostsManager.GetAvaliableCash ().ToString ();
				}else{
					PlayButton.SetActive (true);
					VehicleToRotate (hit.collider.gameObject);
				}
				break;
            case "RodeBody":
				if (CostsManager.GetVideoCount (hit.collider.name) > 0 && !CostsManager.IsVUnLocked (hit.collider.name)) {
					UnlockDescriptions [2].SetActive (true);
					UnlockDescriptions [2].transform.GetChild (0).gameObject.SetActive (true);
					VehicleToRotate (hit.collider.gameObject);
					SalesGirlInst (hit.collider.gameObject);
					WatchVideoCount.text = CostsManager.GetVideoCount (hit.collider.name).ToString ();
					VehicleAmount.text = CostsManager.GetVehiclesCost (hit.collider.name).ToString ();
					TotalCost.text = CostsManager.GetAvaliableCash ().ToString ();
					for (int i = 0; i < WatchVideoButton.Length; i++) {
						if (!WatchVideoButton [i].activeInHierarchy) {
							WatchVideoButton [i].SetActive (true);
						}
					}
				}else{
					PlayButton.SetActive (true);
                    UnlockDescriptions[2].transform.GetChild (0).gameObject.SetActive (false);
					VehicleToRotate (hit.collider.gameObject);
				}
				break;
            case "RoundChair":
				if (CostsManager.GetVideoCount (hit.collider.name) > 0 && !CostsManager.IsVUnLocked (hit.collider.name)) {
					UnlockDescriptions [2].SetActive (true);
					UnlockDescriptions [2].transform.GetChild (0).gameObject.SetActive (true);
					VehicleToRotate (hit.collider.gameObject);
					SalesGirlInst (hit.collider.gameObject);
					WatchVideoCount.text = CostsManager.GetVideoCount (hit.collider.name).ToString ();
					VehicleAmount.text = CostsManager.GetVehiclesCost (hit.collider.name).ToString ();
					TotalCost.text = CostsManager.GetAvaliableCash ().ToString ();
					for (int i = 0; i < WatchVideoButton.Length; i++) {
						if (!WatchVideoButton [i].activeInHierarchy) {
							WatchVideoButton [i].SetActive (true);
						}
					}
				}else{
					PlayButton.SetActive (true);
                    UnlockDescriptions[2].transform.GetChild (0).gameObject.SetActive (false);
					VehicleToRotate (hit.collider.gameObject);
				}

				break;
            case "ShopTrolly":
				if (CostsManager.GetVideoCount (hit.collider.name) > 0 && !CostsManager.IsVUnLocked (hit.collider.name)) {
					UnlockDescriptions [2].SetActive (true);
					UnlockDescriptions [2].transform.GetChild (0).gameObject.SetActive (true);
					VehicleToRotate (hit.collider.gameObject);
					SalesGirlInst (hit.collider.gameObject);
					WatchVideoCount.text = CostsManager.GetVideoCount (hit.collider.name).ToString ();
					VehicleAmount.text = CostsManager.GetVehiclesCost (hit.collider.name).ToString ();
					TotalCost.text = CostsManager.GetAvaliableCash ().ToString ();
					for (int i = 0; i < WatchVideoButton.Length; i++) {
						if (!WatchVideoButton [i].activeInHierarchy) {
							WatchVideoButton [i].SetActive (true);
						}
					}
				}else{
					PlayButton.SetActive (true);
                    UnlockDescriptions[2].transform.GetChild (0).gameObject.SetActive (false);
					VehicleToRotate (hit.collider.gameObject);
				}
				break;
            case "SkateBoard":
				if (CostsManager.GetVideoCount (hit.collider.name) > 0 && !CostsManager.IsVUnLocked (hit.collider.name)) {
					UnlockDescriptions [2].SetActive (true);
					UnlockDescriptions [2].transform.GetChild (0).gameObject.SetActive (true);
					VehicleToRotate (hit.collider.gameObject);
					SalesGirlInst (hit.collider.gameObject);
					WatchVideoCount.text = CostsManager.GetVideoCount (hit.collider.name).ToString ();
					VehicleAmount.text = CostsManager.GetVehiclesCost (hit.collider.name).ToString ();
					TotalCost.text = CostsManager.GetAvaliableCash ().ToString ();
					for (int i = 0; i < WatchVideoButton.Length; i++) {
						if (!WatchVideoButton [i].activeInHierarchy) {
							WatchVideoButton [i].SetActive (true);
						}
					}
				}else{
					PlayButton.SetActive (true);
                    UnlockDescriptions[2].transform.GetChild (0).gameObject.SetActive (false);
					VehicleToRotate (hit.collider.gameObject);
				}
				break;
            case "Sofa":
				if (CostsManager.GetVideoCount (hit.collider.name) > 0 && !CostsManager.IsVUnLocked (hit.collider.name)) {
					UnlockDescriptions [2].SetActive (true);
					UnlockDescriptions [2].transform.GetChild (0).gameObject.SetActive (true);
					VehicleToRotate (hit.collider.gameObject);
					SalesGirlInst (hit.collider.gameObject);
					WatchVideoCount.text = CostsManager.GetVideoCount (hit.collider.name).ToString ();
					VehicleAmount.text = CostsManager.GetVehiclesCost (hit.collider.name).ToString ();
					TotalCost.text = CostsManager.GetAvaliableCash ().ToString ();
					for (int i = 0; i < WatchVideoButton.Length; i++) {
						if (!WatchVideoButton [i].activeInHierarchy) {
							WatchVideoButton [i].SetActive (true);
						}
					}
				}else{
					PlayButton.SetActive (true);
                    UnlockDescriptions[2].transform.GetChild (0).gameObject.SetActive (false);
					VehicleToRotate (hit.collider.gameObject);
				}
				break;
            case "Stretcher":
				if (CostsManager.GetVideoCount (hit.collider.name) > 0 && !CostsManager.IsVUnLocked (hit.collider.name)) {
					UnlockDescriptions [2].SetActive (true);
					UnlockDescriptions [2].transform.GetChild (0).gameObject.SetActive (true);
					VehicleToRotate (hit.collider.gameObject);
					SalesGirlInst (hit.collider.gameObject);
					WatchVideoCount.text = CostsManager.GetVideoCount (hit.collider.name).ToString ();
					VehicleAmount.text = CostsManager.GetVehiclesCost (hit.collider.name).ToString ();
					TotalCost.text = CostsManager.GetAvaliableCash ().ToString ();
					for (int i = 0; i < WatchVideoButton.Length; i++) {
						if (!WatchVideoButton [i].activeInHierarchy) {
							WatchVideoButton [i].SetActive (true);
						}
					}
				}else{
					PlayButton.SetActive (true);
                    UnlockDescriptions[2].transform.GetChild (0).gameObject.SetActive (false);
					VehicleToRotate (hit.collider.gameObject);
				}
				break;
            // Locked Toilet uses panel 1, which is hidden itself rather than through its child
            // when unlocked or when the ray misses.
            case "Toilet":
				if (!CostsManager.IsVUnLocked (hit.collider.name)) {
                    UnlockDescriptions[1].SetActive(true);
					VehicleToRotate (hit.collider.gameObject);
					SalesGirlInst (hit.collider.gameObject);
				}else{
					PlayButton.SetActive (true);
                    UnlockDescriptions[1].SetActive (false);
					VehicleToRotate (hit.collider.gameObject);
				}
				break;
            case "TrashBoxLarge":
				if (CostsManager.GetVideoCount (hit.collider.name) > 0 && !CostsManager.IsVUnLocked (hit.collider.name)) {
					UnlockDescriptions [2].SetActive (true);
					UnlockDescriptions [2].transform.GetChild (0).gameObject.SetActive (true);
					VehicleToRotate (hit.collider.gameObject);
					SalesGirlInst (hit.collider.gameObject);
					WatchVideoCount.text = CostsManager.GetVideoCount (hit.collider.name).ToString ();
					VehicleAmount.text = CostsManager.GetVehiclesCost (hit.collider.name).ToString ();
					TotalCost.text = CostsManager.GetAvaliableCash ().ToString ();
					for (int i = 0; i < WatchVideoButton.Length; i++) {
						if (!WatchVideoButton [i].activeInHierarchy) {
							WatchVideoButton [i].SetActive (true);
						}
					}
				}else{
					PlayButton.SetActive (true);
                    UnlockDescriptions[2].transform.GetChild (0).gameObject.SetActive (false);
					VehicleToRotate (hit.collider.gameObject);
				}
				break;
            // Unlike the other video cases, TrashCart and WoodenBody hide every watch-video button
            // while showing panel 2.
            case "TrashCart":
				if (CostsManager.GetVideoCount (hit.collider.name) > 0 && !CostsManager.IsVUnLocked (hit.collider.name)) {
					UnlockDescriptions [2].SetActive (true);
					UnlockDescriptions [2].transform.GetChild (0).gameObject.SetActive (true);
					for (int i = 0; i < WatchVideoButton.Length; i++) {
						if (WatchVideoButton [i].activeInHierarchy) {
							WatchVideoButton [i].SetActive (false);
						}
					}
					VehicleToRotate (hit.collider.gameObject);
					SalesGirlInst (hit.collider.gameObject);
					WatchVideoCount.text = CostsManager.GetVideoCount (hit.collider.name).ToString ();
					VehicleAmount.text = CostsManager.GetVehiclesCost (hit.collider.name).ToString ();
					TotalCost.text = CostsManager.GetAvaliableCash ().ToString ();
				} else {
					PlayButton.SetActive (true);
                    UnlockDescriptions[2].transform.GetChild (0).gameObject.SetActive (false);
					VehicleToRotate (hit.collider.gameObject);
				}
				break;
            case "WoodenBody":
				if (CostsManager.GetVideoCount (hit.collider.name) > 0 && !CostsManager.IsVUnLocked (hit.collider.name)) {
					UnlockDescriptions [2].SetActive (true);
					UnlockDescriptions [2].transform.GetChild (0).gameObject.SetActive (true);
					for (int i = 0; i < WatchVideoButton.Length; i++) {
						if (WatchVideoButton [i].activeInHierarchy) {
							WatchVideoButton [i].SetActive (false);
						}
					}
					VehicleToRotate (hit.collider.gameObject);
					SalesGirlInst (hit.collider.gameObject);
					WatchVideoCount.text = CostsManager.GetVideoCount (hit.collider.name).ToString ();
					VehicleAmount.text = CostsManager.GetVehiclesCost (hit.collider.name).ToString ();
					TotalCost.text = CostsManager.GetAvaliableCash ().ToString ();
				} else {
					PlayButton.SetActive (true);
                    UnlockDescriptions[2].transform.GetChild (0).gameObject.SetActive (false);
					VehicleToRotate (hit.collider.gameObject);
				}
				break;
            // Same in-app pattern as JCB, using product 20; no particle is spawned for Train in
            // SalesGirlInst.
            case "Train":
				if (!CostsManager.IsVUnLocked (hit.collider.name)) {
                    UnlockDescriptions[3].SetActive(true);
					UnlockDescriptions [3].transform.GetChild (0).gameObject.SetActive (true);
					UnlockDescriptions [3].transform.GetChild (0).transform.GetChild (0).GetComponent<Text> ().text = PlayerPrefs.GetString ((AdsManager.Instance.productIds[20].id).ToString (), "BUY"); 
					VehicleToRotate (hit.collider.gameObject);
					VehicleToRotate (hit.collider.gameObject);
					SalesGirlInst (hit.collider.gameObject);
					TotalCost.text = CostsManager.GetAvaliableCash ().ToString ();
				}else{
					PlayButton.SetActive (true);
					VehicleToRotate (hit.collider.gameObject);
				}
				break;

        }
    }

    /// <summary>
    /// Maps the vehicle under the ray to its product index, matching the prices FindHitGameObj
    /// shows: JCB 18, OfficeChair 19, Train 20. Other names buy nothing.
    /// </summary>
    public void OnInAppClick()
	{
		if (this.hit.collider.gameObject.name == "JCB")
		{
            Purchaser.Instance.BuyProductID(18);

        }
		if (this.hit.collider.gameObject.name == "OfficeChair")
		{
            Purchaser.Instance.BuyProductID(19);

        }
		if (this.hit.collider.gameObject.name == "Train")
		{
            Purchaser.Instance.BuyProductID(20);

        }
    }

    /// <summary>
    /// Adds BaseRotateSpeed degrees to the Y angle of the vehicle's first child, keeping X and Z;
    /// called every frame the ray hits, so it produces a steady spin.
    /// </summary>
    public void VehicleToRotate(GameObject Obj)
    {
        Obj.transform.GetChild(0).transform.eulerAngles = new Vector3(Obj.transform.GetChild(0).transform.eulerAngles.x, Obj.transform.GetChild(0).transform.eulerAngles.y + BaseRotateSpeed, Obj.transform.GetChild(0).transform.eulerAngles.z);
    }

	/// <summary>
	/// Records the vehicle name and requests an unlock rewarded video for each listed vehicle;
	/// names not listed, such as WheelChair or DustBin, trigger nothing.
	/// </summary>
	public void VideoCountDecrementOnClick()
	{
		MYSTRING = this.hit.collider.gameObject.name;
		switch (MYSTRING)
		{
		case "BathTub":
			AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
				break;
		case "DashingCar":
			AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);

                break;
		case "GoKarting":
			AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);

                break;
		case "GrillBody":
			AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);

                break;
		case "JCB":
			AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);

                break;
		case "KidKart":
			AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);

                break;
		case "MarketTrolly":
			AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);

                break;
		case "MonsterSkateBoard":
			AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);

                break;
		case "OfficeChair":
			AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);

                break;
		case "RodeBody":
			AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);

                break;
		case "RoundChair":
			AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);

                break;
		case "ShopTrolly":
			AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);

                break;
		case "SkateBoard":
			AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);

                break;
		case "Sofa":
			AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);

                break;
		case "Stretcher":
			AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);

                break;
		case "Toilet":
			AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);

                break;
		case "TrashBoxLarge":
			AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);

                break;
		case "TrashCart":
			AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);

                break;
		case "WoodenBody":
			AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);

                break;
		case "Train":
			AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
				break;
		}
	}

	/// <summary>
	/// Closes the in-app purchase panel.
	/// </summary>
	public void InAppOff ()
	{
		UnlockDescriptions [3].SetActive (false);
	}

	/// <summary>
	/// Buys the vehicle under the ray with in-game cash when cash covers the cost: with 500 cash
	/// and a 300 cost, 300 is deducted, leaving 200, and the vehicle is unlocked. Otherwise a toast
	/// is shown and nothing changes.
	/// </summary>
	public void VehicleBuyButtonClick() {
		if (CostsManager.GetAvaliableCash () >= CostsManager.GetVehiclesCost (hit.collider.name)) {
			// Deducts before unlocking, so both steps read the same price from CostsManager.
			CostsManager.DeductCash (CostsManager.GetVehiclesCost (hit.collider.name));
			CostsManager.UnLockVehicle (hit.collider.name);
			PlayButton.SetActive (true);
            UnlockDescriptions[0].transform.GetChild (0).gameObject.SetActive (false);




            // Some vehicles award a Play Games achievement when bought: Toilet 2, GoKarting 3,
            // MarketTrolly 6, OfficeChair 8, Sofa 12, WoodenBody 15.
            if (hit.collider.name == "Toilet")
            {
                PlayGameServicesHandler.Instance.UnlockAchievement(2);
            }
            if (hit.collider.name == "GoKarting")
            {
                PlayGameServicesHandler.Instance.UnlockAchievement(3);
            }
            if (hit.collider.name == "MarketTrolly")
            {
                PlayGameServicesHandler.Instance.UnlockAchievement(6);
            }
            if (hit.collider.name == "OfficeChair")
            {
                PlayGameServicesHandler.Instance.UnlockAchievement(8);
            }
            if (hit.collider.name == "Sofa")
            {
                PlayGameServicesHandler.Instance.UnlockAchievement(12);
            }
            if (hit.collider.name == "WoodenBody")
            {
                PlayGameServicesHandler.Instance.UnlockAchievement(15);
            }

        } else {
            BigCodeLibHandler.Instance.ShowToast ("Insufficient Cash");
        }
	}

	/// <summary>
	/// Temp is turned toward the player in FindHitGameObj; TempParticle holds the particle
	/// SalesGirlInst spawned, which Update destroys when the ray misses.
	/// </summary>
	GameObject Temp;
    GameObject TempParticle;

	/// <summary>
	/// Runs the salesperson reaction once per approach: it clears CanInstantiate, asks
	/// SalesPersonsTextureChange to talk about the hit vehicle, and spawns a particle at the
	/// vehicle's first child, except for the Train.
	/// </summary>
	public void SalesGirlInst(GameObject Vehicle)
    {

        if (CanInstantiate)
        {
            CanInstantiate = false;
            SalesPersons.GetComponent<SalesPersonsTextureChange>().CanTalk(hit.collider.name);

            if (hit.collider.name != "Train")
            {
				// Only the newest particle is kept in TempParticle, which is enough since
				// CanInstantiate allows one spawn until the ray misses.
				TempParticle = Instantiate(InstantiateParticle, Vehicle.transform.GetChild(0).transform.position, Vehicle.transform.GetChild(0).transform.rotation);
            }

          
        }
    }

    /// <summary>
    /// Hides the first child of every UnlockDescriptions entry and the play button. Panels 2 and 3
    /// themselves stay active, with only their child hidden.
    /// </summary>
    public void OffAll()
    {
        for (int i = 0; i < UnlockDescriptions.Length; i++)
        {
            UnlockDescriptions[i].transform.GetChild(0).gameObject.SetActive(false);
            if (PlayButton.activeInHierarchy)
            {
                PlayButton.SetActive(false);
            }
        }
    }
}
