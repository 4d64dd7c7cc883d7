/*
 * Runs the open-city gameplay scene around one controllable object. It spawns or moves the
 * networked on-foot character, swaps between that base character and three alternate characters
 * (BlueJaint, SpiderLady, RockMan), and while driving puts a drivable copy in place of a parked
 * scene car. The switches end by pointing CurrentPlayer, the map canvas and the minimap camera at
 * the new object, and several also rebind the joystick's pointer-down handler to it. Progress
 * lives in AdsManager._PlayerprogressRef and the PlayerPrefs keys Help, OnlyCoins and AllVeh:
 * MissionsCount decides which mission characters and props appear, and TargetDecrement counts the
 * objective down until ShowFinishPanel advances it. Leaving a car needs OnExitButtonClick before
 * SnapingPositionRotation, because the second reads the car that the first restored.
 */
using UnityEngine;
using CoverShooter;
using System.IO;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class AfterRamp : MonoBehaviour
{
    /// <summary>
    /// Shared static flags. PlayerReachedDown gates the panel animations in MoveIntoTheScene and
    /// MoveOutOftheScene, so it is set to true before those calls. IsPlayerIn becomes true in
    /// CarCanGo and false on each path that puts the character back on foot.
    /// </summary>
    public static bool PlayerReachedDown = false, IsPlayerIn = false;
    /// <summary>
    /// Scene references set in the inspector. Several methods reach into them by child index, so
    /// the child order is part of their contract: child 0 of PhoneRing must carry a Button,
    /// ObjButton's child 0 is the badge toggled beside its tween, and each parked car uses children
    /// 0 and 1 when the player leaves it.
    /// </summary>
    public GameObject CharObj, CharParent, M_Camera, RccCamera, RccCanvas,
        ThreeDText, MainCharObj, HelpObj, ObjButton, DummyCars, FadeInOutObj,
        RampStartingPoint, DinoStartingPoint, RacingStartingPoint, StuntZoneStartingPointAfterPurchaseInside,
        TeleportButton, StuntZoneStartingPoint, HelpDinoTeleport, CarZoneStartingPoint,
        HelpCoinsInfo, DinoCashInfo, CharJstick, DinoWorlEntranceParticle, OutFitPointer,
        SavedCharInstPosition, ImageHelp, StandUpCharacterFromHome, StandUpCharacterMain, BlueJaint, RockMan, SpiderLady, ThrowButton,
        SpyderLadyAsserts, RockManAsserts, BlueJaintAsserts, BlueJaintTriggerObj, SpyderLadyTriggerObj, RockManTriggerObj,
        SwapCharButton, FightClubTriggerPos, FightZoneStartingPos, SuperHeroRoomStartingpos, HomeStartingPos, RepairCarHelp,
        PhoneRing, RampTeleportStartingPoint, SellCarObj, SellTrigger, FightClubOutSideCar,
        DrugDealer, Maria, John, JohnNMaxConvo, Waren, WarenNMaxConvo, WarenBeachBombPoint, WarenBeachBombPointUi, ArcheryZoneStartingPoint, GunAtBeach, JohnToKill, RedBoxInSuperHero, Sam,
        StaticGun, HoldingGun, HoldingGunCinematic;
    /// <summary>
    /// NextMissionDisplayStripObj carries the mission text shown by NextMissionDisplay. SpecialCar
    /// is moved in front of the player by OnSpecialCarvideoSuccess, and its child 5 is switched on
    /// there and off again when a C15 clone is exited.
    /// </summary>
    public GameObject NextMissionDisplayStripObj, MapObj, MapUiMarker, MapUiGameObj,
        SpecialCar, SpecialCarParent, SpecialButton, BlueGaintParticle, SpyderLadyParticle, RockManParticle;
    /// <summary>
    /// Set in Awake. Other code and several methods here reach this scene's copy through it, so
    /// only one AfterRamp should exist in a scene.
    /// </summary>
    public static AfterRamp instance;
    /// <summary>
    /// Drivable prefabs for single player, indexed by the parked car's name minus one: a car named
    /// C1 uses element 0 and C17 uses element 16. The array therefore needs at least seventeen
    /// entries for every case in CarCanGo to work.
    /// </summary>
    public GameObject[] FinalPrefabs;
    /// <summary>
    /// DummyCharObj holds the grandchild of the restored car that gives the spot where the
    /// character reappears. SpecialCarDummyPrefab is assigned the scene's SpecialCar object itself,
    /// so moving it moves SpecialCar.
    /// </summary>
    private GameObject DummyCharObj, SpecialCarDummyPrefab;

    /// <summary>
    /// Dialogue lines with localization keys at the same index in DialogueTxtsKeys. The two arrays
    /// must stay the same length and in the same order.
    /// </summary>
    public static string[] DialogueTxts =
    {
        "waren: it’s a bomb, it’s not the drug.",
        "Maxx- may be john double crossed the deal & supplied wrong \n parcel to kill both of us. "
    };

    public static string[] DialogueTxtsKeys =
    {
       "warenitsabombitsnotthedrug",
        "Maxxmaybejohndoublecrossedthedeal&suppliedwrongparceltokillbothofus"
    };

    /// <summary>
    /// HelpText is filled by HelpDisplay and ImageHelpText by ImageHelpDisplay, both from HelpKeys
    /// through the language lookup. TotalCashText shows the cash read from CostsManager.
    /// </summary>
    public Text HelpText, TotalCashText, HelpCoinsInfoTxt, HelpDinoCashInfoTxt, ImageHelpText;
    public Text NextMissionDisplayTxt;

    /// <summary>
    /// Set once the finish panel has advanced the objective. While it is true, ShowFinishPanel no
    /// longer raises CurrentObjective.
    /// </summary>
    public bool isMissionFinishedShown = false;

    /// <summary>
    /// Counts exits from a car after the tutorial. It starts at 3, so the first counted exit
    /// already meets the every-third check in SnapingPositionRotation and rings the phone.
    /// </summary>
    public static int ExitCount = 3;

    public Animator anim;
    /// <summary>
    /// Compared against "SpiderLady", "BlueJaint" and "RockMan" to choose which trigger's saved
    /// pose the base character returns to. Any other value leaves the character unplaced.
    /// </summary>
    public static string SuperHeroName;

    /// <summary>
    /// Messages cycled by PhoneCallAccepted. Num picks the one shown, and PhoneCallDecline hides
    /// that same entry.
    /// </summary>
    public GameObject[] PhoneCallMsg;
    /// <summary>
    /// Index of the last phone message shown. It is advanced before use, so it stays in
    /// 0..PhoneCallMsg.Length-1.
    /// </summary>
    int Num = 0;

    public static GameObject Special;
    /// <summary>
    /// The drivable car spawned by CarCanGo. OnExitButtonClick reads its name and pose and then
    /// removes it.
    /// </summary>
    public static GameObject F_Car;
    /// <summary>
    /// The parked scene car that OnExitButtonClick shows again. SnapingPositionRotation reads it
    /// afterwards, so that method needs an exit to have happened first.
    /// </summary>
    private GameObject TempObj;
    /// <summary>
    /// Whatever the player currently controls: the base character, one of the alternate characters
    /// or F_Car. Its tag picks between paths: the code treats "Player" as the driven car (it reads
    /// car components and F_Car for it) and "Tps" as the character on foot.
    /// </summary>
    public static GameObject CurrentPlayer;

    /// <summary>
    /// Answers the phone. The answer button stays disabled until PhoneCallDecline runs three
    /// seconds later, which prevents a second answer while a message is up.
    /// </summary>
    public void PhoneCallAccepted()
    {
        PhoneRing.transform.GetChild(0).GetComponent<Button>().interactable = false;
        Audio.instance.PhoneRingAS.clip = null;
        // Num moves forward before it is used. With three messages and Num at 0, the calls show
        // index 1, then 2, then 0 after wrapping.
        Num++;
        if (Num >= PhoneCallMsg.Length)
        {
            Num = 0;
        }
        Debug.LogError(Num);
        PhoneCallMsg[Num].SetActive(true);
        // The same method also serves as the decline button, so a message that was answered closes
        // by itself after three seconds.
        Invoke("PhoneCallDecline", 3);
    }

    /// <summary>
    /// Restores the phone UI for the next ring: it enables the answer button, hides the ringing
    /// panel and clears the ring clip.
    /// </summary>
    public void PhoneCallDecline()
    {
        PhoneRing.transform.GetChild(0).GetComponent<Button>().interactable = true;
        PhoneRing.SetActive(false);
        Audio.instance.PhoneRingAS.clip = null;
        // Hides only the message that Num points at, which is the one PhoneCallAccepted last
        // turned on.
        if (PhoneCallMsg[Num].activeInHierarchy)
        {
            PhoneCallMsg[Num].SetActive(false);
        }
    }

    /// <summary>
    /// Moves the map horizontally by setting the anchored x to N and keeping the current y. For
    /// example, N = -200 with y = 40 gives (-200, 40).
    /// </summary>
    public void SetMapPoS(int N)
    {
        MapObj.GetComponent<RectTransform>().anchoredPosition = new Vector2(N, MapObj.GetComponent<RectTransform>().anchoredPosition.y);
    }

    /// <summary>
    /// Reads the cash from CostsManager each time, so the label is only as current as the last
    /// call.
    /// </summary>
    public void UpdateTotalCash()
    {
        TotalCashText.text = CostsManager.GetAvaliableCash().ToString();
    }

    /// <summary>
    /// Registers the singleton before any Start runs, because other objects' Start methods may
    /// already use AfterRamp.instance.
    /// </summary>
    void Awake()
    {
        instance = this;
        // Writes 0 the first time so the DressChange key exists. Start then checks it for 1
        // together with the Help key.
        if (!PlayerPrefs.HasKey("DressChange"))
        {
            PlayerPrefs.SetInt("DressChange", 0);
        }
    }

    /// <summary>
    /// Enables or disables the character swap button. OnThrowClick calls it with true once a held
    /// object has been thrown.
    /// </summary>
    public void CharSwapButtonCheck(bool B)
    {
        SwapCharButton.GetComponent<Button>().interactable = B;
    }

    // Use this for initialization
    void Start()
    {
        // Scene setup on load. It hides the repair help and outfit pointer, shows the sell-car
        // prop only while the SellCar flag is 0, and brings back the dummy cars once the outfit
        // has been changed during the tutorial.
        RepairCarHelp.SetActive(false);
        OutFitPointer.SetActive(false);
        if (AdsManager._PlayerprogressRef.SellCar == 0)
        {
            SellCarObj.SetActive(true);
        }
        else
        {
            SellCarObj.SetActive(false);
        }
        // Both keys are needed: Help 0 means the tutorial is still running, and DressChange 1
        // means the outfit step is done.
        if (PlayerPrefs.GetInt("Help") == 0 && PlayerPrefs.GetInt("DressChange") == 1)
        {
            DummyCars.SetActive(true);
            OutFitPointer.SetActive(false);
            MapUiGameObj.SetActive(false);
        }
        TeleportButton.SetActive(false);

        // Reports the in-game state together with the current objective index to AdsManager.
        AdsManager.Instance.SetStatus(ReachedPage.InGame, AdsManager._PlayerprogressRef.CurrentObjective);

        if (Audio.instance)
        {
            Audio.instance.BGMusic(Audio.instance.GamePlay);
            Audio.instance.MenuGamePlay.volume = 0.6f;

        }
        ObjButton.SetActive(false);
        Debug.Log(AdsManager._PlayerprogressRef.CurrentObjective);
        // Help 0 means the tutorial is not done, so entry to the dino world is locked until the help
        // coins are collected, and saved at once.
        if (PlayerPrefs.GetInt("Help") == 0)
        {
            AdsManager._PlayerprogressRef.CanEnterDinoWorld = PlayerPrefs.GetInt("OnlyCoins") == 1;
            AdsManager.SaveData();
        }
        // A flag of 1 for a character means it is already bought. Its showroom assets, trigger
        // collider and particle are turned off so the purchase area does not reopen.
        if(AdsManager._PlayerprogressRef.BlueJaint == 1)
        {
            BlueJaintAsserts.SetActive(false);
            BlueJaintTriggerObj.GetComponent<BoxCollider>().enabled = false;
            BlueGaintParticle.SetActive(false);
        }
        if(AdsManager._PlayerprogressRef.RockMan == 1)
        {
            RockManAsserts.SetActive(false);
            RockManTriggerObj.GetComponent<BoxCollider>().enabled = false;
            RockManParticle.SetActive(false);
        }
        if(AdsManager._PlayerprogressRef.SpiderLady == 1)
        {
            SpyderLadyAsserts.SetActive(false);
            SpyderLadyTriggerObj.GetComponent<BoxCollider>().enabled = false;
            SpyderLadyParticle.SetActive(false);
        }

    }

    public void ObjButtonOn()
    {
        ObjButton.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        // Keyboard shortcuts. Z shows the drug dealer with its map marker and also answers the
        // phone, since both blocks test the same key; C raises MissionsCount by one and saves it.
        if (Input.GetKeyDown(KeyCode.Z))
        {
            instance.DrugDealer.SetActive(true);

            instance.DrugDealer.GetComponent<MapMarker>().isActive = true;
        }
        if (Input.GetKeyDown(KeyCode.Z))
        {
            PhoneCallAccepted();
        }
        if (Input.GetKeyDown(KeyCode.C))
        {
            // Saved at once, so the raised count survives a restart and changes which mission
            // objects SetMissions turns on.
            AdsManager._PlayerprogressRef.MissionsCount++;
            AdsManager.SaveData();
            Debug.LogError(AdsManager._PlayerprogressRef.MissionsCount);
        }
    }

    /// <summary>
    /// These Off methods hide one mission character or prop each. Their counterparts are turned on
    /// by MissionsCount in SetMissions, Mission12JohnTrue, CarCanGo and NextMissionDisplay.
    /// </summary>
    public void DrugDelarOff()
    {
        instance.DrugDealer.SetActive(false);
    }

    public void MariaOff()
    {
        instance.Maria.SetActive(false);
    }

    public void JohnOff()
    {
        instance.John.SetActive(false);
    }

    public void WarenOff()
    {
        instance.Waren.SetActive(false);
    }

    public void GunOff()
    {
        GunAtBeach.SetActive(false);
    }

    public void SamOff()
    {
        Sam.SetActive(false);
    }

    public void RedBoxOff()
    {
        RedBoxInSuperHero.SetActive(false);
    }

    public void BeachBombOff()
    {
        WarenBeachBombPointUi.SetActive(false);
    }

    public void OnResetClick()
    {
        // Forwards the reset button to a method on the car controller singleton.
        RCC_CarControllerV3.instance.rrrrrr();
    }

    /// <summary>
    /// Shows the character getting up at home and turns on the mission objects that match the
    /// current MissionsCount.
    /// </summary>
    public void GetUpPlayerFromHome()
    {
        StandUpCharacterFromHome.SetActive(true);
        SetMissions();
    }

    public void GetUpCharacterOff()
    {
        StandUpCharacterFromHome.SetActive(false);
    }

    /// <summary>
    /// Brings the base character back to the city after the hero room. It is placed at the pose
    /// stored by the trigger that matches SuperHeroName, and is created first if it does not exist
    /// yet.
    /// </summary>
    public void PlayerStartFromSuperHeroRoom()
    {
        if (Audio.instance)
        {
            Audio.instance.BGMusic(Audio.instance.CityAmigence);
        }
        // Puts the game back into on-foot mode: character root on, driving camera and driving
        // canvas off.
        IsPlayerIn = false;
        FadeInOutObj.SetActive(true);
        CharParent.SetActive(true);
        RccCamera.SetActive(false);
        RccCanvas.SetActive(false);
        // SuperHeroName picks the stored pose. If CharObj survived the room it is only moved
        // there; otherwise InstantiatePlayer creates it at that pose.
        if (SuperHeroName == "SpiderLady")
        {
            if (CharObj != null)
            {
                CharObj.transform.position = SpiderManTrigger.Pos;
                CharObj.transform.rotation = SpiderManTrigger.Rot;
            }
            else
            {
                InstantiatePlayer(SpiderManTrigger.Pos, SpiderManTrigger.Rot);
            }

        }
        if (SuperHeroName == "BlueJaint")
        {
            if (CharObj != null)
            {
                CharObj.transform.position = BlueJaintTrigger.Pos;
                CharObj.transform.rotation = BlueJaintTrigger.Rot;
            }
            else
            {
                InstantiatePlayer(BlueJaintTrigger.Pos,BlueJaintTrigger.Rot);
            }
        }
        if (SuperHeroName == "RockMan")
        {
            if (CharObj != null)
            {
                CharObj.transform.position = RockManTrigger.Pos;
                CharObj.transform.rotation = RockManTrigger.Rot;
            }
            else
            {
                InstantiatePlayer(RockManTrigger.Pos, RockManTrigger.Rot);
            }
        }
        // From here the base character is the controlled object, so the map, the minimap and the
        // panel animation all follow it.
        CurrentPlayer = CharObj;
        PlayerReachedDown = true;
        MoveIntoTheScene();
        ObjButtonOn();
        UIHandler.instance.CashInfoOn();
        UIHandler.instance.UpdateCashTxt();
        ObjButton.GetComponent<UnityEngine.UI.Button>().interactable = true;
        TeleportButton.SetActive(true);
        MapCanvasController.Instance.playerTransform = CurrentPlayer.transform;
        MiniMapCamera.Instance.Target = CurrentPlayer.transform;
        // The gun buttons appear only from mission 15 on, and only for the base character, which
        // is recognised by the name InstantiatePlayer gives it.
        if (AdsManager._PlayerprogressRef.MissionsCount >= 15 && CurrentPlayer.name == "character@T-Pose_New_V01")
        {
            UIHandler.instance.GunAimImg.SetActive(true);
            UIHandler.instance.GunShootImg.SetActive(true);
        }
    }

    /// <summary>
    /// Returns the player from the fight club as whichever character
    /// FightClubTriggerPlayer.FightClubPlayerName names, placed at FightClubTriggerPos. The
    /// previous character is hidden, and the joystick is rebound to the new one.
    /// </summary>
    public void ReturnToRampFromFightClub()
    {
        Debug.LogError("Came");
        Debug.LogError(CurrentPlayer + "Player");
        if (Audio.instance)
        {
            Audio.instance.BGMusic(Audio.instance.CityAmigence);
        }
        // At mission 6 (exit the fight club and pick a car), the car outside the fight club is
        // shown.
        if (AdsManager._PlayerprogressRef.MissionsCount == 6) 
        {
            FightClubOutSideCar.SetActive(true);
        }
        IsPlayerIn = false;
        FadeInOutObj.SetActive(true);
        CharParent.SetActive(true);
        RccCamera.SetActive(false);
        RccCanvas.SetActive(false);
        CharParent.SetActive(true);
        // Back from the fight club the scene is new, so the base character is made first.
        if (CharObj == null)
        {
            InstantiatePlayer(FightClubTriggerPos.transform.position, FightClubTriggerPos.transform.rotation);
        }
            
        // Each branch does the same swap for a different character: hide the old CurrentPlayer,
        // show and place the chosen one, point the camera, map and minimap at it, and rebind the
        // joystick. A name outside these four leaves CurrentPlayer unchanged.
        if (FightClubTriggerPlayer.FightClubPlayerName == "NormalPlayer")
        {
            if(CurrentPlayer != null)
            {
                CurrentPlayer.SetActive(false);
            }
            CharObj.SetActive(true);
            ThirdPersonCamera.instance.Target = CharObj;
            CharObj.transform.position = FightClubTriggerPos.transform.position;
            CharObj.transform.rotation = FightClubTriggerPos.transform.rotation;
            CurrentPlayer = CharObj;
            MapCanvasController.Instance.playerTransform = CurrentPlayer.transform;
            MiniMapCamera.Instance.Target = CurrentPlayer.transform;
            JstickClickChange(CurrentPlayer);
        }
        else if (FightClubTriggerPlayer.FightClubPlayerName == "BlueGaint")
        {
            if (CurrentPlayer != null)
            {
                CurrentPlayer.SetActive(false);
            }
            BlueJaint.SetActive(true);
            ThirdPersonCamera.instance.Target = BlueJaint;
            BlueJaint.transform.position = FightClubTriggerPos.transform.position;
            BlueJaint.transform.rotation = FightClubTriggerPos.transform.rotation;
            CurrentPlayer = BlueJaint;
            MapCanvasController.Instance.playerTransform = CurrentPlayer.transform;
            MiniMapCamera.Instance.Target = CurrentPlayer.transform;
            JstickClickChange(CurrentPlayer);
        }
        else if (FightClubTriggerPlayer.FightClubPlayerName == "SpiderLady")
        {
            if (CurrentPlayer != null)
            {
                CurrentPlayer.SetActive(false);
            }
            SpiderLady.SetActive(true);
            ThirdPersonCamera.instance.Target = SpiderLady;
            SpiderLady.transform.position = FightClubTriggerPos.transform.position;
            SpiderLady.transform.rotation = FightClubTriggerPos.transform.rotation;
            CurrentPlayer = SpiderLady;
            MapCanvasController.Instance.playerTransform = CurrentPlayer.transform;
            MiniMapCamera.Instance.Target = CurrentPlayer.transform;
            JstickClickChange(CurrentPlayer);
        }
        else if (FightClubTriggerPlayer.FightClubPlayerName == "RockMan")
        {
            if (CurrentPlayer != null)
            {
                CurrentPlayer.SetActive(false);
            }
            RockMan.SetActive(true);
            ThirdPersonCamera.instance.Target = RockMan;
            RockMan.transform.position = FightClubTriggerPos.transform.position;
            RockMan.transform.rotation = FightClubTriggerPos.transform.rotation;
            CurrentPlayer = RockMan;
            MapCanvasController.Instance.playerTransform = CurrentPlayer.transform;
            MiniMapCamera.Instance.Target = CurrentPlayer.transform;
            JstickClickChange(CurrentPlayer);
        }
        PlayerReachedDown = true;
        MoveIntoTheScene();
        ObjButtonOn();
        UIHandler.instance.CashInfoOn();
        UIHandler.instance.UpdateCashTxt();
        ObjButton.GetComponent<UnityEngine.UI.Button>().interactable = true;
        TeleportButton.SetActive(true);
        MapCanvasController.Instance.playerTransform = CurrentPlayer.transform;
        MiniMapCamera.Instance.Target = CurrentPlayer.transform;
        // Schedules the phone after two seconds. Phone rings only if the character root is still
        // active by then.
        Invoke("Phone", 2);
        if (AdsManager._PlayerprogressRef.MissionsCount >= 15 && CurrentPlayer.name == "character@T-Pose_New_V01")
        {
            UIHandler.instance.GunAimImg.SetActive(true);
            UIHandler.instance.GunShootImg.SetActive(true);
        }
        MoveIntoScene_Cond();
    }

    /// <summary>
    /// Opens the character swap popup and logs the click as a custom analytics event.
    /// </summary>
    public void SwapCharClick()
    {
        UIHandler.instance.CallCharSwapPopUp();
        CrashlyticsHandler.TrackCustomEvent("SwapCharClick", null);
    }

    /// <summary>
    /// Swaps the controlled character in place. Nu 0 is the base character and 1 to 3 are
    /// BlueJaint, SpiderLady and RockMan. Any other value changes nothing but still closes the swap
    /// UI.
    /// </summary>
    public void OnCharClick(int Nu)
    {
        switch (Nu)
        {
            case 0: //Normal Char
                Debug.LogError("NormalChar");
                FadeInOutObj.SetActive(true);
                // The pose is read before the old character is hidden, so the new one appears
                // exactly where the old one stood.
                Vector3 TempPositionN = CurrentPlayer.transform.position;
                Quaternion TempRotationN = CurrentPlayer.transform.rotation;
                CurrentPlayer.SetActive(false);

                CharObj.SetActive(true);
                ThirdPersonCamera.instance.Target = CharObj;
                CharObj.transform.position = TempPositionN;
                CharObj.transform.rotation = TempRotationN;
                CurrentPlayer = CharObj;
                MapCanvasController.Instance.playerTransform = CurrentPlayer.transform;
                MiniMapCamera.Instance.Target = CurrentPlayer.transform;
                JstickClickChange(CurrentPlayer);
                // From mission 15 on, the gun buttons follow the character: shown for the base
                // character and hidden for the three alternates.
                if (AdsManager._PlayerprogressRef.MissionsCount >= 15)
                {
                    UIHandler.instance.GunAimImg.SetActive(true);
                    UIHandler.instance.GunShootImg.SetActive(true);
                }
                break;
            case 1: //BlueJaint
                Debug.LogError("BlueJaint");
                FadeInOutObj.SetActive(true);
                Vector3 TempPositionB = CurrentPlayer.transform.position;
                Quaternion TempRotationB = CurrentPlayer.transform.rotation;
                CurrentPlayer.SetActive(false);

                BlueJaint.SetActive(true);
                ThirdPersonCamera.instance.Target = BlueJaint;
                BlueJaint.transform.position = TempPositionB;
                BlueJaint.transform.rotation = TempRotationB;
                CurrentPlayer = BlueJaint;
                MapCanvasController.Instance.playerTransform = CurrentPlayer.transform;
                MiniMapCamera.Instance.Target = CurrentPlayer.transform;
                JstickClickChange(CurrentPlayer);
                if (AdsManager._PlayerprogressRef.MissionsCount >= 15)
                {
                    UIHandler.instance.GunAimImg.SetActive(false);
                    UIHandler.instance.GunShootImg.SetActive(false);
                }
                break;
            case 2: //Spyder
                Debug.LogError("SpyDer");
                FadeInOutObj.SetActive(true);
                Vector3 TempPositionS = CurrentPlayer.transform.position;
                Quaternion TempRotationS = CurrentPlayer.transform.rotation;
                CurrentPlayer.SetActive(false);

                SpiderLady.SetActive(true);
                ThirdPersonCamera.instance.Target = SpiderLady;
                SpiderLady.transform.position = TempPositionS;
                SpiderLady.transform.rotation = TempRotationS;
                CurrentPlayer = SpiderLady;
                MapCanvasController.Instance.playerTransform = CurrentPlayer.transform;
                MiniMapCamera.Instance.Target = CurrentPlayer.transform;
                JstickClickChange(CurrentPlayer);
                if (AdsManager._PlayerprogressRef.MissionsCount >= 15)
                {
                    UIHandler.instance.GunAimImg.SetActive(false);
                    UIHandler.instance.GunShootImg.SetActive(false);
                }
                break;
            case 3: //RockMan
                Debug.LogError("RockMan");
                FadeInOutObj.SetActive(true);
                Vector3 TempPositionR = CurrentPlayer.transform.position;
                Quaternion TempRotationR = CurrentPlayer.transform.rotation;
                CurrentPlayer.SetActive(false);

                RockMan.SetActive(true);
                ThirdPersonCamera.instance.Target = RockMan;
                RockMan.transform.position = TempPositionR;
                RockMan.transform.rotation = TempRotationR;
                CurrentPlayer = RockMan;
                MapCanvasController.Instance.playerTransform = CurrentPlayer.transform;
                MiniMapCamera.Instance.Target = CurrentPlayer.transform;
                JstickClickChange(CurrentPlayer);
                if (AdsManager._PlayerprogressRef.MissionsCount >= 15)
                {
                    UIHandler.instance.GunAimImg.SetActive(false);
                    UIHandler.instance.GunShootImg.SetActive(false);
                }
                break;
        }
        Debug.LogError(CurrentPlayer);
        // Runs for every Nu, so the swap UI always closes after a click.
        UIHandler.instance.DisableCharSwap();
    }

    /// <summary>
    /// Points the joystick's pointer-down event at the JoystickClick of the given object's
    /// PlayerController.
    /// </summary>
    public void JstickClickChange(GameObject Gam)
    {
        Debug.LogError(Gam.name);
        EventTrigger trigger = CharJstick.GetComponent<EventTrigger>();
        EventTrigger.Entry entry = new EventTrigger.Entry();
        entry.eventID = EventTriggerType.PointerDown;
        // The lambda keeps Gam and looks up PlayerController on each press, so that component must
        // still be on Gam when the joystick is touched.
        entry.callback.AddListener((data) => { Gam.GetComponent<PlayerController>().JoystickClick(); });
        // Removing every old pointer-down entry first leaves exactly one handler. Without it, the
        // characters used before would also receive JoystickClick.
        trigger.triggers.RemoveAll(x => x.eventID == EventTriggerType.PointerDown);
        trigger.triggers.Add(entry);
    }

    /// <summary>
    /// Marks all three alternate characters as bought, saving after each flag, and closes all three
    /// purchase areas. It then returns the base character to the pose of the trigger named by
    /// SuperHeroName, as PlayerStartFromSuperHeroRoom does.
    /// </summary>
    public void UnlockAllSuperHerosBuy()
    {
        AdsManager._PlayerprogressRef.BlueJaint = 1;
        AdsManager.SaveData();
        AdsManager._PlayerprogressRef.SpiderLady = 1;
        AdsManager.SaveData();
        AdsManager._PlayerprogressRef.RockMan = 1;
        AdsManager.SaveData();

        BlueJaintAsserts.SetActive(false);
        BlueJaintTriggerObj.GetComponent<BoxCollider>().enabled = false;
        SpyderLadyAsserts.SetActive(false);
        SpyderLadyTriggerObj.GetComponent<BoxCollider>().enabled = false;
        RockManAsserts.SetActive(false);
        RockManTriggerObj.GetComponent<BoxCollider>().enabled = false;

        if (Audio.instance)
        {
            Audio.instance.BGMusic(Audio.instance.CityAmigence);
        }
        IsPlayerIn = false;
        FadeInOutObj.SetActive(true);
        CharParent.SetActive(true);
        RccCamera.SetActive(false);
        RccCanvas.SetActive(false);
        // Here the base character becomes the controlled object, not one of the newly bought
        // characters.
        if (SuperHeroName == "SpiderLady")
        {
            if (CharObj != null)
            {
                CharObj.transform.position = SpiderManTrigger.Pos;
                CharObj.transform.rotation = SpiderManTrigger.Rot;
            }
            else
            {
                InstantiatePlayer(SpiderManTrigger.Pos, SpiderManTrigger.Rot);
            }

        }
        if (SuperHeroName == "BlueJaint")
        {
            if (CharObj != null)
            {
                CharObj.transform.position = BlueJaintTrigger.Pos;
                CharObj.transform.rotation = BlueJaintTrigger.Rot;
            }
            else
            {
                InstantiatePlayer(BlueJaintTrigger.Pos, BlueJaintTrigger.Rot);
            }
        }
        if (SuperHeroName == "RockMan")
        {
            if (CharObj != null)
            {
                CharObj.transform.position = RockManTrigger.Pos;
                CharObj.transform.rotation = RockManTrigger.Rot;
            }
            else
            {
                InstantiatePlayer(RockManTrigger.Pos, RockManTrigger.Rot);
            }
        }
        CurrentPlayer = CharObj;
        PlayerReachedDown = true;
        MoveIntoTheScene();
        ObjButtonOn();
        UIHandler.instance.CashInfoOn();
        UIHandler.instance.UpdateCashTxt();
        ObjButton.GetComponent<UnityEngine.UI.Button>().interactable = true;
        TeleportButton.SetActive(true);
        MapCanvasController.Instance.playerTransform = CurrentPlayer.transform;
        MiniMapCamera.Instance.Target = CurrentPlayer.transform;
    }

    /// <summary>
    /// Buys BlueJaint and leaves the room as that character. The flag is saved first, so the
    /// purchase holds even if a later step fails.
    /// </summary>
    public void BuyedBlueJaint()
    {
        AdsManager._PlayerprogressRef.BlueJaint = 1;
        AdsManager.SaveData();
        Debug.LogError(AdsManager._PlayerprogressRef.BlueJaint + "Num");
        if (Audio.instance)
        {
            Audio.instance.BGMusic(Audio.instance.CityAmigence);
        }
        IsPlayerIn = false;
        BlueJaintAsserts.SetActive(false);
        BlueJaintTriggerObj.GetComponent<BoxCollider>().enabled = false;
        FadeInOutObj.SetActive(true);
        CharParent.SetActive(true);
        RccCamera.SetActive(false);
        RccCanvas.SetActive(false);
        // The base character is hidden and the bought hero takes its place at the pose its trigger
        // recorded.
        // Back from the hero room the scene is new, so the base character is made first.
        if (CharObj == null)
        {
            InstantiatePlayer(BlueJaintTrigger.Pos, BlueJaintTrigger.Rot);
        }
        // The base character is created if needed only to be hidden, so CharObj exists for later
        // swaps back through OnCharClick.
        CharObj.SetActive(false);

        BlueJaint.SetActive(true);
        ThirdPersonCamera.instance.Target = BlueJaint;
        BlueJaint.transform.position = BlueJaintTrigger.Pos;
        BlueJaint.transform.rotation = BlueJaintTrigger.Rot;

        CurrentPlayer = BlueJaint;
        PlayerReachedDown = true;
        MoveIntoTheScene();
        ObjButtonOn();
        UIHandler.instance.CashInfoOn();
        UIHandler.instance.UpdateCashTxt();
        ObjButton.GetComponent<UnityEngine.UI.Button>().interactable = true;
        TeleportButton.SetActive(true);
        MapCanvasController.Instance.playerTransform = CurrentPlayer.transform;
        MiniMapCamera.Instance.Target = CurrentPlayer.transform;
        // Rebinds the joystick, because InstantiatePlayer wired it to the base character.
        JstickClickChange(CurrentPlayer);
    }

    /// <summary>
    /// Same order as BuyedBlueJaint, for SpiderLady at the pose stored by SpiderManTrigger.
    /// </summary>
    public void BuyedSpyderLady()
    {
        AdsManager._PlayerprogressRef.SpiderLady = 1;
        AdsManager.SaveData();
        if (Audio.instance)
        {
            Audio.instance.BGMusic(Audio.instance.CityAmigence);
        }
        SpyderLadyAsserts.SetActive(false);
        SpyderLadyTriggerObj.GetComponent<BoxCollider>().enabled = false;
        IsPlayerIn = false;
        FadeInOutObj.SetActive(true);
        CharParent.SetActive(true);
        RccCamera.SetActive(false);
        RccCanvas.SetActive(false);
        // Back from the hero room the scene is new, so the base character is made first.
        if (CharObj == null)
        {
            InstantiatePlayer(SpiderManTrigger.Pos, SpiderManTrigger.Rot);
        }
        CharObj.SetActive(false);

        SpiderLady.SetActive(true);
        ThirdPersonCamera.instance.Target = SpiderLady;
        SpiderLady.transform.position = SpiderManTrigger.Pos;
        SpiderLady.transform.rotation = SpiderManTrigger.Rot;

        CurrentPlayer = SpiderLady;
        PlayerReachedDown = true;
        MoveIntoTheScene();
        ObjButtonOn();
        UIHandler.instance.CashInfoOn();
        UIHandler.instance.UpdateCashTxt();
        ObjButton.GetComponent<UnityEngine.UI.Button>().interactable = true;
        TeleportButton.SetActive(true);
        MapCanvasController.Instance.playerTransform = CurrentPlayer.transform;
        MiniMapCamera.Instance.Target = CurrentPlayer.transform;
        JstickClickChange(CurrentPlayer);
    }

    /// <summary>
    /// Same order as BuyedBlueJaint, for RockMan at the pose stored by RockManTrigger.
    /// </summary>
    public void BuyedRockMan()
    {
        AdsManager._PlayerprogressRef.RockMan = 1;
        AdsManager.SaveData();
        if (Audio.instance)
        {
            Audio.instance.BGMusic(Audio.instance.CityAmigence);
        }
        IsPlayerIn = false;
        RockManAsserts.SetActive(false);
        RockManTriggerObj.GetComponent<BoxCollider>().enabled = false;
        FadeInOutObj.SetActive(true);
        CharParent.SetActive(true);
        RccCamera.SetActive(false);
        RccCanvas.SetActive(false);
        // Back from the hero room the scene is new, so the base character is made first.
        if (CharObj == null)
        {
            InstantiatePlayer(RockManTrigger.Pos, RockManTrigger.Rot);
        }
        CharObj.SetActive(false);

        RockMan.SetActive(true);
        ThirdPersonCamera.instance.Target = RockMan;
        RockMan.transform.position = RockManTrigger.Pos;
        RockMan.transform.rotation = RockManTrigger.Rot;

        CurrentPlayer = RockMan;
        PlayerReachedDown = true;
        MoveIntoTheScene();
        ObjButtonOn();
        UIHandler.instance.CashInfoOn();
        UIHandler.instance.UpdateCashTxt();
        ObjButton.GetComponent<UnityEngine.UI.Button>().interactable = true;
        TeleportButton.SetActive(true);
        MapCanvasController.Instance.playerTransform = CurrentPlayer.transform;
        MiniMapCamera.Instance.Target = CurrentPlayer.transform;
        JstickClickChange(CurrentPlayer);
    }

    /// <summary>
    /// Resumes play from the saved point at home. It puts the base character at
    /// StandUpCharacterMain, hides the getting-up character, refills the objective counters, clears
    /// PlayerSaving and saves.
    /// </summary>
    public void AllowSavedPoint()
    {
        if (Audio.instance)
        {
            Audio.instance.BGMusic(Audio.instance.CityAmigence);
        }
        IsPlayerIn = false;
        FadeInOutObj.SetActive(true);
        RccCamera.SetActive(false);
        RccCanvas.SetActive(false);
        CharParent.SetActive(true);
        if (CharObj != null)
        {
            CharObj.transform.position = StandUpCharacterMain.transform.position;
            CharObj.transform.rotation = StandUpCharacterMain.transform.rotation;

        }
        else
        {
            InstantiatePlayer(StandUpCharacterMain.transform.position,StandUpCharacterMain.transform.rotation);
        }

        CurrentPlayer = CharObj;
        PlayerReachedDown = true;
        GetUpCharacterOff();
        // Objectives inside the configured list take their fixed counts. Once CurrentObjective
        // reaches the list length, each counter is drawn at random between the configured minimum
        // and maximum. For example, with 5 objectives, index 3 copies objective 3 and index 5
        // rolls random counts.
        if (AdsManager._PlayerprogressRef.CurrentObjective < Objective.instance.objectiveData.objectives.Count)
        {
            AdsManager._PlayerprogressRef.CurrentObjectiveProgress.CoinsCount =
                Objective.instance.objectiveData.objectives[AdsManager._PlayerprogressRef.CurrentObjective].CoinsCount;
            AdsManager._PlayerprogressRef.CurrentObjectiveProgress.BenchsCount =
                Objective.instance.objectiveData.objectives[AdsManager._PlayerprogressRef.CurrentObjective].BenchsCount;
            AdsManager._PlayerprogressRef.CurrentObjectiveProgress.PolesCount =
                Objective.instance.objectiveData.objectives[AdsManager._PlayerprogressRef.CurrentObjective].PolesCount;
            AdsManager._PlayerprogressRef.CurrentObjectiveProgress.TreesCount =
                Objective.instance.objectiveData.objectives[AdsManager._PlayerprogressRef.CurrentObjective].TreesCount;
        }
        else
        {
            AdsManager._PlayerprogressRef.CurrentObjectiveProgress.CoinsCount = Random.Range(Objective.instance.objectiveData.coinsCountMin,
                Objective.instance.objectiveData.coinsCountMax);
            AdsManager._PlayerprogressRef.CurrentObjectiveProgress.BenchsCount = Random.Range(Objective.instance.objectiveData.benchesCountMin,
                Objective.instance.objectiveData.benchesCountMax);
            AdsManager._PlayerprogressRef.CurrentObjectiveProgress.PolesCount = Random.Range(Objective.instance.objectiveData.polesCountMin,
                Objective.instance.objectiveData.polesCountMax);
            AdsManager._PlayerprogressRef.CurrentObjectiveProgress.TreesCount = Random.Range(Objective.instance.objectiveData.treesCountMin,
                Objective.instance.objectiveData.treesCountMax);
        }
        // Clears PlayerSaving in the same save as the new counters, so both are stored together.
        AdsManager._PlayerprogressRef.PlayerSaving = 0;
        AdsManager.SaveData();
        MoveIntoTheScene();
        ObjButtonOn();
        UIHandler.instance.CashInfoOn();
        UIHandler.instance.UpdateCashTxt();
        ObjButton.GetComponent<UnityEngine.UI.Button>().interactable = true;
        TeleportButton.SetActive(true);
        MapCanvasController.Instance.playerTransform = CurrentPlayer.transform;
        MiniMapCamera.Instance.Target = CurrentPlayer.transform;
        if (AdsManager._PlayerprogressRef.MissionsCount >= 15)
        {
            UIHandler.instance.GunAimImg.SetActive(true);
            UIHandler.instance.GunShootImg.SetActive(true);
        }
    }

    /// <summary>
    /// Puts the base character at the stunt zone entry point after a purchase inside. If the player
    /// was driving (tag "Player"), that car object is destroyed before control passes to the
    /// character.
    /// </summary>
    public void AllowCharacter()
    {
        IsPlayerIn = false;
        Debug.LogError(CurrentPlayer);
        UIHandler.instance.StuntZonePopUp.SetActive(false);
        FadeInOutObj.SetActive(true);
        RccCamera.SetActive(false);
        RccCanvas.SetActive(false);
        CharParent.SetActive(true);
        if (CharObj != null)
        {
            CharObj.transform.position = StuntZoneStartingPointAfterPurchaseInside.transform.position;
            CharObj.transform.rotation = StuntZoneStartingPointAfterPurchaseInside.transform.rotation;
        }
        else
        {
            InstantiatePlayer(StuntZoneStartingPointAfterPurchaseInside.transform.position, StuntZoneStartingPointAfterPurchaseInside.transform.rotation);
        }
        // The tag is read after CharObj may have been created, but CurrentPlayer still holds the
        // previous object at this point, so this tests what the player was controlling before.
        if (CurrentPlayer.tag == "Player")
        {
            Destroy(CurrentPlayer);
        }
        CurrentPlayer = CharObj;
        MapCanvasController.Instance.playerTransform = CurrentPlayer.transform;
        MiniMapCamera.Instance.Target = CurrentPlayer.transform;
    }

    /// <summary>
    /// Writes the given number straight to the UIHandler cash label, without reading CostsManager.
    /// </summary>
    public void CashUpdateOnHelp(int N)
    {
        UIHandler.instance.TotalCashTxt.text = N.ToString();
    }
    /// <summary>
    /// Nu indexes HelpKeys, so valid values are 0 to 7. The key is turned into text for the current
    /// language.
    /// </summary>
    public void HelpDisplay(int Nu)
    {
        HelpObj.SetActive(true);
        HelpText.text = LanguageHandler.GetCurrentLanguageText(HelpKeys[Nu]);
    }
    /// <summary>
    /// Sets the climb input flag on CurrentPlayer's CharacterMotor, so this only works while the
    /// player is on foot.
    /// </summary>
    public void OnClimbButtonClick()
    {
        CurrentPlayer.GetComponent<CharacterMotor>()._isSpaceDown = true;
    }

    private string[] MissionsHelpDisplay = { "Unlock the red car on the Ramp & drive to the garage", "Sell the red car & get cash.",
        "Use the teleport & go to fight club.","Use the cash to unlock fight club.","Win the fight to earn more cash.",
        "Exit fight club & pick a  car.", "Go to the outfit to have a fresh look", "Meet a drug dealer and Make a deal.",
        "Use teleport to meet maria in Dino World.","Find Maria in Dino World,Handover briefcase to maria and earn cash.",
       "Return home and save your progress.","Drive a Car and meet John to Get Parcel.",
        "Deliver the parcel  to waren near beach.","Search for a gun at the beach.","Find the John & Kill him.","Pay & Enter Archery Zone.",
         "Go to Super Hero Zone,Search red box in super hero zone.","Deliver the red box to sam & Get 1000 Cash. ",
        "Unlock the new wheel from the ramp."
                                                              };
    /// <summary>
    /// One localization key per mission, in mission order. NextMissionDisplay reads index
    /// MissionsCount - 1, so a count of 8 shows the drug dealer key, which matches the DrugDealer
    /// that SetMissions turns on at 8.
    /// </summary>
    private string[] MissionsHelpDisplayKeys =
{
    "UnlocktheredcarontheRampdrivetothegarage",
    "Selltheredcargetcash",
    "Usetheteleportgotofightclub",
    "Usethecashtounlockfightclub",
    "Winthefighttoearnmorecash",
    "Exitfightclubpickacar",
    "gotheoutfittohaveafreshlook",
    "meetadrugdealerandMakeadeal",
    "UseteleporttomeetmariainDinoWorld",
    "FindMariainDinoWorldHandoverbriefcasetomariaandearncash",
    "Returnhomeandsaveyourprogress",
    "DriveaCarandmeetJohntoGetParcel",
    "Delivertheparceltowarennearbeach",
    "Searchforagunatthebeach",
    "FindtheJohnKillhim",
    "PayEnterArcheryZone",
    "GotoSuperHeroZoneSearchredboxinsuperherozone",
    "DelivertheredboxtosamGet1000Cash",
    "Unlockthenewwheelfromtheramp"
};
    private string[] Help = {"Welcome to the Hollywood Gangster city. Go to Outfit Store for your Crazy look..","WOW! You look awesome. Pick your car and have fun...",
        "you can click on exit to abort.Enjoy your drive.. ", "Collect cash to get entry pass of the Dino world..",
        "Amazing!! welcome to dino world Your task is to collect the briefcase","Surprise!! teleport icon activated, tap to enter into different worlds.",
         "Tap On The icon To see Your Missions.", "Follow the icon shown in the Map , To save your Game Progress"};
    /// <summary>
    /// Eight help keys used by HelpDisplay and ImageHelpDisplay. Index 0 opens the tutorial, 6 is
    /// shown when Help is 1 in SetCharPosition, and 7 comes from SavePointHelp.
    /// </summary>
    private string[] HelpKeys =
{
    "WelcometotheHollywoodGangstercityGotoOutfitStoreforyourCrazylook",
    "WOWYoulookawesomePickyourcarandhavefun",
    "youcanclickonexittoabortEnjoyyourdrive",
    "CollectcashtogetentrypassoftheDinoworld",
    "AmazingwelcometodinoworldYourtaskistocollectthebriefcase",
    "Surprise!teleporticonactivatedtaptoenterintodifferentworlds",
    "TapOnTheiconToseeYourMissions",
    "FollowtheiconshownintheMapTosaveyourGameProgress"

};
    /// <summary>
    /// Same lookup as HelpDisplay, but for the image help panel. Num must be 0 to 7.
    /// </summary>
    public void ImageHelpDisplay(int Num)
    {
        ImageHelp.SetActive(true);
        ImageHelpText.text = LanguageHandler.GetCurrentLanguageText(HelpKeys[Num]);
    }

    /// <summary>
    /// Lands the character at the spawn marker Obj and sets up the UI for the tutorial state. It
    /// then fills the objective counters, may spawn the dino teleport, and checks the
    /// vehicle-unlock missions. Obj is hidden at the end, so each marker is used once.
    /// </summary>
    public void SetCharPosition(GameObject Obj)
    {
        // Controls are turned off and PlayerReachedDown is set before MoveIntoTheScene below,
        // which only animates once the flag is true.
        FinalCameraAngle.instance.AllControlsOff();
        PlayerReachedDown = true;
        SetMissions();
        if (PlayerPrefs.GetInt("Help") >= 1)
        {
            OutFitPointer.SetActive(false);
            MapUiGameObj.SetActive(false);
            SpecialButton.GetComponent<UnityEngine.UI.Button>().interactable = true;
        }
        // Help 0 is the first-visit tutorial: teleport and objective buttons are visible but not
        // clickable, the outfit pointer and coin info show, and help text 0 opens. The objective
        // counters are not filled on this path.
        if (PlayerPrefs.GetInt("Help") == 0)
        {
            Debug.LogError("Didnt Assigned");
            TeleportButton.SetActive(true);
            OutFitPointer.SetActive(true);

            // The teleport is shown but kept non-interactive, so it stays visible without being
            // usable until the tutorial moves on.
            TeleportButton.GetComponent<UnityEngine.UI.Button>().interactable = false;
            MoveIntoTheScene();
            ObjButtonOn();
            ObjButton.GetComponent<UnityEngine.UI.Button>().interactable = false;
            HelpCoinsInfo.SetActive(true);

            HelpDisplay(0);
            SpecialButton.GetComponent<UnityEngine.UI.Button>().interactable = false;
        }
        else
        {
            OutFitPointer.SetActive(false);
            // Help 1 runs once. It restores the dummy cars, shows help 6, pulses the objective
            // button, schedules the save-point hint after ten seconds and moves Help to 2, so
            // later landings skip this block.
            if (PlayerPrefs.GetInt("Help") == 1)
            {
                if (!DummyCars.activeInHierarchy)
                {
                    if (!MenuManager.IsMultiplayer)
                    {
                        DummyCars.SetActive(true);
                    }
                    else
                    {
                        // In multiplayer the dummy cars are switched through their photon view, so
                        // the change is sent over the network.
                        GamePlayNetwork.Instance.OnActiveStateChange(DummyCars.GetPhotonView(), true);
                    }
                }

                HelpDisplay(6);
                // A looping punch-scale tween on the objective button. StopLoop is what ends it
                // and hides the badge turned on next.
                iTween.PunchScale(ObjButton, iTween.Hash("x", 0.5f, "y", 0.5f, "time", 1.0f, "looptype",
               iTween.LoopType.loop, "ignoretimescale", true));
                ObjButton.transform.GetChild(0).gameObject.SetActive(true);
                Invoke("SavePointHelp", 10);
                PlayerPrefs.SetInt("Help", 2);

            }
            MoveIntoTheScene();
            ObjButtonOn();
            UIHandler.instance.CashInfoOn();
            ObjButton.GetComponent<UnityEngine.UI.Button>().interactable = true;
            TeleportButton.SetActive(true);
            Debug.LogError(" Assigned");
            // Same refill as in AllowSavedPoint: fixed counts while CurrentObjective is inside the
            // list, random counts once it reaches the end.
            if (AdsManager._PlayerprogressRef.CurrentObjective < Objective.instance.objectiveData.objectives.Count)
            {
                AdsManager._PlayerprogressRef.CurrentObjectiveProgress.CoinsCount =
                    Objective.instance.objectiveData.objectives[AdsManager._PlayerprogressRef.CurrentObjective].CoinsCount;
                AdsManager._PlayerprogressRef.CurrentObjectiveProgress.BenchsCount =
                    Objective.instance.objectiveData.objectives[AdsManager._PlayerprogressRef.CurrentObjective].BenchsCount;
                AdsManager._PlayerprogressRef.CurrentObjectiveProgress.PolesCount =
                    Objective.instance.objectiveData.objectives[AdsManager._PlayerprogressRef.CurrentObjective].PolesCount;
                AdsManager._PlayerprogressRef.CurrentObjectiveProgress.TreesCount =
                    Objective.instance.objectiveData.objectives[AdsManager._PlayerprogressRef.CurrentObjective].TreesCount;
            }
            else
            {
                AdsManager._PlayerprogressRef.CurrentObjectiveProgress.CoinsCount = Random.Range(Objective.instance.objectiveData.coinsCountMin,
                    Objective.instance.objectiveData.coinsCountMax);
                AdsManager._PlayerprogressRef.CurrentObjectiveProgress.BenchsCount = Random.Range(Objective.instance.objectiveData.benchesCountMin,
                    Objective.instance.objectiveData.benchesCountMax);
                AdsManager._PlayerprogressRef.CurrentObjectiveProgress.PolesCount = Random.Range(Objective.instance.objectiveData.polesCountMin,
                    Objective.instance.objectiveData.polesCountMax);
                AdsManager._PlayerprogressRef.CurrentObjectiveProgress.TreesCount = Random.Range(Objective.instance.objectiveData.treesCountMin,
                    Objective.instance.objectiveData.treesCountMax);
            }
        }
        M_Camera.SetActive(false);
        CharParent.SetActive(true);
        // An existing character is moved without changing its rotation. A new one is created with
        // both the marker's position and rotation.
        if (CharObj != null)
        {
            CharObj.transform.position = Obj.transform.position;
        }
        else
        {
            InstantiatePlayer(Obj.transform.position, Obj.transform.rotation);
        }

        CurrentPlayer = CharObj;
        // Spawns the dino teleport when the coins are collected but the dino zone has not been
        // entered yet.
        if (PlayerPrefs.GetInt("OnlyCoins") == 1 && PlayerPrefs.GetInt("PlayerEnterdDinoZone") == 0)
        {
            GenerateDinoTeleport();
        }
        MapCanvasController.Instance.playerTransform = CurrentPlayer.transform;
        MiniMapCamera.Instance.Target = CurrentPlayer.transform;
        Obj.SetActive(false);
        // Mission 20 without all vehicles unlocked only shows the task-complete UI. At 19 with
        // AllVeh set, the count is raised to 20, saved and completed. The 20 check runs first, so
        // a count raised from 19 here does not trigger it a second time.
        if (AdsManager._PlayerprogressRef.MissionsCount == 20 && PlayerPrefs.GetInt("AllVeh") == 0)
        {
            UIHandler.instance.CallTaskComplete();
        }
        if (AdsManager._PlayerprogressRef.MissionsCount == 19 && PlayerPrefs.GetInt("AllVeh") == 1)
        {
            AdsManager._PlayerprogressRef.MissionsCount++;
            AdsManager.SaveData();
            UIHandler.instance.CallTaskComplete();
        }
        // From mission 15 on, the gun buttons show whenever the character lands here.
        if (AdsManager._PlayerprogressRef.MissionsCount >= 15)
        {
            UIHandler.instance.GunAimImg.SetActive(true);
            UIHandler.instance.GunShootImg.SetActive(true);
        }
    }

    /// <summary>
    /// Drops a copy of HelpDinoTeleport 8 units along the controlled object's facing. For example,
    /// a player at (10, 0, 0) facing +z gets it at (10, 0, 8). When the player is in a car (tag
    /// "Player"), the car's velocity is zeroed first.
    /// </summary>
    public void GenerateDinoTeleport()
    {
        if (CurrentPlayer.transform.tag == "Player")
        {
            CurrentPlayer.GetComponent<Rigidbody>().velocity = Vector3.zero;
        }
        // The copy is parented only while its pose is set. SetParent(null) keeps the world pose,
        // so it ends up at the scene root with identity rotation.
        GameObject Instancedteleport = Instantiate(HelpDinoTeleport);
        Instancedteleport.transform.parent = CurrentPlayer.transform.root;
        Instancedteleport.transform.position = CurrentPlayer.transform.position +
            CurrentPlayer.transform.forward * 8f;
        Instancedteleport.transform.rotation = Quaternion.identity;

        Instancedteleport.transform.SetParent(null);
    }

    /// <summary>
    /// Creates the base character over the network and connects it to the shared camera, joystick,
    /// drive and play buttons and gun buttons. CharObj and MainCharObj both point at the result
    /// afterwards.
    /// </summary>
    public void InstantiatePlayer(Vector3 positionTransform, Quaternion rotationTransform)
    {
        // PhotonNetwork.Instantiate loads the prefab by path from a Resources folder, so
        // ThirdPersonCharacter must sit under Resources/Prefabs.
        CharObj = PhotonNetwork.Instantiate(Path.Combine("Prefabs", "ThirdPersonCharacter"), positionTransform, rotationTransform, 0);
        // Other methods compare against this exact name to tell the base character from the
        // alternates. Renaming it changes which character gets the gun buttons.
        CharObj.name = "character@T-Pose_New_V01";
        MainCharObj = CharObj;
        GamePlayNetwork.Instance.MyPlayerController = CharObj;
        ThirdPersonCamera.instance.Target = CharObj;
        CharObj.GetComponent<PlayerController>().followingCamera = ThirdPersonCamera.instance.gameObject;
        CustTrigger.Instance.AllNonCustObjects[1] = CharObj;
        CharObj.GetComponent<PlayerController>().joystick = PlayerControllerElements.Instance.JoyStick;

        // Adds a pointer-down entry without removing older ones. Later calls to JstickClickChange
        // clear these entries and leave a single one.
        EventTrigger trigger = PlayerControllerElements.Instance.JoyStick.GetComponent<EventTrigger>();
        EventTrigger.Entry entry = new EventTrigger.Entry();
        entry.eventID = EventTriggerType.PointerDown;
        // This lambda reads the CharObj field at press time, so it follows whatever CharObj points
        // to then.
        entry.callback.AddListener((data) => { CharObj.GetComponent<PlayerController>().JoystickClick(); });
        trigger.triggers.Add(entry);

        CharObj.GetComponent<PlayerController>().jstickdir = PlayerControllerElements.Instance.JoyStickDirectionArrow;
        CharObj.GetComponent<PlayerController>().startdrivebtn = PlayerControllerElements.Instance.StartDriveButton;
        CharObj.GetComponent<PlayerController>().charactercontrols = PlayerControllerElements.Instance.CharacterControlls;



        CharObj.GetComponent<TpsChar>().PlayButton = PlayerControllerElements.Instance.PlayButton;
        // The play button lambda also reads CharObj when clicked. The two gun listeners below are
        // bound to this character's component instances at the moment they are added.
        PlayerControllerElements.Instance.PlayButton.GetComponent<Button>().onClick.AddListener(() => {
            CharObj.GetComponent<TpsChar>().OnLetsGo();
        });
        UIHandler.instance.GunAimImg.GetComponent<Button>().onClick.AddListener(CharObj.GetComponent<TpsChar>().OnGunClick);
        UIHandler.instance.GunShootImg.GetComponent<Button>().onClick.AddListener(CharObj.GetComponent<CharacterMotor>().InputFire);
    }

    /// <summary>
    /// Turns on the mission character or prop that belongs to the current MissionsCount: 8 drug
    /// dealer, 10 Maria, 13 Waren, 14 beach gun, 15 John as target, 17 red box, 18 Sam. Other
    /// counts change nothing here.
    /// </summary>
    public void SetMissions()
    {
        if (AdsManager._PlayerprogressRef.MissionsCount == 8)
        {
            DrugDealer.SetActive(true);
        }
        if (AdsManager._PlayerprogressRef.MissionsCount == 10)
        {
            Maria.SetActive(true);
        }
        if (AdsManager._PlayerprogressRef.MissionsCount == 13)
        {
            Waren.SetActive(true);
        }
        if (AdsManager._PlayerprogressRef.MissionsCount == 14)
        {
            GunAtBeach.SetActive(true);
        }
        if(AdsManager._PlayerprogressRef.MissionsCount == 15)
        {
            JohnToKill.SetActive(true);
        }
        if(AdsManager._PlayerprogressRef.MissionsCount == 17)
        {
            RedBoxInSuperHero.SetActive(true);
        }
        if(AdsManager._PlayerprogressRef.MissionsCount == 18)
        {
            Sam.SetActive(true);
        }
    }

    /// <summary>
    /// Puts the pet 5 units along world +z from the controlled object, not along its facing. A
    /// player at (2, 0, 3) gets the pet at (2, 0, 8).
    /// </summary>
    public void DelayDogPosition()
    {
        TpsChar.instance.Pet.transform.position = CurrentPlayer.transform.position + new Vector3(0f, 0f, 5f);
    }

    /// <summary>
    /// Scheduled ten seconds after help 6 by SetCharPosition. It shows image help 7.
    /// </summary>
    public void SavePointHelp()
    {
        ImageHelpDisplay(7);
    }
    /// <summary>
    /// Ends the pulse started in SetCharPosition and hides the badge that was turned on beside it.
    /// </summary>
    public void StopLoop()
    {
        iTween.Stop(ObjButton);
        ObjButton.transform.GetChild(0).gameObject.SetActive(false);
    }

    /// <summary>
    /// Plays the panel's Move trigger only after the player has reached the ground and an Animator
    /// is assigned. The _Cond variants below fire their triggers without these checks.
    /// </summary>
    public void MoveIntoTheScene()
    {
        if (PlayerReachedDown && anim)
        {
            anim.SetTrigger("Move");
        }
    }

    public void MoveIntoScene_Cond()
    {
        Debug.LogError("IntoScene");
        anim.SetTrigger("Move");
    }

    public void MoveOutScene_Cond()
    {
        Debug.LogError("OutScene");
        anim.SetTrigger("MoveRight");
    }

    /// <summary>
    /// Logs the click and asks AdsManager for a rewarded video of type RewardCar. The car is placed
    /// in OnSpecialCarvideoSuccess.
    /// </summary>
    public void OnSpecialCarButtonRewardVideo()
    {
        CrashlyticsHandler.TrackCustomEvent("Get A Car Click", null);
        AdsManager.Instance.ShowRewardedVideo(RewardType.RewardCar);
    }

    /// <summary>
    /// Places the scene's SpecialCar beside the player, but only while the player is on foot (tag
    /// "Tps").
    /// </summary>
    public void OnSpecialCarvideoSuccess()
    {
        if (CurrentPlayer.tag == "Tps")
        {
            SpecialCarDummyPrefab = SpecialCar;
            SpecialCarDummyPrefab.transform.parent = CurrentPlayer.transform.root;
            // Six units along the facing in x and z at the player's height. Because y is kept,
            // looking up or down does not lift or sink the car.
            SpecialCarDummyPrefab.transform.position = new Vector3(CurrentPlayer.transform.position.x + CurrentPlayer.transform.forward.x * 6f,
                CurrentPlayer.transform.position.y, CurrentPlayer.transform.position.z + CurrentPlayer.transform.forward.z * 6f);
            SpecialCarDummyPrefab.transform.rotation = Quaternion.identity;
            SpecialCar.transform.GetChild(5).gameObject.SetActive(true);
            // Unparenting keeps the world pose, so the brief parenting above leaves SpecialCar at
            // the scene root in the computed place.
            SpecialCarDummyPrefab.transform.SetParent(null);
        }
    }

    /// <summary>
    /// The same UpdateLifting call is used to pick up and, in OnThrowClick, to throw. The throw
    /// button appears 0.7 seconds after the lift.
    /// </summary>
    public void OnLiftClick()
    {
        Debug.LogError(CurrentPlayer.name);
        CurrentPlayer.GetComponent<CharacterMotor>().UpdateLifting();
        Invoke("ShowThrowButton", 0.7f);
    }
    public void ShowThrowButton()
    {
        ThrowButton.SetActive(true);
    }

    /// <summary>
    /// Calls UpdateLifting a second time to throw, hides the throw button and allows character
    /// swapping again.
    /// </summary>
    public void OnThrowClick()
    {
        Debug.LogError(CurrentPlayer.name);
        CurrentPlayer.GetComponent<CharacterMotor>().UpdateLifting();
        ThrowButton.SetActive(false);
        CharSwapButtonCheck(true);
    }

    /// <summary>
    /// Shows John at mission 12 (drive a car and meet John). CarCanGo does the same check when a
    /// car is entered.
    /// </summary>
    public void Mission12JohnTrue()
    {
        if(AdsManager._PlayerprogressRef.MissionsCount == 12)
        {
          John.SetActive(true);
        }
    }

      /// <summary>
      /// Plays the panel's MoveRight trigger once the player has reached the ground. Unlike
      /// MoveIntoTheScene it does not check anim for null.
      /// </summary>
      public void MoveOutOftheScene()
    {
        if (PlayerReachedDown)
        {
            anim.SetTrigger("MoveRight");
        }
    }

    /// <summary>
    /// Swaps the parked car TpsChar.FinalVehName for a drivable copy at TpsChar.FinalVehTransform
    /// and FinalVehRotation. It then makes that copy the controlled object and turns on the driving
    /// camera and canvas.
    /// </summary>
    public void CarCanGo()
    {
        IsPlayerIn = true;
        // Mission 6 (exit the fight club and pick a car) is completed by getting into a car: the
        // count moves to 7, is saved and shows task complete.
        if (AdsManager._PlayerprogressRef.MissionsCount == 6)
        {
            AdsManager._PlayerprogressRef.MissionsCount++;
            AdsManager.SaveData();
            UIHandler.instance.CallTaskComplete();
        }
        if(AdsManager._PlayerprogressRef.MissionsCount == 12)
        {
            John.SetActive(true);
        }
        // The parked car's name picks the prefab: "Cn" uses FinalPrefabs[n-1] in single player,
        // and in multiplayer the network prefab of the same name under Prefabs. A name outside C1
        // to C17 spawns nothing and leaves CurrentPlayer as it was.
        switch (TpsChar.FinalVehName.name)
        {
            // Each case hides the parked car (directly or through its photon view), spawns the
            // copy and points CurrentPlayer, map, minimap and driving camera at it. C7 differs
            // only in the order of these steps.
            case "C1":
                if (!MenuManager.IsMultiplayer)
                {
                    TpsChar.FinalVehName.SetActive(false);
                }
                else
                {
                    GamePlayNetwork.Instance.OnActiveStateChange(TpsChar.FinalVehName.GetPhotonView(), false);
                }
                if (!MenuManager.IsMultiplayer)
                {
                    F_Car = Instantiate(FinalPrefabs[0], TpsChar.FinalVehTransform, TpsChar.FinalVehRotation);
                }
                else
                {
                    // Photon loads Prefabs/<name> from Resources, so each multiplayer car prefab
                    // must share its parked car's name.
                    F_Car = PhotonNetwork.Instantiate(Path.Combine("Prefabs", TpsChar.FinalVehName.name), TpsChar.FinalVehTransform,
                        TpsChar.FinalVehRotation, 0);
                }
                CurrentPlayer = F_Car;
                MapCanvasController.Instance.playerTransform = CurrentPlayer.transform;
                MiniMapCamera.Instance.Target = CurrentPlayer.transform;
                RccCamera.SetActive(true);
                RCC_Camera.obj.SetPlayerCar(F_Car);
                RccCanvas.SetActive(true);
                break;
            case "C2":
                if (!MenuManager.IsMultiplayer)
                {
                    TpsChar.FinalVehName.SetActive(false);
                }
                else
                {
                    GamePlayNetwork.Instance.OnActiveStateChange(TpsChar.FinalVehName.GetPhotonView(), false);
                }
                if (!MenuManager.IsMultiplayer)
                {
                    F_Car = Instantiate(FinalPrefabs[1], TpsChar.FinalVehTransform, TpsChar.FinalVehRotation);
                }
                else
                {
                    F_Car = PhotonNetwork.Instantiate(Path.Combine("Prefabs", TpsChar.FinalVehName.name), TpsChar.FinalVehTransform,
                        TpsChar.FinalVehRotation, 0);
                }
                CurrentPlayer = F_Car;
                MapCanvasController.Instance.playerTransform = CurrentPlayer.transform;
                MiniMapCamera.Instance.Target = CurrentPlayer.transform;
                RccCamera.SetActive(true);
                RCC_Camera.obj.SetPlayerCar(F_Car);
                RccCanvas.SetActive(true);
                break;
            case "C3":
                if (!MenuManager.IsMultiplayer)
                {
                    TpsChar.FinalVehName.SetActive(false);
                }
                else
                {
                    GamePlayNetwork.Instance.OnActiveStateChange(TpsChar.FinalVehName.GetPhotonView(), false);
                }
                if (!MenuManager.IsMultiplayer)
                {
                    F_Car = Instantiate(FinalPrefabs[2], TpsChar.FinalVehTransform, TpsChar.FinalVehRotation);
                }
                else
                {
                    F_Car = PhotonNetwork.Instantiate(Path.Combine("Prefabs", TpsChar.FinalVehName.name), TpsChar.FinalVehTransform,
                        TpsChar.FinalVehRotation, 0);
                }
                CurrentPlayer = F_Car;
                MapCanvasController.Instance.playerTransform = CurrentPlayer.transform;
                MiniMapCamera.Instance.Target = CurrentPlayer.transform;
                RccCamera.SetActive(true);
                RCC_Camera.obj.SetPlayerCar(F_Car);
                RccCanvas.SetActive(true);
                break;
            case "C4":
                if (!MenuManager.IsMultiplayer)
                {
                    TpsChar.FinalVehName.SetActive(false);
                }
                else
                {
                    GamePlayNetwork.Instance.OnActiveStateChange(TpsChar.FinalVehName.GetPhotonView(), false);
                }
                if (!MenuManager.IsMultiplayer)
                {
                    F_Car = Instantiate(FinalPrefabs[3], TpsChar.FinalVehTransform, TpsChar.FinalVehRotation);
                }
                else
                {
                    F_Car = PhotonNetwork.Instantiate(Path.Combine("Prefabs", TpsChar.FinalVehName.name), TpsChar.FinalVehTransform,
                        TpsChar.FinalVehRotation, 0);
                }
                CurrentPlayer = F_Car;
                MapCanvasController.Instance.playerTransform = CurrentPlayer.transform;
                MiniMapCamera.Instance.Target = CurrentPlayer.transform;
                RccCamera.SetActive(true);
                RCC_Camera.obj.SetPlayerCar(F_Car);
                RccCanvas.SetActive(true);
                break;
            case "C5":
                if (!MenuManager.IsMultiplayer)
                {
                    TpsChar.FinalVehName.SetActive(false);
                }
                else
                {
                    GamePlayNetwork.Instance.OnActiveStateChange(TpsChar.FinalVehName.GetPhotonView(), false);
                }
                if (!MenuManager.IsMultiplayer)
                {
                    F_Car = Instantiate(FinalPrefabs[4], TpsChar.FinalVehTransform, TpsChar.FinalVehRotation);
                }
                else
                {
                    F_Car = PhotonNetwork.Instantiate(Path.Combine("Prefabs", TpsChar.FinalVehName.name), TpsChar.FinalVehTransform,
                        TpsChar.FinalVehRotation, 0);
                }
                CurrentPlayer = F_Car;
                MapCanvasController.Instance.playerTransform = CurrentPlayer.transform;
                MiniMapCamera.Instance.Target = CurrentPlayer.transform;
                RccCamera.SetActive(true);
                RCC_Camera.obj.SetPlayerCar(F_Car);
                RccCanvas.SetActive(true);
                break;
            case "C6":
                if (!MenuManager.IsMultiplayer)
                {
                    TpsChar.FinalVehName.SetActive(false);
                }
                else
                {
                    GamePlayNetwork.Instance.OnActiveStateChange(TpsChar.FinalVehName.GetPhotonView(), false);
                }
                if (!MenuManager.IsMultiplayer)
                {
                    F_Car = Instantiate(FinalPrefabs[5], TpsChar.FinalVehTransform, TpsChar.FinalVehRotation);
                }
                else
                {
                    F_Car = PhotonNetwork.Instantiate(Path.Combine("Prefabs", TpsChar.FinalVehName.name), TpsChar.FinalVehTransform,
                        TpsChar.FinalVehRotation, 0);
                }
                CurrentPlayer = F_Car;
                MapCanvasController.Instance.playerTransform = CurrentPlayer.transform;
                MiniMapCamera.Instance.Target = CurrentPlayer.transform;
                RccCamera.SetActive(true);
                RCC_Camera.obj.SetPlayerCar(F_Car);
                RccCanvas.SetActive(true);
                break;
            case "C7":
                if (!MenuManager.IsMultiplayer)
                {
                    TpsChar.FinalVehName.SetActive(false);
                }
                else
                {
                    GamePlayNetwork.Instance.OnActiveStateChange(TpsChar.FinalVehName.GetPhotonView(), false);
                }
                if (!MenuManager.IsMultiplayer)
                {
                    F_Car = Instantiate(FinalPrefabs[6], TpsChar.FinalVehTransform, TpsChar.FinalVehRotation);
                }
                else
                {

                    F_Car = PhotonNetwork.Instantiate(Path.Combine("Prefabs", TpsChar.FinalVehName.name), TpsChar.FinalVehTransform,
                        TpsChar.FinalVehRotation, 0);
                }
                Debug.LogError("BlackCar");
                RccCamera.SetActive(true);
                CurrentPlayer = F_Car;
                RCC_Camera.obj.SetPlayerCar(F_Car);
                MapCanvasController.Instance.playerTransform = CurrentPlayer.transform;
                MiniMapCamera.Instance.Target = CurrentPlayer.transform;
                RccCanvas.SetActive(true);
                break;
            case "C8":
                if (!MenuManager.IsMultiplayer)
                {
                    TpsChar.FinalVehName.SetActive(false);
                }
                else
                {
                    GamePlayNetwork.Instance.OnActiveStateChange(TpsChar.FinalVehName.GetPhotonView(), false);
                }
                if (!MenuManager.IsMultiplayer)
                {
                    F_Car = Instantiate(FinalPrefabs[7], TpsChar.FinalVehTransform, TpsChar.FinalVehRotation);
                }
                else
                {
                    F_Car = PhotonNetwork.Instantiate(Path.Combine("Prefabs", TpsChar.FinalVehName.name), TpsChar.FinalVehTransform,
                        TpsChar.FinalVehRotation, 0);
                }
                Debug.LogError(CurrentPlayer);
                CurrentPlayer = F_Car;
                MapCanvasController.Instance.playerTransform = CurrentPlayer.transform;
                MiniMapCamera.Instance.Target = CurrentPlayer.transform;
                RccCamera.SetActive(true);
                RCC_Camera.obj.SetPlayerCar(F_Car);
                RccCanvas.SetActive(true);
                break;
            case "C9":
                if (!MenuManager.IsMultiplayer)
                {
                    TpsChar.FinalVehName.SetActive(false);
                }
                else
                {
                    GamePlayNetwork.Instance.OnActiveStateChange(TpsChar.FinalVehName.GetPhotonView(), false);
                }
                if (!MenuManager.IsMultiplayer)
                {
                    F_Car = Instantiate(FinalPrefabs[8], TpsChar.FinalVehTransform, TpsChar.FinalVehRotation);
                }
                else
                {
                    F_Car = PhotonNetwork.Instantiate(Path.Combine("Prefabs", TpsChar.FinalVehName.name), TpsChar.FinalVehTransform,
                        TpsChar.FinalVehRotation, 0);
                }
                CurrentPlayer = F_Car;
                MapCanvasController.Instance.playerTransform = CurrentPlayer.transform;
                MiniMapCamera.Instance.Target = CurrentPlayer.transform;
                RccCamera.SetActive(true);
                RCC_Camera.obj.SetPlayerCar(F_Car);
                RccCanvas.SetActive(true);
                break;
            case "C10":
                if (!MenuManager.IsMultiplayer)
                {
                    TpsChar.FinalVehName.SetActive(false);
                }
                else
                {
                    GamePlayNetwork.Instance.OnActiveStateChange(TpsChar.FinalVehName.GetPhotonView(), false);
                }
                if (!MenuManager.IsMultiplayer)
                {
                    F_Car = Instantiate(FinalPrefabs[9], TpsChar.FinalVehTransform, TpsChar.FinalVehRotation);
                }
                else
                {
                    F_Car = PhotonNetwork.Instantiate(Path.Combine("Prefabs", TpsChar.FinalVehName.name), TpsChar.FinalVehTransform,
                        TpsChar.FinalVehRotation, 0);
                }
                CurrentPlayer = F_Car;
                MapCanvasController.Instance.playerTransform = CurrentPlayer.transform;
                MiniMapCamera.Instance.Target = CurrentPlayer.transform;
                RccCamera.SetActive(true);
                RCC_Camera.obj.SetPlayerCar(F_Car);
                RccCanvas.SetActive(true);
                break;
            case "C11":
                if (!MenuManager.IsMultiplayer)
                {
                    TpsChar.FinalVehName.SetActive(false);
                }
                else
                {
                    GamePlayNetwork.Instance.OnActiveStateChange(TpsChar.FinalVehName.GetPhotonView(), false);
                }
                if (!MenuManager.IsMultiplayer)
                {
                    F_Car = Instantiate(FinalPrefabs[10], TpsChar.FinalVehTransform, TpsChar.FinalVehRotation);
                }
                else
                {
                    F_Car = PhotonNetwork.Instantiate(Path.Combine("Prefabs", TpsChar.FinalVehName.name), TpsChar.FinalVehTransform,
                        TpsChar.FinalVehRotation, 0);
                }
                CurrentPlayer = F_Car;
                MapCanvasController.Instance.playerTransform = CurrentPlayer.transform;
                MiniMapCamera.Instance.Target = CurrentPlayer.transform;
                RccCamera.SetActive(true);
                RCC_Camera.obj.SetPlayerCar(F_Car);
                RccCanvas.SetActive(true);
                break;
            case "C12":
                if (!MenuManager.IsMultiplayer)
                {
                    TpsChar.FinalVehName.SetActive(false);
                }
                else
                {
                    GamePlayNetwork.Instance.OnActiveStateChange(TpsChar.FinalVehName.GetPhotonView(), false);
                }
                if (!MenuManager.IsMultiplayer)
                {
                    F_Car = Instantiate(FinalPrefabs[11], TpsChar.FinalVehTransform, TpsChar.FinalVehRotation);
                }
                else
                {
                    F_Car = PhotonNetwork.Instantiate(Path.Combine("Prefabs", TpsChar.FinalVehName.name), TpsChar.FinalVehTransform,
                        TpsChar.FinalVehRotation, 0);
                }

                CurrentPlayer = F_Car;
                MapCanvasController.Instance.playerTransform = CurrentPlayer.transform;
                MiniMapCamera.Instance.Target = CurrentPlayer.transform;
                RccCamera.SetActive(true);
                RCC_Camera.obj.SetPlayerCar(F_Car);
                RccCanvas.SetActive(true);
                break;
            case "C13":
                if (!MenuManager.IsMultiplayer)
                {
                    TpsChar.FinalVehName.SetActive(false);
                }
                else
                {
                    GamePlayNetwork.Instance.OnActiveStateChange(TpsChar.FinalVehName.GetPhotonView(), false);
                }
                if (!MenuManager.IsMultiplayer)
                {
                    F_Car = Instantiate(FinalPrefabs[12], TpsChar.FinalVehTransform, TpsChar.FinalVehRotation);
                }
                else
                {
                    F_Car = PhotonNetwork.Instantiate(Path.Combine("Prefabs", TpsChar.FinalVehName.name), TpsChar.FinalVehTransform,
                        TpsChar.FinalVehRotation, 0);
                }
                CurrentPlayer = F_Car;
                MapCanvasController.Instance.playerTransform = CurrentPlayer.transform;
                MiniMapCamera.Instance.Target = CurrentPlayer.transform;
                RccCamera.SetActive(true);
                RCC_Camera.obj.SetPlayerCar(F_Car);
                RccCanvas.SetActive(true);
                break;
            case "C14":
                if (!MenuManager.IsMultiplayer)
                {
                    TpsChar.FinalVehName.SetActive(false);
                }
                else
                {
                    GamePlayNetwork.Instance.OnActiveStateChange(TpsChar.FinalVehName.GetPhotonView(), false);
                }
                if (!MenuManager.IsMultiplayer)
                {
                    F_Car = Instantiate(FinalPrefabs[13], TpsChar.FinalVehTransform, TpsChar.FinalVehRotation);
                }
                else
                {
                    F_Car = PhotonNetwork.Instantiate(Path.Combine("Prefabs", TpsChar.FinalVehName.name), TpsChar.FinalVehTransform,
                        TpsChar.FinalVehRotation, 0);
                }
                CurrentPlayer = F_Car;
                MapCanvasController.Instance.playerTransform = CurrentPlayer.transform;
                MiniMapCamera.Instance.Target = CurrentPlayer.transform;
                RccCamera.SetActive(true);
                RCC_Camera.obj.SetPlayerCar(F_Car);
                RccCanvas.SetActive(true);
                break;
            case "C15":
                if (!MenuManager.IsMultiplayer)
                {
                    TpsChar.FinalVehName.SetActive(false);
                }
                else
                {
                    GamePlayNetwork.Instance.OnActiveStateChange(TpsChar.FinalVehName.GetPhotonView(), false);
                }
                if (!MenuManager.IsMultiplayer)
                {
                    F_Car = Instantiate(FinalPrefabs[14], TpsChar.FinalVehTransform, TpsChar.FinalVehRotation);
                }
                else
                {
                    F_Car = PhotonNetwork.Instantiate(Path.Combine("Prefabs", TpsChar.FinalVehName.name), TpsChar.FinalVehTransform,
                        TpsChar.FinalVehRotation, 0);
                }
                CurrentPlayer = F_Car;
                MapCanvasController.Instance.playerTransform = CurrentPlayer.transform;
                MiniMapCamera.Instance.Target = CurrentPlayer.transform;
                RccCamera.SetActive(true);
                RCC_Camera.obj.SetPlayerCar(F_Car);
                RccCanvas.SetActive(true);
                break;
            case "C16":
                if (!MenuManager.IsMultiplayer)
                {
                    TpsChar.FinalVehName.SetActive(false);
                }
                else
                {
                    GamePlayNetwork.Instance.OnActiveStateChange(TpsChar.FinalVehName.GetPhotonView(), false);
                }
                if (!MenuManager.IsMultiplayer)
                {
                    F_Car = Instantiate(FinalPrefabs[15], TpsChar.FinalVehTransform, TpsChar.FinalVehRotation);
                }
                else
                {
                    F_Car = PhotonNetwork.Instantiate(Path.Combine("Prefabs", TpsChar.FinalVehName.name), TpsChar.FinalVehTransform,
                        TpsChar.FinalVehRotation, 0);
                }
                CurrentPlayer = F_Car;
                MapCanvasController.Instance.playerTransform = CurrentPlayer.transform;
                MiniMapCamera.Instance.Target = CurrentPlayer.transform;
                RccCamera.SetActive(true);
                RCC_Camera.obj.SetPlayerCar(F_Car);
                RccCanvas.SetActive(true);
                break;
            case "C17":
                if (!MenuManager.IsMultiplayer)
                {
                    TpsChar.FinalVehName.SetActive(false);
                }
                else
                {
                    GamePlayNetwork.Instance.OnActiveStateChange(TpsChar.FinalVehName.GetPhotonView(), false);
                }
                if (!MenuManager.IsMultiplayer)
                {
                    F_Car = Instantiate(FinalPrefabs[16], TpsChar.FinalVehTransform, TpsChar.FinalVehRotation);
                }
                else
                {
                    F_Car = PhotonNetwork.Instantiate(Path.Combine("Prefabs", TpsChar.FinalVehName.name), TpsChar.FinalVehTransform,
                        TpsChar.FinalVehRotation, 0);
                }
                Debug.LogError(CurrentPlayer);
                CurrentPlayer = F_Car;
                MapCanvasController.Instance.playerTransform = CurrentPlayer.transform;
                MiniMapCamera.Instance.Target = CurrentPlayer.transform;
                Debug.LogError(CurrentPlayer.name + "Name");
                RccCamera.SetActive(true);
                RCC_Camera.obj.SetPlayerCar(F_Car);
                RccCanvas.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Shows the text for the current mission for twenty seconds. At count 13 it also shows Waren,
    /// as SetMissions does.
    /// </summary>
    public void NextMissionDisplay()
    {
        if (AdsManager._PlayerprogressRef.MissionsCount == 13)
        {
            Waren.SetActive(true);
        }
        if (AdsManager._PlayerprogressRef.MissionsCount >= 1)
        {
            NextMissionDisplayStripObj.SetActive(true);
            // MissionsCount counts from 1 here. A count of 1 shows key 0 and 19 shows key 18, the
            // last of the nineteen keys.
            NextMissionDisplayTxt.text = LanguageHandler.GetCurrentLanguageText(MissionsHelpDisplayKeys[AdsManager._PlayerprogressRef.MissionsCount - 1]);
            Invoke("OffNextMissionDisplay", 20);
        }
    }

    public void OffNextMissionDisplay()
    {
        NextMissionDisplayStripObj.SetActive(false);
    }

    /// <summary>
    /// Calls ResetAllHealthAndDamage on AiTargetChange.instance only when the two strings differ;
    /// equal strings do nothing.
    /// </summary>
    public void ResetAllHealthForNextCar(string St, string S)
    {
        if (St != S)
        {
            AiTargetChange.instance.ResetAllHealthAndDamage();
        }
    }

    public void DealayOn()
    {
    }
    /// <summary>
    /// After a retry while driving, resets the car's health and damage, enables the exit button
    /// again and hides the repair help. The try-again UI closes in either case.
    /// </summary>
    public void RetryPositionAndRotationNoted()
    {
        if (CurrentPlayer.tag == "Player")
        {
            CurrentPlayer.GetComponent<AiTargetChange>().ResetAllHealthAndDamage();
            RCC_DashboardInputs.instance.CarExitButton.GetComponent<UnityEngine.UI.Button>().interactable = true;
            instance.RepairCarHelp.SetActive(false);
        }
        UIHandler.instance.DisableTryAgain();
    }

    /// <summary>
    /// Leaves the driven car: the spawned copy is removed and the parked scene car is shown again
    /// at its pose, ready for SnapingPositionRotation.
    /// </summary>
    public void OnExitButtonClick()
    {
        // During the tutorial, with the driving canvas showing, the exit button's tween stops and
        // the coins help popup opens. This happens even when no car is being driven.
        if (PlayerPrefs.GetInt("Help") == 0 && RccCanvas.activeInHierarchy)
        {
            iTween.Stop(RCC_DashboardInputs.instance.CarExitButton);
            RCC_DashboardInputs.instance.ShowCoinsHelpPopUp();
        }
        if (CurrentPlayer.tag == "Player")
        {
            IsPlayerIn = false;
            // Name and pose are read before the car is hidden or destroyed, because they are
            // needed to place the parked car.
            string name = F_Car.name;

            Vector3 position = F_Car.transform.position;
            Quaternion rotation = F_Car.transform.rotation;
            Debug.LogError(F_Car);

            if (!MenuManager.IsMultiplayer)
            {
                F_Car.SetActive(false);
            }
            else
            {
                PhotonNetwork.Destroy(F_Car);
            }

            // TempObj keeps the parked car for SnapingPositionRotation, which runs after this.
            TempObj = TpsChar.FinalVehName;
            // Unity adds "(Clone)" to the name of an instantiated copy, so this matches a spawned
            // C15. That car also turns off SpecialCar's child 5, is parented under SpecialCar and
            // is placed half a unit lower than the spawned car.
            if (name == "C15(Clone)")
            {
                SpecialCar.transform.GetChild(5).gameObject.SetActive(false);
                position.y = F_Car.transform.position.y - 0.5f;
                TempObj.transform.SetParent(SpecialCar.transform);

                Debug.LogError(position.y);
                if (!MenuManager.IsMultiplayer)
                {
                    TempObj.SetActive(true);
                }
                else
                {
                    GamePlayNetwork.Instance.OnActiveStateChange(TempObj.GetPhotonView(), true, position, rotation);
                }
                TempObj.transform.position = new Vector3(position.x, position.y, position.z);
                Debug.LogError("Clone");
            }
            else
            {
                if (!MenuManager.IsMultiplayer)
                {
                    TempObj.SetActive(true);
                }
                else
                {
                    GamePlayNetwork.Instance.OnActiveStateChange(TempObj.GetPhotonView(), true, position, rotation);
                }
                TempObj.transform.position = position;
                TempObj.transform.rotation = rotation;
                Debug.LogError("Clone");
            }
            // On the parked car, child 0 is turned off and child 1 on. SnapingPositionRotation
            // later hides child 1 and reads a pose from inside it.
            TempObj.transform.GetChild(0).gameObject.SetActive(false);
            TempObj.transform.GetChild(1).gameObject.SetActive(true);

            // Sets the shared damage count back to zero for the next drive.
            CollisionObj.DamageCount = 0;
        }
    }

    /// <summary>
    /// Finishes leaving the car: driving UI off and the base character on and placed at a marker
    /// inside the restored car's child 1. Needs TempObj from OnExitButtonClick and MainCharObj from
    /// InstantiatePlayer.
    /// </summary>
    public void SnapingPositionRotation()
    {
        RccCanvas.SetActive(false);
        RccCamera.SetActive(false);
        TempObj.transform.GetChild(1).gameObject.SetActive(false);
        CharParent.SetActive(true);
        // The marker is child 1 of child 1. The character takes its position but identity
        // rotation, so it always faces world forward after getting out.
        DummyCharObj = TempObj.transform.GetChild(1).transform.GetChild(1).gameObject;
        MainCharObj.transform.position = DummyCharObj.transform.position;
        MainCharObj.transform.rotation = Quaternion.identity;
        CurrentPlayer = MainCharObj;
        MapCanvasController.Instance.playerTransform = CurrentPlayer.transform;
        MiniMapCamera.Instance.Target = CurrentPlayer.transform;
        // The check comes before the increment. From the starting value of 3 the phone rings on
        // the first exit, then on the fourth and seventh (counts 3, 6, 9). During the tutorial
        // neither the ring nor the count runs.
        if (ExitCount % 3 == 0 && PlayerPrefs.GetInt("Help") != 0)
        {
            Invoke("Phone", 1.5f);
        }
        if (PlayerPrefs.GetInt("Help") != 0)
        {
            ExitCount++;
        }
    }

    /// <summary>
    /// Starts the ring only if the character root is active, so a car entered during the delay
    /// suppresses the call.
    /// </summary>
    public void Phone()
    {
        if (CharParent.activeInHierarchy)
        {
            PhoneRing.SetActive(true);
            Audio.instance.PhoneRingPlay(Audio.instance.PhoneRingClip);
        }
    }

    /// <summary>
    /// True only when all four remaining counters are at zero or below. For example coins 0, trees
    /// 0, poles 0 and benches 1 give false.
    /// </summary>
    public bool isMissionFinished
    {
        get
        {
            if (AdsManager._PlayerprogressRef.CurrentObjectiveProgress.BenchsCount <= 0 &&
                AdsManager._PlayerprogressRef.CurrentObjectiveProgress.CoinsCount <= 0 &&
                AdsManager._PlayerprogressRef.CurrentObjectiveProgress.PolesCount <= 0 &&
                AdsManager._PlayerprogressRef.CurrentObjectiveProgress.TreesCount <= 0)
            {
                return true;
            }
            return false;
        }
    }



    /// <summary>
    /// Counts down one hit target of the given type, never going below zero, saves, and opens the
    /// finish panel once every counter reaches zero.
    /// </summary>
    public void TargetDecrement(TargetType type)
    {
        // Hits during the tutorial (Help 0) are ignored, so the counters stay untouched until it
        // ends.
        if (PlayerPrefs.GetInt("Help") == 0) return;
        print(AdsManager._PlayerprogressRef.CurrentObjectiveProgress.CoinsCount + "Count");
        switch (type)
        {
            case TargetType.Coins:
                // The guard keeps a counter at 0 after it reaches zero, so isMissionFinished stays
                // true once it becomes true.
                if (AdsManager._PlayerprogressRef.CurrentObjectiveProgress.CoinsCount > 0)
                {
                    AdsManager._PlayerprogressRef.CurrentObjectiveProgress.CoinsCount--;
                }
                break;

            case TargetType.Trees:
                if (AdsManager._PlayerprogressRef.CurrentObjectiveProgress.TreesCount > 0)
                {
                    AdsManager._PlayerprogressRef.CurrentObjectiveProgress.TreesCount--;
                }
                break;

            case TargetType.Poles:
                if (AdsManager._PlayerprogressRef.CurrentObjectiveProgress.PolesCount > 0)
                {
                    AdsManager._PlayerprogressRef.CurrentObjectiveProgress.PolesCount--;
                }
                break;

            case TargetType.Benches:
                if (AdsManager._PlayerprogressRef.CurrentObjectiveProgress.BenchsCount > 0)
                {
                    AdsManager._PlayerprogressRef.CurrentObjectiveProgress.BenchsCount--;
                }
                break;
        }
        // The progress is saved after every hit, even when the counter did not change.
        AdsManager.SaveData();

        if (isMissionFinished)
        {
            ShowFinishPanel();
        }
    }
    /// <summary>
    /// Resets the beach bomb task after a failure. Waren and his trigger collider return and the
    /// bomb point, its UI and the conversation are hidden so the task can be started again. A
    /// character on foot is revived.
    /// </summary>
    public void OnBombTaskFail()
    {
        FadeInOutObj.SetActive(true);
        instance.Waren.SetActive(true);
        instance.Waren.transform.GetChild(0).GetComponent<BoxCollider>().enabled = true;
        WarenBeachBombPoint.SetActive(false);
        WarenBeachBombPointUi.SetActive(false);
        WarenNMaxConvo.SetActive(false);
        // Lets the bomb zone fire once more on the next attempt.
        BombZone.instance.OnlyOnce = true;
        UIHandler.instance.DisableTryAgain();
        if (CurrentPlayer.tag == "Tps")
        {
            CurrentPlayer.GetComponent<CharacterMotor>().IsAlive = true;
        }
    }

    public void Delay()
    {
        UIHandler.instance.CallLevelCompleteBg();
    }

    /// <summary>
    /// Schedules the level-complete background one second later on every call. Only the objective
    /// advance is guarded by isMissionFinishedShown.
    /// </summary>
    public void ShowFinishPanel()
    {
        Invoke("Delay", 1);
        if (isMissionFinishedShown)
        {
            return;
        }
        // The flag is set before the increment, so a second completion event while it is true
        // cannot skip an objective.
        isMissionFinishedShown = true;
        AdsManager._PlayerprogressRef.CurrentObjective++;
        AdsManager.SaveData();
    }
}
