/// <summary>What a rewarded video pays for; AdsManager runs the reward when the video ends.</summary>
public enum RewardType { Coins, DoubleReward, RepairCar, RewardCar, Teleport, Unlock, ArcheryDoubleReward, Get500 }

/// <summary>The screen reached, for AdsManager.SetStatus and SetStatusWithDelay.</summary>
public enum ReachedPage { Menu, InGame, LevelComplete, LevelFail }

/// <summary>The objective counters of AfterRamp.TargetDecrement.</summary>
public enum TargetType { Coins, Trees, Poles, Benches }

/// <summary>How an archery target animal moves. Scenes store it by value, so the order stays.</summary>
public enum EffectType { Move, Rotaion }

public enum Swipe { None, Up, Down, Left, Right }

public enum Tap { None, TapOn }

public enum Touchpad { None, Left, Right }

/// <summary>The archery game state; Zero leaves the state unchanged.</summary>
public enum eGameState { None, GamePlay, LevelWin, LevelFailed, TimeAttackComplete, ResumeLevel, Pause, Rate, Share, Zero }

public enum eModeDifficulty { Easy, Medium, Hard, VeryHard }

public enum eDEVICEQUALITY { Low, Medium, HighEnd }

public enum eADS_STATE { Menu, GamePlay, LevelComplete, LevelFailed }

public enum eVIDEO_ADS_STATE { ResumeGame, DoubleReward, ShopVideo, CharacterUnlock }

public enum eBUTTON_CALL_STATE
{
    None, Rate, MoreGames, PromoCode, Discount, NoAds,
    FBShare, FBLike, FB_Share_NEWSDK, Share_Normal, WhatsAppShare, HideGPlus, ShowGPlus, SignIn, ShowAchievement, ShowLeaderboard, SubmitAchievement, SubmitScore,
    RewardVideoAds, ResumeVideoAds, CoinVideoAds, ShopVideoAds, CharacterUnlockVideoAds,
    CoinPack1, CoinPack2, CoinPack3, CoinPack4, CoinPack5, CoinPack6, CoinPack7, CoinPack8, CoinPack9, CoinPack10,
    UnlockAllLevels, UnlockAllUpgrades, UnlockAllLevelsAndUpgrades, Unlock_TimeLevels, Unlock_SP1, Unlock_SP2, Unlock_SP3, Unlock_SP4, Unlock_Bows, Unlock_Arrow, Unlock_BowsArrow, Unlock_Gloves,
    FreeCash_FB, FreeCash_GPlus, FreeCash_Insta, FreeCash_twitter, FreeCash_Youtube
}

public enum eBGSoundSource { GamePlay }

public enum eEffectSoundSource { Button, LevelComplete, LevelFail, LevelFailResume }

/// <summary>The type of CharacterCustamization's unused inspector field.</summary>
[System.Serializable]
public class SelectedItem { }
