/*
 * Builds each scene as placeholder objects from a table of short string entries. Build, handed to
 * Runtime by Install, gathers entries for the persistent scripts not yet live, for the prefabs
 * Resources can't load yet, and for the scene itself. It first makes one object per undotted
 * entry, with its components, tag, active state and parent. It then stores dotted entries as field
 * values and collection counts, lets Builder.Fill set every serialized field of each added
 * component, and places objects last. Fill resolves names through Builder.objects and makes blanks
 * through Make, and scripts that Make creates join the same fill queue.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds the game's scenes from its scripts, since the Unity scene files are not part of the
/// project. Each scene is a list of entries:
///   "Type"              an active object named Type carrying that script ("-Type": inactive);
///   "Type.field=Other"  the field points at the scene's Other object (or its component);
///   "Type.field=value"  the field takes a plain value ("null": left empty, as the scene leaves it);
///                       "Name.field=value" sets it on the object of that name only;
///   "Type.field#N"      an array or list field gets N blank placeholders;
///   "Name:Type"         an object named Name carrying Type ("Name:GameObject": no script; "A+B": both);
///   "*Name:Type"        a prefab asset, loaded as Resources "Prefabs/Name" (kept, never in a scene;
///                       a field names it as "*Name");
///   "Type@Tag"          the object's tag;
///   "Type>Parent"       the object is a child of Parent's;
///   "Type.field=res:X"  the field is the data asset shipped as Resources/X.json;
///   "Type.field=[...]"  a list of plain serializable entries, written as JSON (their engine fields get blanks);
///   "Name.position=X Y Z" where the object stands.
/// Every other serialized field of an engine or script type that is still empty gets a blank
/// placeholder named after the field: an object of the scene with the field's name is that object;
/// a component the script's own object carries is that one; a script type the scene holds is that
/// script; a plain GameObject starts hidden.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Size of a blank array of engine objects when no "Type.field#N" count is given; a List field
    /// with no count gets an empty list instead. For example, an unlisted array field gets 12
    /// blanks, named "field 0" to "field 11" after the field.
    /// </summary>
    const int DefaultArrayCount = 12;

    /// <summary>Kept across scene loads and made once, before the first scene's scripts.</summary>
    static readonly string[] Persistent = { "Audio", "AdsManager", "Purchaser", "LanguageHandler" };

    /// <summary>
    /// Entries of both city scenes, which share this array and so get identical objects. Entries
    /// are applied by kind, not by place: every object is made before any value is read, so a value
    /// such as AfterRamp.StandUpCharacterFromHome may name an object listed before or after it.
    /// </summary>
    static readonly string[] City =
    {
        "Objective", "MapCanvasController", "MiniMapCamera", "ThirdPersonCamera", "FinalCameraAngle", "PlayerControllerElements",
        "GamePlayNetwork", "CustTrigger", "CustomCanvas", "ZoneLockHandler", "SmoothFollow", "MobileControls", "SuperHeroDialogues",
        "CamPositionChange", "RCC_Camera", "RCC_DashboardInputs", "AiCarsInst", "VehicleInst", "UIHandler", "AfterRamp",
        "RagHead:GameObject", "-StandUpCharacterFromHome:CharacterCustamization", "AfterRamp.StandUpCharacterFromHome=StandUpCharacterFromHome", "-WheelChair:PlayerMove", "-DustBin:PlayerMove", "-BathTub:PlayerMove", "-DashingCar:PlayerMove", "-GoKarting:PlayerMove", "-GrillBody:PlayerMove", "-JCB:PlayerMove", "-KidKart:PlayerMove", "-MarketTrolly:PlayerMove", "-MonsterSkateBoard:PlayerMove", "-OfficeChair:PlayerMove", "-RodeBody:PlayerMove", "-RoundChair:PlayerMove", "-ShopTrolly:PlayerMove", "-SkateBoard:PlayerMove", "-Sofa:PlayerMove", "-Stretcher:PlayerMove", "-Toilet:PlayerMove", "-TrashBoxLarge:PlayerMove", "-TrashCart:PlayerMove", "-WoodenBody:PlayerMove", "-Train:PlayerMove",
        "VehicleInst.Vehicles=WheelChair,DustBin,BathTub,DashingCar,GoKarting,GrillBody,JCB,KidKart,MarketTrolly,MonsterSkateBoard,OfficeChair,RodeBody,RoundChair,ShopTrolly,SkateBoard,Sofa,Stretcher,Toilet,TrashBoxLarge,TrashCart,WoodenBody,Train",
        "Objective.objectiveData=res:ObjectiveData", "SmoothFollow.target=null", "AfterRamp.CharObj=null", "AfterRamp.RccCamera=RCC_Camera",
        // pop-ups
        "-PauseHandler", "-LevelCompleteHandler", "-tryAgainHandler", "-ObjectivePopUpHandler", "-TeleportPopUpHandler",
        "-StuntsZoneEntry", "-DinoZoneEntryPopUp", "-StuntZoneCompletePopupHandler", "-CoinsHelpComplete", "-DinoHelpComplete",
        "-TaskCompletePopHandler", "-CharSwapPopUpHandler", "-SellPopUpHandler", "-MariaDrugPopUpHandler", "-RepairHandler",
        "-ArcheryLevelsPopupHandler", "-ArcheryZoneEntranceHandler", "-SampopupHandler", "-RevivePopupHandler", "-CongratsPopUp",
        "UIHandler.PauseBg=PauseHandler", "UIHandler.LevelComplete=LevelCompleteHandler", "UIHandler.TryAgain=tryAgainHandler",
        "UIHandler.RateBg=RateBg", "UIHandler.ShareBg=ShareBg", "UIHandler.ObjectiveBg=ObjectivePopUpHandler", "UIHandler.TeleportsPopUp=TeleportPopUpHandler",
        "UIHandler.StuntZonePopUp=StuntsZoneEntry", "UIHandler.DinoZonePopUp=DinoZoneEntryPopUp",
        "UIHandler.StuntZoneCompletePopUp=StuntZoneCompletePopupHandler", "UIHandler.HelpCoinsCompletePopUp=CoinsHelpComplete",
        "UIHandler.DinoCoinsComplete=DinoHelpComplete", "UIHandler.TaskCompletePopUp=TaskCompletePopHandler",
        "UIHandler.CharSwapPopUp=CharSwapPopUpHandler", "UIHandler.SellPopUp=SellPopUpHandler", "UIHandler.DrugMariaPopUp=MariaDrugPopUpHandler",
        "UIHandler.RepairPopUp=RepairHandler", "UIHandler.ArcheryLevels=ArcheryLevelsPopupHandler",
        "UIHandler.ArcheryEntrancePopUp=ArcheryZoneEntranceHandler", "UIHandler.SamPopUp=SampopupHandler",
        "UIHandler.RevivePopUp=RevivePopupHandler", "UIHandler.CongratsHelpPopUp=CongratsPopUp",
        // where the ramp lands the player, the places the game moves the player to, and the waypoints
        "ObjStandUp:GameObject", "RampStartingPoint:GameObject", "DinoStartingPoint:GameObject", "StuntZoneStartingPoint:GameObject",
        "StuntZoneStartingPointAfterPurchaseInside:GameObject", "ArcheryZoneStartingPoint:GameObject", "SuperHeroRoomStartingpos:GameObject",
        "CarZoneStartingPoint:GameObject", "HomeStartingPos:GameObject", "FightZoneStartingPos:GameObject", "FightClubTriggerPos:GameObject",
        "RampTeleportStartingPoint:GameObject", "ObjStandUp.position=0 0 40", "RampStartingPoint.position=0 5 -200",
        "DinoStartingPoint.position=500 0 500", "StuntZoneStartingPoint.position=-400 0 100", "StuntZoneStartingPointAfterPurchaseInside.position=-420 0 120",
        "ArcheryZoneStartingPoint.position=300 0 -300", "SuperHeroRoomStartingpos.position=-150 0 250", "CarZoneStartingPoint.position=200 0 100",
        "HomeStartingPos.position=-50 0 -80", "FightZoneStartingPos.position=120 0 -220", "FightClubTriggerPos.position=110 0 -200",
        "RampTeleportStartingPoint.position=0 30 -250", "WP1.position=10 0 60", "WP2.position=30 0 60", "WP3.position=30 0 80",
        "CWP1.position=0 0 100", "CWP2.position=50 0 100",
        // the save point's bar, the parachute camera, and the cars that chase the player
        "-SavingDetailsUI:GameObject", "LoadingImg:Image+ValMove>SavingDetailsUI", "-ParachuteCameraObj:Camera+ParacuteCamera",
        "ChaseCar1:RCC_AICarController+AiCollision", "ChaseCar2:RCC_AICarController+AiCollision", "AiCarsInst.AICars=ChaseCar1,ChaseCar2",
        // rate and share: RateNShare writes its message in its sixth child
        "-RateBg:RateNShare", "RateStars:GameObject>RateBg", "-RateBgShare:GameObject>RateBg", "RateTitle:GameObject>RateBg", "RateYes:GameObject>RateBg", "RateNo:GameObject>RateBg", "RateMessage:Text>RateBg",
        "-ShareBg:RateNShare", "-ShareBgRate:GameObject>ShareBg", "ShareIcons:GameObject>ShareBg", "ShareTitle:GameObject>ShareBg", "ShareYes:GameObject>ShareBg", "ShareNo:GameObject>ShareBg", "ShareMessage:Text>ShareBg",
        "RateBg.RateObj=RateStars", "RateBg.ShareObj=RateBgShare", "ShareBg.RateObj=ShareBgRate", "ShareBg.ShareObj=ShareIcons",
        // the special offers of the level and task complete pages, with the product each sells
        "-OfferAllSuperHeros:SpecialPopUps", "-OfferAllTeleports:SpecialPopUps", "-OfferAllVehicles:SpecialPopUps", "-OfferBunchOfSix:SpecialPopUps", "-OfferAllOutfits:SpecialPopUps",
        "OfferAllSuperHeros.CostDecleration=15", "OfferAllTeleports.CostDecleration=16", "OfferAllVehicles.CostDecleration=1", "OfferBunchOfSix.CostDecleration=9", "OfferAllOutfits.CostDecleration=17",
        "LevelCompleteHandler.AllPopUps=OfferAllSuperHeros,OfferAllTeleports,OfferAllVehicles,OfferBunchOfSix,OfferAllOutfits",
        "TaskCompletePopHandler.AllPopUps=OfferAllSuperHeros,OfferAllTeleports,OfferAllVehicles,OfferBunchOfSix,OfferAllOutfits",
        // the player's way through the city
        "AfterRamp.FinalPrefabs=*C1,*C2,*C3,*C4,*C5,*C6,*C7,*C8,*C9,*C10,*C11,*C12,*C13,*C14,*C15,*C16,*C17", "AfterRamp.HelpDinoTeleport=*DinoTeleport", "ParacuteTrigger.ParachutePrefab=*Parachute",
        "TeleportPopUpHandler.AllTeleports=*RampTeleport,*DinoTeleport,*StuntTeleport,*CarTeleport,*HomeTeleport,*SuperheroTeleport,*FightClubTeleport,*CarRampTeleport,*ArcheryTeleport",
        "C1:GameObject", "-C1Door:CharEnter>C1", "-C1Exit:CharEnter>C1", "C2:GameObject", "-C2Door:CharEnter>C2", "-C2Exit:CharEnter>C2", "C3:GameObject", "-C3Door:CharEnter>C3", "-C3Exit:CharEnter>C3", "C4:GameObject", "-C4Door:CharEnter>C4", "-C4Exit:CharEnter>C4", "C5:GameObject", "-C5Door:CharEnter>C5", "-C5Exit:CharEnter>C5", "C6:GameObject", "-C6Door:CharEnter>C6", "-C6Exit:CharEnter>C6", "C7:GameObject", "-C7Door:CharEnter>C7", "-C7Exit:CharEnter>C7", "C8:GameObject", "-C8Door:CharEnter>C8", "-C8Exit:CharEnter>C8", "C9:GameObject", "-C9Door:CharEnter>C9", "-C9Exit:CharEnter>C9", "C10:GameObject", "-C10Door:CharEnter>C10", "-C10Exit:CharEnter>C10", "C11:GameObject", "-C11Door:CharEnter>C11", "-C11Exit:CharEnter>C11", "C12:GameObject", "-C12Door:CharEnter>C12", "-C12Exit:CharEnter>C12", "C13:GameObject", "-C13Door:CharEnter>C13", "-C13Exit:CharEnter>C13", "C14:GameObject", "-C14Door:CharEnter>C14", "-C14Exit:CharEnter>C14", "SpecialCar:GameObject", "C15:GameObject>SpecialCar", "-C15Door:CharEnter>C15", "-C15Exit:CharEnter>C15", "SpecialCarLight1:GameObject>SpecialCar", "SpecialCarLight2:GameObject>SpecialCar", "SpecialCarLight3:GameObject>SpecialCar", "SpecialCarLight4:GameObject>SpecialCar", "-SpecialCarMarker:GameObject>SpecialCar",
        "C16:GameObject", "-C16Door:CharEnter>C16", "-C16Exit:CharEnter>C16", "C17:GameObject", "-C17Door:CharEnter>C17", "-C17Exit:CharEnter>C17",
        "OutFitEntry", "SellTrigger:BuyTrigger", "SavingPointTrigger", "ArcheryTrigger", "StuntsZoneTrigger", "DinoEntrance", "DinoLegCollisionCheck",
        "BlueJaintTrigger", "RockManTrigger", "SpiderManTrigger", "FightClubTriggerPlayer", "-FightClubEntrancePopup:GameObject", "-FightClubLevelsPopUp:GameObject", "ParacuteTrigger", "CamChange", "Main Camera:Camera@MainCamera", "PlayerCamera:Camera",
        "Coin1:CoinCollect", "Coin2:CoinCollect", "Coin3:CoinCollect", "Coin4:CoinCollect", "Coin5:CoinCollect", "Coin6:CoinCollect", "Coin7:CoinCollect", "Coin8:CoinCollect", "Coin9:CoinCollect", "Coin10:CoinCollect",
        "Coin11:CoinCollect", "Coin12:CoinCollect", "Coin13:CoinCollect", "Coin14:CoinCollect", "Coin15:CoinCollect", "Coin16:CoinCollect", "Coin17:CoinCollect", "Coin18:CoinCollect", "Coin19:CoinCollect", "Coin20:CoinCollect", "DinoCoin:CoinCollect",
        "-John:MapMarker", "JohnTrigger>John", "Waren:MapMarker", "WarenBeachTrigger>Waren", "-WarenBeachBombPoint:BombZone",
        "WarenBeachBombPointUi:MapMarker", "-GunAtBeach:GunHandler", "-Maria:MariaTrigger", "-Sam:SamTrigger",
        "-RedBoxInSuperHero:RedBoxSuprHero", "-JohnToKill:MapMarker+JohnToKill", "-DrugDealer:MapMarker+DrugDealerTrigger",
        // traffic and pedestrians
        "GameAIHandler", "PoolManager", "TrafficArea:AIHandler", "WP1:AIWayPoint>TrafficArea", "WP2:AIWayPoint>TrafficArea", "WP3:AIWayPoint>TrafficArea",
        "RoadArea:AICarsHandler", "CWP1:CarAIWayPoint>RoadArea", "CWP2:CarAIWayPoint>RoadArea", "AIHandler.maxAICount=3", "AICarsHandler.maxCarsCount=2",
        "WP1._targetTransform=WP2", "WP2._targetTransform=WP3", "WP3._targetTransform=WP1", "CWP1._targetTransform=CWP2", "CWP2._targetTransform=CWP1",
        "PoolManager.PrefabsAIHuman=*Walker1,*Walker2,*Walker3", "PoolManager.PrefabsAICar=*TrafficCar1,*TrafficCar2",
        "PoolManager.PrefabHumanAIWayPoint=*HumanPathChanger", "PoolManager.PrefabCarAIWayPoint=*CarPathChanger",
        // archery, inside the city
        "-ArcherySetUp:GameObject", "GamePlayController>ArcherySetUp", "SoundsHandler>ArcherySetUp", "ArcheryUIHandler>ArcherySetUp", "LevelManagerScript>ArcherySetUp",
        "GameTimerHandler>ArcherySetUp", "AchievementHandler>ArcherySetUp", "obj_FadeTransition:GameObject>ArcherySetUp", "obj_FadeTransition.position=-3000 0 0",
        "-obj_LevelCompelte:LevelCompleteAnimationHandler>ArcherySetUp", "-obj_LevelFail:LevelCompleteAnimationHandler>ArcherySetUp",
        "-obj_Pause:PopUpAnimationHandler>ArcherySetUp", "LevelCompleteAnimationHandler.obj_ScalingButtons#3", "PopUpAnimationHandler.obj_ScalingButtons#3", "-Level1:LevelData>ArcherySetUp", "-Level2:LevelData>ArcherySetUp", "-Level3:LevelData>ArcherySetUp", "-Level4:LevelData>ArcherySetUp", "-Level5:LevelData>ArcherySetUp", "-Level6:LevelData>ArcherySetUp", "-Level7:LevelData>ArcherySetUp", "-Level8:LevelData>ArcherySetUp", "-Level9:LevelData>ArcherySetUp", "-Level10:LevelData>ArcherySetUp", "-Level11:LevelData>ArcherySetUp", "-Level12:LevelData>ArcherySetUp", "-Level13:LevelData>ArcherySetUp", "-Level14:LevelData>ArcherySetUp", "-Level15:LevelData>ArcherySetUp", "-Level16:LevelData>ArcherySetUp", "-Level17:LevelData>ArcherySetUp", "-Level18:LevelData>ArcherySetUp", "-Level19:LevelData>ArcherySetUp", "-Level20:LevelData>ArcherySetUp", "-Level21:LevelData>ArcherySetUp", "-Level22:LevelData>ArcherySetUp", "-Level23:LevelData>ArcherySetUp", "-Level24:LevelData>ArcherySetUp", "-Level25:LevelData>ArcherySetUp", "-Level26:LevelData>ArcherySetUp", "-Level27:LevelData>ArcherySetUp", "-Level28:LevelData>ArcherySetUp", "-Level29:LevelData>ArcherySetUp", "-Level30:LevelData>ArcherySetUp", "-Level31:LevelData>ArcherySetUp", "-Level32:LevelData>ArcherySetUp", "-Level33:LevelData>ArcherySetUp", "-Level34:LevelData>ArcherySetUp", "-Level35:LevelData>ArcherySetUp", "-Level36:LevelData>ArcherySetUp", "-Level37:LevelData>ArcherySetUp", "-Level38:LevelData>ArcherySetUp", "-Level39:LevelData>ArcherySetUp", "-Level40:LevelData>ArcherySetUp", "-Level41:LevelData>ArcherySetUp", "-Level42:LevelData>ArcherySetUp", "-Level43:LevelData>ArcherySetUp", "-Level44:LevelData>ArcherySetUp", "-Level45:LevelData>ArcherySetUp", "-Level46:LevelData>ArcherySetUp", "-Level47:LevelData>ArcherySetUp", "-Level48:LevelData>ArcherySetUp", "-Level49:LevelData>ArcherySetUp", "-Level50:LevelData>ArcherySetUp", "-Level51:LevelData>ArcherySetUp", "-Level52:LevelData>ArcherySetUp", "-Level53:LevelData>ArcherySetUp", "-Level54:LevelData>ArcherySetUp", "-Level55:LevelData>ArcherySetUp", "-Level56:LevelData>ArcherySetUp", "-Level57:LevelData>ArcherySetUp", "-Level58:LevelData>ArcherySetUp", "-Level59:LevelData>ArcherySetUp", "-Level60:LevelData>ArcherySetUp",
        "LevelManagerScript.LevelObjects=Level1,Level2,Level3,Level4,Level5,Level6,Level7,Level8,Level9,Level10,Level11,Level12,Level13,Level14,Level15,Level16,Level17,Level18,Level19,Level20,Level21,Level22,Level23,Level24,Level25,Level26,Level27,Level28,Level29,Level30,Level31,Level32,Level33,Level34,Level35,Level36,Level37,Level38,Level39,Level40,Level41,Level42,Level43,Level44,Level45,Level46,Level47,Level48,Level49,Level50,Level51,Level52,Level53,Level54,Level55,Level56,Level57,Level58,Level59,Level60",
        "LevelData.TotalArrows=5", "LevelData.ScoreLimit=15", "LevelData.WindPower_Min=0", "LevelData.WindPower_Max=3",
        // arrays sized by what their code indexes
        "AfterRamp.PhoneCallMsg#3", "ObjectivePopUpHandler.AllMissionsTick#20", "ObjectivePopUpHandler.AllAlphaTaskImgs#20",
        "ObjectivePopUpHandler.AllObjectives#2", "ObjectivePopUpHandler.AllTasks#2", "ObjectivePopUpHandler.Cashtxt#2",
        "ObjectivePopUpHandler.Polestxt#2", "ObjectivePopUpHandler.Benchstxt#2", "ObjectivePopUpHandler.Treestxt#2",
        "ArcheryLevelsPopupHandler.FightNowButtons#60", "ArcheryLevelsPopupHandler.LevelStrips#60", "ArcheryLevelsPopupHandler.TimerObject#60",
        "ArcheryLevelsPopupHandler.TimerTexts#60", "ArcheryUIHandler.spr_Gift#3", "SoundsHandler.EffectClips#4", "CustTrigger.AllNonCustObjects#2", "PlayerMove.wheels#4", "PlayerMove.Meshes#4",
        "TeleportPopUpHandler.AllTeleportButtons#9", "TeleportPopUpHandler.WatchVideoIcons#9", "TeleportPopUpHandler.WatchVideoTexts#9",
        "obj_LevelCompelte.isShowStars=true", "ArcheryUIHandler.targetFor1Star=12", "ArcheryUIHandler.obj_Stars#3", "LevelCompleteAnimationHandler.obj_Stars#3",
    };


    /// <summary>A fight scene; the six themes differ only in their art.</summary>
    static readonly string[] Fight =
    {
        "FightArea:GameObject", "-Fighter1:FightPlayerController+Animator>FightArea", "-Fighter2:FightPlayerController+Animator>FightArea", "-Fighter3:FightPlayerController+Animator>FightArea", "-Fighter4:FightPlayerController+Animator>FightArea", "AIChar_Generator", "AIPrefab_Handler", "InstatiateAI", "Level_Manager", "-FightLevel0:Level_Info", "-FightLevel1:Level_Info", "-FightLevel2:Level_Info", "-FightLevel3:Level_Info", "-FightLevel4:Level_Info", "-FightLevel5:Level_Info", "-FightLevel6:Level_Info", "-FightLevel7:Level_Info", "-FightLevel8:Level_Info", "-FightLevel9:Level_Info", "-FightLevel10:Level_Info", "-FightLevel11:Level_Info", "-FightLevel12:Level_Info", "-FightLevel13:Level_Info", "-FightLevel14:Level_Info", "-FightLevel15:Level_Info", "-FightLevel16:Level_Info", "-FightLevel17:Level_Info", "-FightLevel18:Level_Info", "-FightLevel19:Level_Info", "-FightLevel20:Level_Info", "-FightLevel21:Level_Info", "-FightLevel22:Level_Info", "-FightLevel23:Level_Info", "-FightLevel24:Level_Info", "-FightLevel25:Level_Info", "-FightLevel26:Level_Info", "-FightLevel27:Level_Info", "-FightLevel28:Level_Info", "-FightLevel29:Level_Info", "-FightLevel30:Level_Info",
        "PlayArea_Controller", "Swipe_Controller", "-Panel_Timer:TimerScript", "SoundsManager", "SurvivalMode_Handler", "TutorialManager",
        "Tween_LC", "Tween_LF", "Tween_Tutorial", "Tween_PlayArea", "Tween_GameResumeLife", "Tween_PlayersIntro", "CameraSlideFollow", "FightCamRig:GameObject", "MyCamera:Camera>FightCamRig",
        "Text_Up", "Fist:Player_CollisionHandler", "Power_Punch:SuperPower", "Power_AxeKick:SuperPower", "Power_FootBazo:SuperPower",
        "GameManager", "-GamePlayCam:Camera", "Counting>GamePlayCam", "-CountObj:Counting>GamePlayCam", "SuperPower.PowerFillTime=10",
        "Fighter1HandR:Player_CollisionHandler>Fighter1", "Fighter1HandL:Player_CollisionHandler>Fighter1", "Fighter1.PlayerHitObj_HandR=Fighter1HandR", "Fighter1.PlayerHitObj_HandL=Fighter1HandL",
        "Fighter2HandR:Player_CollisionHandler>Fighter2", "Fighter2HandL:Player_CollisionHandler>Fighter2", "Fighter2.PlayerHitObj_HandR=Fighter2HandR", "Fighter2.PlayerHitObj_HandL=Fighter2HandL",
        "Fighter3HandR:Player_CollisionHandler>Fighter3", "Fighter3HandL:Player_CollisionHandler>Fighter3", "Fighter3.PlayerHitObj_HandR=Fighter3HandR", "Fighter3.PlayerHitObj_HandL=Fighter3HandL",
        "Fighter4HandR:Player_CollisionHandler>Fighter4", "Fighter4HandL:Player_CollisionHandler>Fighter4", "Fighter4.PlayerHitObj_HandR=Fighter4HandR", "Fighter4.PlayerHitObj_HandL=Fighter4HandL", "Power_Punch.CurrentPower=PowerPunch", "Power_AxeKick.CurrentPower=AxeKick",
        "Power_FootBazo.CurrentPower=FootBazo", "GameManager.Btn_SuperPowers#3",
        "GameManager.FightingPlayers=Fighter1,Fighter2,Fighter3,Fighter4", "Level_Manager.mg_Levels=FightLevel0,FightLevel1,FightLevel2,FightLevel3,FightLevel4,FightLevel5,FightLevel6,FightLevel7,FightLevel8,FightLevel9,FightLevel10,FightLevel11,FightLevel12,FightLevel13,FightLevel14,FightLevel15,FightLevel16,FightLevel17,FightLevel18,FightLevel19,FightLevel20,FightLevel21,FightLevel22,FightLevel23,FightLevel24,FightLevel25,FightLevel26,FightLevel27,FightLevel28,FightLevel29,FightLevel30",
        "Level_Info.mi_TotalAIChar=3", "Animator.stateTag=Player_Attack", "FightPlayerController.PlayerHealth=100",
        "AIPrefab_Handler.mg_AIPrefabs=*Enemy", "AIPrefab_Handler.mg_TutoChar=*Enemy", "AIPrefab_Handler.mg_BossPrefabs=*Enemy",
        "Counting.Text_Count#4", "Tween_LC.Players#3", "GameManager.Stars#3", "SoundsManager.Clips#12", "TimerScript.TimeInSec=60", "Swipe_Controller.Is_CanSwipe=true",
    };

    /// <summary>The prefabs the game instantiates, with the scripts they carry.</summary>
    static readonly string[] Assets =
    {
        "Audio.AllVehicleClips#8", "Audio.CarSongClips#5", "CharacterCustamization.Shirts#23",
        "*ThirdPersonCharacter:TpsChar+CharacterCustamization+PlayerController+CharacterMotor@Tps",
        "*RampTeleport:RampTeleportTrigger", "*DinoTeleport:DinoTeleportTrigger", "*StuntTeleport:StuntZoneTeleportTrigger",
        "*SuperheroTeleport:SuperheroTeleportTrigger", "*ArcheryTeleport:ArcheryZoneTeleportTrigger",
        "*CarTeleport:ZoneTeleportTrigger", "*HomeTeleport:ZoneTeleportTrigger", "*FightClubTeleport:ZoneTeleportTrigger", "*CarRampTeleport:ZoneTeleportTrigger",
        "CarTeleport.TeleportNo=3", "HomeTeleport.TeleportNo=4", "FightClubTeleport.TeleportNo=6", "CarRampTeleport.TeleportNo=7", "*Parachute:ParachuteOpen",
        "*Walker1:AIController+Animator+CapsuleCollider@CityAI", "*Walker2:AIController+Animator+CapsuleCollider@CityAI", "*Walker3:AIController+Animator+CapsuleCollider@CityAI",
        "*TrafficCar1:AICarController+AICarHandler@CityAI", "*TrafficCar2:AICarController+AICarHandler@CityAI",
        "AICarHandler.wheels=[{\"steering\":true},{\"steering\":true},{\"motor\":true,\"brake\":true},{\"motor\":true,\"brake\":true}]",
        "AICarHandler.maxMotorTorque=200", "AICarHandler.speedControl=1", "AICarHandler.maxBrakeTorque=500", "*HumanPathChanger:DynamicAIWayPoint", "*CarPathChanger:DynamicCarAIWayPoint",
        "AIController.moveSpeed=2", "*Enemy:AIChar_Handler+Animator", "*EnemyChest:GameObject@AI_Chest>Enemy", "*EnemyHead:GameObject@AI_Head>Enemy",
        "*C1:RCC_CarControllerV3+AiTargetChange+StuntZoneCarCollision@Player", "*C2:RCC_CarControllerV3+AiTargetChange+StuntZoneCarCollision@Player", "*C3:RCC_CarControllerV3+AiTargetChange+StuntZoneCarCollision@Player", "*C4:RCC_CarControllerV3+AiTargetChange+StuntZoneCarCollision@Player", "*C5:RCC_CarControllerV3+AiTargetChange+StuntZoneCarCollision@Player", "*C6:RCC_CarControllerV3+AiTargetChange+StuntZoneCarCollision@Player", "*C7:RCC_CarControllerV3+AiTargetChange+StuntZoneCarCollision@Player", "*C8:RCC_CarControllerV3+AiTargetChange+StuntZoneCarCollision@Player", "*C9:RCC_CarControllerV3+AiTargetChange+StuntZoneCarCollision@Player", "*C10:RCC_CarControllerV3+AiTargetChange+StuntZoneCarCollision@Player", "*C11:RCC_CarControllerV3+AiTargetChange+StuntZoneCarCollision@Player", "*C12:RCC_CarControllerV3+AiTargetChange+StuntZoneCarCollision@Player", "*C13:RCC_CarControllerV3+AiTargetChange+StuntZoneCarCollision@Player", "*C14:RCC_CarControllerV3+AiTargetChange+StuntZoneCarCollision@Player", "*C15:RCC_CarControllerV3+AiTargetChange+StuntZoneCarCollision@Player", "*C16:RCC_CarControllerV3+AiTargetChange+StuntZoneCarCollision@Player", "*C17:RCC_CarControllerV3+AiTargetChange+StuntZoneCarCollision@Player",
    };

    /// <summary>
    /// Maps each scene name to its entries, and Build logs an error for a name missing here. The
    /// scene's own entries are added after the persistent and asset ones, so a value set here for
    /// the same key replaces one from Assets.
    /// </summary>
    public static readonly Dictionary<string, string[]> Table = new Dictionary<string, string[]>
    {
        ["menu"] = new[]
        {
            "MenuHandler", "MenuManager", "PlayerDetailsPanel",
            "-SettingsHandler", "-StoreHandler", "-ShopHandler", "-Rate", "-LanguagePopUpHandler", "-ProfilePopUpHandler",
            "-DailyBonus", "-DailyBonusPopUp", "-SavingPopUpHandler", "-LoadingPro",
            "-ProfileDetailsHandler>ProfilePopUpHandler", "-AchievementsHandler>ProfilePopUpHandler", "-BadgesHandler>ProfilePopUpHandler", "-TrophyHandler>ProfilePopUpHandler",
            "MenuHandler.SettingsBg=SettingsHandler", "MenuHandler.StoreBg=StoreHandler", "MenuHandler.ShopBg=ShopHandler",
            "MenuHandler.RateObj=Rate", "MenuHandler.LanguagePop=LanguagePopUpHandler", "MenuHandler.ProfilePopUp=ProfilePopUpHandler",
            "MenuHandler.DailyBonusObj=DailyBonusPopUp", "MenuHandler.Loading=LoadingPro",
            "MenuManager.FirstBonus=DailyBonus", "MenuManager.SavePointCanvasPopUp=SavingPopUpHandler",
            "ShopHandler.T#5", "ProfilePopUpHandler.AllButtons#4",
            "AchievementsHandler.AllAchievements#51", "BadgesHandler.AllBadges#51", "TrophyHandler.AllTrophys#13",
            "ProfilePopUpHandler.AllHandlers=ProfileDetailsHandler,AchievementsHandler,BadgesHandler,TrophyHandler",
        },
        ["VehicleSelection"] = new[]
        {
            "ThirdPersonController@Tps", "SalesPersonsTextureChange", "-PlaneObj:GameObject>SalesPersonsTextureChange", "TextObj:TextMesh>PlaneObj", "-Weekend", "-BunchOfSixWheelsHandler", "-StoreHandler", "-SB", "-LoadingPro",
            "ThirdPersonController.WeekendOfferBG=Weekend", "ThirdPersonController.BunchOfWheelsBg=BunchOfSixWheelsHandler",
            "ThirdPersonController.StoreBg=StoreHandler", "ThirdPersonController.SocialMediaButtons=SB", "ThirdPersonController.Loading=LoadingPro",
            "ThirdPersonController.UnlockDescriptions#4", "SB.SocialButtons#4", "SalesPersonsTextureChange.SalesGirlsTextsInAllLanguages#19", "ThirdPersonController.SalesPersons=SalesPersonsTextureChange",
        },
        ["City _PlayerCust"] = City,
        ["City _PlayerCust_MultiplayerPrefab"] = City,
        ["SuperHeroIntro"] = new[] { "SuperHeroDialogues", "IntroAudio", "IntroAudio.SuperHeroClips#3", "BuyButtonSuperHeros", "BuyButtonSuperHeros.Num=11" },
        ["Loading"] = new[] { "LoadingPro", "FightLoading" },
        ["F_Theme_1"] = Fight, ["F_Theme_2"] = Fight, ["F_Theme_3"] = Fight, ["F_Theme_4"] = Fight, ["F_Theme_5"] = Fight, ["F_Theme_6"] = Fight,
    };


    public static void Install()
    {
        // A tween is added by code, never held by a scene object.
        GameObject.PlaceholderMakes = type => type != typeof(iTween);
        Runtime.SceneBuilder = Build;
        // Table's keys, in the dictionary's enumeration order, become SceneManager.BuildOrder.
        UnityEngine.SceneManagement.SceneManager.BuildOrder = Table.Keys.ToArray();
    }

    /// <summary>A fresh start of the game: nothing kept, and the first scene loaded.</summary>
    public static void Start(string scene = "menu")
    {
        // Install comes before Reset and LoadScene, so the scene builder and build order are in
        // place for the first load; Runtime.Step is called once after the scene is loaded.
        Install();
        Runtime.Reset();
        Runtime.LoadScene(scene);
        Runtime.Step();
    }

    /// <summary>
    /// The game's own assembly, found through AdsManager. Make uses it to tell game scripts, which
    /// are reused when one is live, from engine components, which always get a new blank.
    /// </summary>
    static Assembly Game => typeof(AdsManager).Assembly;

    /// <summary>
    /// Looks up a component type by its simple name, first in the game's assembly, then in
    /// iTween's, then in Camera's. The first match wins, so two types that share a name resolve to
    /// the earlier one; engine types named in entries are found the same way, and an unknown name
    /// throws.
    /// </summary>
    static Type ScriptType(string name)
        => Game.GetTypes().Concat(typeof(iTween).Assembly.GetTypes()).Concat(typeof(Camera).Assembly.GetTypes()).FirstOrDefault(t => t.Name == name && typeof(Component).IsAssignableFrom(t))
           ?? throw new ArgumentException("No script named " + name);

    /// <summary>
    /// State of one Build call: the scene's objects by name, the queue of components to fill, and
    /// the field values and counts read from dotted entries. A new Builder is made per scene, so
    /// none of this carries over between loads.
    /// </summary>
    class Builder
    {
        /// <summary>
        /// Scene objects by entry name. Prefab entries are kept out, so values reach prefabs only
        /// as "*Name"; a repeated name keeps the last object made.
        /// </summary>
        public readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
        /// <summary>
        /// Components whose serialized fields Fill sets; Make appends the scripts it creates, so
        /// the list grows while Build walks it.
        /// </summary>
        public readonly List<Component> toFill = new List<Component>();
        /// <summary>
        /// Key "Owner.field", where Owner is a type or object name, mapped to the text after the
        /// first "=", for example "LevelData.TotalArrows" to "5".
        /// </summary>
        public readonly Dictionary<string, string> values = new Dictionary<string, string>();
        /// <summary>
        /// The same kind of keys mapped to the N of "Owner.field#N", the size of a blank array or
        /// list.
        /// </summary>
        public readonly Dictionary<string, int> counts = new Dictionary<string, int>();

        /// <summary>
        /// Returns a component of exactly this type (subclasses don't match) from the first live
        /// object carrying one, or null. Build uses it to skip persistent scripts that are already
        /// live, and Make uses it to reuse a live script.
        /// </summary>
        public Component Find(Type type)
        {
            foreach (GameObject g in Runtime.Live())
            {
                Component c = g.GetComponents<Component>().FirstOrDefault(x => x.GetType() == type);
                if (c != null) return c;
            }
            return null;
        }

        /// <summary>A blank for a field; one made for a prefab's script is a child of the prefab, so each copy has its own.</summary>
        public object Make(Type type, string name, Transform owner = null)
        {
            // An owner in a scene is dropped, so blanks made for scene scripts sit at the root;
            // only a blank made for a script inside a prefab becomes its child.
            if (owner != null && !owner.root.gameObject.isAsset) owner = null;
            // A plain object a script holds is mostly a panel or marker it shows when needed.
            if (type == typeof(GameObject))
            {
                var blank = new GameObject(name) { isPlaceholder = true };
                blank.SetActive(false);
                if (owner != null) blank.transform.SetParent(owner, false);
                return blank;
            }
            if (typeof(Component).IsAssignableFrom(type))
            {
                // An abstract or interface component type can't be added, so such a field is left
                // null.
                if (type.IsAbstract || type.IsInterface) return null;
                bool script = typeof(MonoBehaviour).IsAssignableFrom(type) && type.Assembly == Game;
                // A game script already found on a live object is shared rather than made again;
                // for example, a field typed UIHandler that nothing earlier fills gets the scene's
                // UIHandler.
                if (script && Find(type) is Component held) return held;
                var go = new GameObject(name) { isPlaceholder = true };
                if (owner != null) go.transform.SetParent(owner, false);
                // A Transform field gets the new object's own transform rather than a second
                // Transform component.
                if (type == typeof(Transform) || type == typeof(RectTransform)) return go.transform;
                // A new script blank starts inactive and is queued, so Fill later gives its own
                // fields blanks too.
                if (script) go.SetActive(false);
                Component c = go.AddComponent(type);
                if (script) toFill.Add(c);
                return c;
            }
            // Data assets are made with CreateInstance, as ScriptableObjects require, and keep
            // their default field values.
            if (typeof(ScriptableObject).IsAssignableFrom(type)) return ScriptableObject.CreateInstance(type);
            if (typeof(UnityEngine.Object).IsAssignableFrom(type) && !type.IsAbstract)
            {
                // Any other concrete engine object is made through its parameterless constructor
                // and named after its field, such as "clip 2" for the third blank of a list field
                // named clip.
                var o = (UnityEngine.Object)Activator.CreateInstance(type);
                o.name = name;
                return o;
            }
            // Plain values, and types Make can't build, stay null.
            return null;
        }

        object Resolve(string text, Type type)
        {
            // "null" sets the field to null even when it held something, and because Fill then
            // moves on, no placeholder is made for it, as with "SmoothFollow.target=null".
            if (text == "null") return null;
            if (text.StartsWith("res:"))
            {
                // "res:X" builds an asset of the field's type and overwrites its fields from the
                // JSON text of the TextAsset loaded from Resources at X, so "res:ObjectiveData"
                // reads ObjectiveData.
                var asset = ScriptableObject.CreateInstance(type);
                JsonUtility.FromJsonOverwrite(Resources.Load<TextAsset>(text.Substring(4)).text, asset);
                return asset;
            }
            GameObject go;
            // "*Name" refers to the prefab at Resources "Prefabs/Name"; any other text is looked
            // up among this scene's objects.
            if (text.StartsWith("*")) go = Resources.Load<GameObject>("Prefabs/" + text.Substring(1));
            else objects.TryGetValue(text, out go);
            // For an engine-object field, a name that matches nothing makes a new placeholder
            // object with that name.
            if (go == null && typeof(UnityEngine.Object).IsAssignableFrom(type)) go = new GameObject(text) { isPlaceholder = true };
            // A GameObject field takes the object itself, and a component field takes that
            // object's component of the field's type; for AfterRamp.RccCamera=RCC_Camera this is
            // the RCC_Camera object or its component.
            if (go != null) return type == typeof(GameObject) ? go : go.GetComponent(type);
            // Text that names no object goes to Runtime.Convert for the field's plain type, as
            // with "15" for CostDecleration or "true" for Is_CanSwipe.
            return Runtime.Convert(text, type);
        }

        /// <summary>
        /// Sets each serialized field of one component, with this precedence: a value from the
        /// entries, then what the field already holds, then a scene object named like the field,
        /// then a matching component on the same object, then a new blank from Make. Array and list
        /// fields of engine objects get N blanks instead, and a null serializable class field gets
        /// a new instance.
        /// </summary>
        public void Fill(Component c)
        {
            string owner = c.GetType().Name;
            foreach (FieldInfo f in Runtime.SerializedFields(c.GetType()))
            {
                // Keys use the object's name when the entries hold one for it, else the type name:
                // on Fighter1, PlayerHitObj_HandR is read from "Fighter1.PlayerHitObj_HandR",
                // while PlayerHealth falls back to "FightPlayerController.PlayerHealth".
                Type type = f.FieldType;
                // A value or count set for the object by name wins over one set for its type.
                string key = values.ContainsKey(c.gameObject.name + "." + f.Name) || counts.ContainsKey(c.gameObject.name + "." + f.Name)
                    ? c.gameObject.name + "." + f.Name : owner + "." + f.Name;
                object value = f.GetValue(c);
                // Element type of an array or List<T> field, or null for any other field,
                // including other generic collections.
                Type element = type.IsArray ? type.GetElementType() : type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) ? type.GetGenericArguments()[0] : null;
                // A value from the entries always replaces what the field holds, and the field is
                // then done.
                if (values.TryGetValue(key, out string given))
                {
                    // A value starting with "[" is read as JSON, whatever the field's element
                    // type.
                    if (given.StartsWith("["))
                    {
                        // Newtonsoft builds the whole collection; then every public field of each
                        // entry whose type is an engine object gets a blank named "field sub"
                        // under this component. AICarHandler.wheels makes four entries this way.
                        var entries = (IList)Newtonsoft.Json.JsonConvert.DeserializeObject(given, type);
                        foreach (object entry in entries)
                            foreach (FieldInfo sub in entry.GetType().GetFields().Where(x => typeof(UnityEngine.Object).IsAssignableFrom(x.FieldType)))
                                sub.SetValue(entry, Make(sub.FieldType, f.Name + " " + sub.Name, c.transform));
                        f.SetValue(c, entries);
                    }
                    else if (element != null)
                    {
                        // A comma list resolves each item against the element type, so
                        // "AiCarsInst.AICars=ChaseCar1,ChaseCar2" yields two elements in that
                        // order; an item can't itself contain a comma.
                        object[] items = given.Split(',').Select(s => Resolve(s, element)).ToArray();
                        f.SetValue(c, MakeList(type, element, items));
                    }
                    else f.SetValue(c, Resolve(given, type));
                    continue;
                }
                // For engine-object fields, the checks below run in order, and the first that
                // applies sets the field. Transform and RectTransform are kept out of the
                // own-component match, because every object carries one and each such field would
                // point back at the script's own object.
                if (typeof(UnityEngine.Object).IsAssignableFrom(type))
                {
                    // A field that already holds an object that converts to true is kept as it is.
                    if ((UnityEngine.Object)value) continue;
                    // A field named like an object of the scene points at it.
                    if (objects.TryGetValue(f.Name, out GameObject named) && (type == typeof(GameObject) || named.GetComponent(type) != null))
                        f.SetValue(c, type == typeof(GameObject) ? (object)named : named.GetComponent(type));
                    // A component the script's own object carries is that one.
                    else if (type != typeof(Transform) && type != typeof(RectTransform) && c.gameObject.GetComponents<Component>().FirstOrDefault(type.IsInstanceOfType) is Component own)
                        f.SetValue(c, own);
                    else f.SetValue(c, Make(type, f.Name, c.transform));
                }
                else if (element != null && typeof(UnityEngine.Object).IsAssignableFrom(element))
                {
                    // Without a count, an array gets DefaultArrayCount blanks and a List none;
                    // ObjectivePopUpHandler.AllMissionsTick#20 gives 20 blanks named
                    // "AllMissionsTick 0" to "AllMissionsTick 19".
                    int n = counts.TryGetValue(key, out int set) ? set : type.IsArray ? DefaultArrayCount : 0;
                    // A collection already in the field that isn't empty is kept, and a count then
                    // has no effect.
                    if (value is IList list && list.Count > 0) continue;
                    f.SetValue(c, MakeList(type, element, Enumerable.Range(0, n).Select(i => Make(element, f.Name + " " + i, c.transform)).ToArray()));
                }
                else if (value == null && type.IsClass && type != typeof(string) && type.GetConstructor(Type.EmptyTypes) != null && type.IsDefined(typeof(SerializableAttribute)))
                {
                    // A null field of a [Serializable] class with a parameterless constructor gets
                    // a fresh instance; strings and other classes stay null.
                    f.SetValue(c, Activator.CreateInstance(type));
                }
            }
        }

        /// <summary>
        /// Builds the collection the field's type calls for: an array of the element type holding
        /// the items in order, or a new instance of the List type with the items added.
        /// </summary>
        static object MakeList(Type type, Type element, object[] items)
        {
            if (type.IsArray)
            {
                Array a = Array.CreateInstance(element, items.Length);
                for (int i = 0; i < items.Length; i++) a.SetValue(items[i], i);
                return a;
            }
            var list = (IList)Activator.CreateInstance(type);
            foreach (object o in items) list.Add(o);
            return list;
        }
    }

    static void Build(string scene)
    {
        var b = new Builder();
        var entries = new List<string>();
        // A persistent script gets an entry, marked with "!", only when no live object carries it
        // yet, so after the first load the kept objects are reused rather than made again.
        foreach (string p in Persistent)
            if (b.Find(ScriptType(p)) == null) entries.Add(p + "!");
        // Dotted asset entries are always added. A prefab entry is added only while Resources
        // can't load "Prefabs/Name", where Name is the text between "*" and the first ":", "@" or
        // ">"; "*Walker1:AIController+Animator+CapsuleCollider@CityAI" checks "Prefabs/Walker1".
        foreach (string a in Assets)
            if (a.Contains('.') || !Resources.Load<GameObject>("Prefabs/" + a.Substring(1).Split(':', '@', '>')[0])) entries.Add(a);
        // A scene missing from Table only logs an error, and the persistent and asset entries are
        // still built.
        if (Table.TryGetValue(scene, out string[] own)) entries.AddRange(own);
        else Debug.LogError("Scene '" + scene + "' couldn't be loaded because it is not in the build");

        // Parenting waits until every object exists, so a child entry may come before its parent.
        var parents = new List<(GameObject child, string parent)>();
        // Undotted entries make objects, in the form [-|*]Name[:Type[+Type]][@Tag][>Parent][!].
        // "Main Camera:Camera@MainCamera" yields an object "Main Camera" tagged MainCamera with a
        // Camera, and "JohnTrigger>John" an object JohnTrigger carrying the JohnTrigger script as
        // a child of John.
        foreach (string e in entries.Where(e => !e.Contains('.')))
        {
            string[] main = e.TrimStart('-', '*').TrimEnd('!').Split('>');
            string[] named = main[0].Split('@');
            string[] nt = named[0].Split(':');
            string name = nt[0], type = nt.Length > 1 ? nt[1] : nt[0];
            var go = new GameObject(name) { isPlaceholder = true, isAsset = e.StartsWith("*") };
            // Persistent objects and prefab assets are kept across scene loads.
            if (e.EndsWith("!") || go.isAsset) UnityEngine.Object.DontDestroyOnLoad(go);
            // A prefab is registered under "Prefabs/Name", the same path that the check above and
            // "*Name" values pass to Resources.Load, and is kept out of objects.
            if (go.isAsset) Resources.Prefabs["Prefabs/" + name] = go;
            else b.objects[name] = go;
            if (named.Length > 1) go.tag = named[1];
            if (main.Length > 1) parents.Add((go, main[1]));
            if (e.StartsWith("-")) go.SetActive(false);
            // Each listed type except the word GameObject becomes a component, and every one,
            // engine types included, is queued for Fill.
            foreach (string t in type.Split('+').Where(t => t != "GameObject")) b.toFill.Add(go.AddComponent(ScriptType(t)));
        }
        foreach (var (child, parent) in parents)
            child.transform.SetParent((b.objects.TryGetValue(parent, out GameObject p) ? p : Resources.Load<GameObject>("Prefabs/" + parent)).transform, false);
        foreach (string e in entries.Where(e => e.Contains('.')))
        {
            // Text before the first "=" is the key and everything after it is the value, so JSON
            // values may contain "="; without "=", "Owner.field#N" sets a count. A later entry
            // with the same key replaces an earlier one.
            if (e.Contains('=')) b.values[e.Split('=')[0]] = e.Substring(e.IndexOf('=') + 1);
            else b.counts[e.Split('#')[0]] = int.Parse(e.Split('#')[1]);
        }
        // The loop is indexed because Make appends scripts to toFill during Fill; Count is read on
        // each pass, so those blanks are filled in the same loop.
        for (int i = 0; i < b.toFill.Count; i++) b.Fill(b.toFill[i]);
        // Positions are set last, after every field; "ObjStandUp.position=0 0 40" places
        // ObjStandUp at (0, 0, 40). The name before the dot must be one of this scene's objects.
        foreach (var v in b.values.Where(v => v.Key.EndsWith(".position")))
        {
            float[] p = v.Value.Split(' ').Select(float.Parse).ToArray();
            b.objects[v.Key.Split('.')[0]].transform.position = new Vector3(p[0], p[1], p[2]);
        }
    }
}
