/*
 * Sets up the player when the gameplay scene loads. Awake branches on the saved PlayerSaving flag
 * and the two static location flags. A fresh start with neither flag set activates the vehicle
 * named by ThirdPersonController. Otherwise the camera, controls and HUD buttons are hidden, and
 * AfterRamp places the player from home, the superhero room or the fight club. Each placement
 * method retries every 0.3 seconds until AfterRamp.instance exists.
 */
using UnityEngine;


public class VehicleInst : MonoBehaviour {

    public GameObject[] Vehicles;

    public static VehicleInst instance;

    public GameObject MainCamera;
    public GameObject MobileControlsObj;

    public GameObject PauseButt;

    public GameObject CamButton;
    /// <summary>
    /// Static, so a value set before a scene load is still set when Awake reads it.
    /// </summary>
    public static bool IsPlayerInsideSuperHeroRoom;
    public static bool IsPlayerInsideTheFightClub;
    void Awake () {
		instance = this;
        if (AdsManager._PlayerprogressRef.PlayerSaving == 0)
        {
            
            // When both flags are true no branch matches, and Awake does nothing beyond
            // registering the instance.
            if (IsPlayerInsideSuperHeroRoom==false && IsPlayerInsideTheFightClub==false)
			{
                ActiveCurrentVehicle();
                
            }
            else if(IsPlayerInsideSuperHeroRoom==true && IsPlayerInsideTheFightClub==false)
            {
                IsPlayerInsideSuperHeroRoom = true;
                MainCamera.SetActive(false);
                MobileControlsObj.SetActive(false);
                PauseButt.SetActive(false);
                CamButton.SetActive(false);
                PlayerInstFromSuperHeroRoom();
            }

            else if (IsPlayerInsideTheFightClub == true && IsPlayerInsideSuperHeroRoom == false)
			{

				IsPlayerInsideTheFightClub = true;
				MainCamera.SetActive (false);
				Debug.LogError ("FightClub");
				MobileControlsObj.SetActive (false);
				PauseButt.SetActive (false);
				CamButton.SetActive (false);
				PlayerInstFromFightClub ();
            }
        }
        else
        {
            // A nonzero PlayerSaving hides the main camera, controls and HUD buttons before any
            // branch runs, so even the home path runs with them off.
            MainCamera.SetActive(false);
            MobileControlsObj.SetActive(false);
            PauseButt.SetActive(false);
            CamButton.SetActive(false);
			Debug.LogError ("You Can Inst A Player");
            if (IsPlayerInsideSuperHeroRoom == false && IsPlayerInsideTheFightClub==false)
            {
                AfterRampFind();
            }

			else if (IsPlayerInsideSuperHeroRoom == true && IsPlayerInsideTheFightClub==false)
			{
				IsPlayerInsideSuperHeroRoom = true;
				MainCamera.SetActive(false);
				MobileControlsObj.SetActive(false);
				PauseButt.SetActive(false);
				CamButton.SetActive(false);
				PlayerInstFromSuperHeroRoom();
			}

			else if (IsPlayerInsideTheFightClub == true && IsPlayerInsideSuperHeroRoom == false)
			{
				Debug.LogError ("FromFightClub");
				Debug.LogError (FightClubTriggerPlayer.PlayerIn+"PlayerIn");
				IsPlayerInsideTheFightClub = true;
				MainCamera.SetActive(false);
				Debug.LogError ("FightClub");
				MobileControlsObj.SetActive(false);
				PauseButt.SetActive(false);
				CamButton.SetActive(false);
				PlayerInstFromFightClub();
			}
		}
    
    }

    public void AfterRampFind()
    {
        if (AfterRamp.instance)
        {
			Debug.LogError ("AfterRamp");
			AfterRamp.instance.FadeInOutObj.SetActive (true);
            AfterRamp.instance.GetUpPlayerFromHome();
        }
        else
        {
            Debug.LogError("AfterRampSecond");
            // While AfterRamp has not registered yet, this method schedules itself again after 0.3
            // s alongside Delay, which turns on the fade object once AfterRamp exists. The retries
            // continue until it does.
            Invoke("AfterRampFind", 0.3f);
            Invoke("Delay", 0.3f);
        }
    }

    public void PlayerInstFromSuperHeroRoom()
    {
        if (AfterRamp.instance)
        {
			Debug.LogError ("FromSuperHeros");
			AfterRamp.instance.FadeInOutObj.SetActive(true);
			CheckForSuperHero();
			AfterRamp.instance.SetMissions();
        }
        else
        {
            Debug.LogError("AfterRampSecond");
            Invoke("PlayerInstFromSuperHeroRoom", 0.3f);
            Invoke("Delay", 0.3f);
        }
    }

	public void PlayerInstFromFightClub()
	{
		if (AfterRamp.instance)
		{
			AfterRamp.instance.FadeInOutObj.SetActive(true);
			AfterRamp.instance.ReturnToRampFromFightClub();
			AfterRamp.instance.SetMissions();
		}
		else
		{

			Invoke("PlayerInstFromFightClub", 0.3f);
			Invoke("Delay", 0.3f);
		}
	}
    

    public void CheckForSuperHero()
    {
		// Runs the starting setup only when none of the three heroes is owned.
		if (AdsManager._PlayerprogressRef.BlueJaint == 0 && AdsManager._PlayerprogressRef.SpiderLady == 0 && AdsManager._PlayerprogressRef.RockMan == 0) {
			AfterRamp.instance.PlayerStartFromSuperHeroRoom ();
		}
		// These checks are independent, so an unlock-all flag and a latest-hero value can both
		// fire in one call.
		if (AdsManager._PlayerprogressRef.UnlockAllSuperHeros == 1) {
			AfterRamp.instance.UnlockAllSuperHerosBuy ();
		}
		// LatestSuperHero values 1, 2 and 3 select BuyedBlueJaint, BuyedSpyderLady and
		// BuyedRockMan; any other value selects none.
		if (AdsManager._PlayerprogressRef.LatestSuperHero == 1) {
			AfterRamp.instance.BuyedBlueJaint ();
		}
		if (AdsManager._PlayerprogressRef.LatestSuperHero == 2) {
			AfterRamp.instance.BuyedSpyderLady ();
		}
		if (AdsManager._PlayerprogressRef.LatestSuperHero == 3) {
			AfterRamp.instance.BuyedRockMan ();
		}

		
    }

    /// <summary>
    /// Delay only turns the fade object on; it never turns it off.
    /// </summary>
    public void Delay()
	{
		if (AfterRamp.instance) {
			AfterRamp.instance.FadeInOutObj.SetActive(true);
		}
	}

	// Use this for initialization
	void Start () {
	if (Audio.instance) {	
			Audio.instance.MenuGamePlay.volume = 0.6f;
	}

    // Clears the static DailyBonus.PlayerInstFirst flag once this scene's player setup has begun.
    DailyBonus.PlayerInstFirst=false;
	
	}
	
    void ActiveCurrentVehicle()
    {
        for(int i=0;i<Vehicles.Length;i++)
        {
            // The comparison ignores case, so "dustbin" matches an object named "DustBin". Only
            // the first match is activated, and the follow camera targets it if SmoothFollow
            // exists.
            if(ThirdPersonController.currentVehicleName.ToLower().Equals(Vehicles[i].name.ToLower()))
            {
                Vehicles[i].SetActive(true);
				if (SmoothFollow.instance) {
					SmoothFollow.instance.target = Vehicles[i].transform;
				}
                break;
            }
        }
    }
    public void SetSoundToVeh()
    {
        // Maps the current vehicle name to a sound index. The match is case-sensitive, so names
        // must match exactly, and a name not listed plays no sound. Example: "Sofa" plays index 2
        // and "Train" plays 6.
        switch (ThirdPersonController.currentVehicleName)
        {
            case "WheelChair":
                Audio.instance.VehicleSoundPlay(0);
                break;
            case "DustBin":
            case "Toilet":
			case "BathTub":
                Audio.instance.VehicleSoundPlay(1);
                break;
            case "KidKart":
            case "TrashCart":
            case "Sofa":
			case "DashingCar":
			case "GoKarting":
                Audio.instance.VehicleSoundPlay(2);
                break;

            case "RoundChair":
            case "OfficeChair":
                Audio.instance.VehicleSoundPlay(3);
                break;


            case "Stretcher":
            case "MarketTrolly":
            case "ShopTrolly":
            case "RodeBody":
            case "GrillBody":
                Audio.instance.VehicleSoundPlay(4);
                break;

            case "MonsterSkateBoard":
            case "SkateBoard":
                Audio.instance.VehicleSoundPlay(5);
                break;


            case "JCB":
            case "TrashBoxLarge":
            case "WoodenBody":
                // Index 7 is listed before 6; the order of cases does not matter in a switch.
                Audio.instance.VehicleSoundPlay(7);
                break;

            case "Train":
                Audio.instance.VehicleSoundPlay(6);
                break;
        }
    }
}
