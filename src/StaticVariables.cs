/*
 * Holds shared game state as static members. Plain fields keep in-session values such as mode,
 * difficulty, scene names and flags. Properties backed by Unity PlayerPrefs keep data that must
 * survive a restart: each get reads its key again and returns the given default when the key is
 * absent, and each set writes the key. Fixed tables of counts, costs, bow stats and purchase tiers
 * sit alongside, and same-length tables line up by item index.
 */
using UnityEngine;

public static class StaticVariables
{
	/// <summary>
	/// These fields are not stored in PlayerPrefs, so they go back to these initial values each
	/// time the app starts.
	/// </summary>
	public static eGameState mGameState = eGameState.None;
	public static eGameMode mGameMode = eGameMode.CareerLevel;
	public static eModeDifficulty mModeDifficulty = eModeDifficulty.Easy;
	public static bool isTutorialMode = false;

	public static string str_InstructionPage = "Ins_ArcheryGame";
	public static string str_SceneToLoad = "MenuScene";
	public static string str_LoadedSceneToLoad = "MenuScene";
	// Archery Adventure
	private static string str_TotalCoins = "AC_TotalCoins";
	/// <summary>
	/// Renaming any key string leaves data saved under the old key unread, and the getters then
	/// return their defaults.
	/// </summary>
	private static string str_UnlockedLevels = "AC_UnlockedLevel";
	private static string str_UnlockedThemes = "AC_UnlockedTheme";
	private static string str_TimeModeUnlocks = "AC_UnlockedTimeMode";
	private static string str_SelectedLevel = "AC_CurrentSelectedLevel";
	private static string str_SelectedTheme = "AC_CurrentSelectedTheme";
	public static string str_MiniGameTimerVal = "AC_MiniGameTimer";
	public static string str_TimeAttackScore = "AC_TimeAttackScore";

	/// <summary>
	/// A fresh profile starts with 0 coins, and the setter stores any int, negatives included,
	/// without clamping.
	/// </summary>
	public static int iTotalCoins
	{
		get
		{
			return PlayerPrefs.GetInt (str_TotalCoins, 0);
		}
		set
		{
			PlayerPrefs.SetInt (str_TotalCoins, value);
		}
	}

	/// <summary>
	/// These accessors use key fields declared further down. This works because the static class
	/// initializes every field before any accessor runs. Selections default to 1, while the stat
	/// and cost arrays below start at index 0.
	/// </summary>
	public static int iSelectedBows 
	{
		get
		{
			return PlayerPrefs.GetInt (str_SelectedBows, 1);
		}
		set
		{
			PlayerPrefs.SetInt (str_SelectedBows, value);
		}
	}

	public static int iSelectedArrows 
	{
		get
		{
			return PlayerPrefs.GetInt (str_SelectedArrows, 1);
		}
		set
		{
			PlayerPrefs.SetInt (str_SelectedArrows, value);
		}
	}

	public static int iSelectedGloves 
	{
		get
		{
			return PlayerPrefs.GetInt (str_SelectedGloves, 1);
		}
		set
		{
			PlayerPrefs.SetInt (str_SelectedGloves, value);
		}
	}

	/// <summary>
	/// The bow, arrow and glove counts equal the lengths of the matching tables and unlock strings:
	/// 10, 10 and 4.
	/// </summary>
	public static int iTotalLevels = 60;
	public static int iTotalBows = 10;
	public static int iTotalArrows = 10;
	public static int iTotalGloves = 4;
	public static int iTotalPowerUps= 2;

	// BOW DATA
	private static string str_SelectedBows = "AC_SelectedBow";
	/// <summary>
	/// The default holds ten characters, one per bow by count, with only the first set to '1'.
	/// strBowUnlockedRef holds all '1'.
	/// </summary>
	public static string strBowsUnlocked
	{
		get
		{
			return PlayerPrefs.GetString (str_UnlockedBows, "1000000000");
		}
		set
		{
			PlayerPrefs.SetString (str_UnlockedBows, value);
		}
	}

	// ARROW DATA
	private static string str_SelectedArrows = "AC_SelectedArrows";
	public static string strArrowsUnlocked
	{
		get
		{
			return PlayerPrefs.GetString (str_UnlockArrows, "1000000000");
		}
		set
		{
			PlayerPrefs.SetString (str_UnlockArrows, value);
		}
	}

	// GLOVES DATA
	private static string str_SelectedGloves = "AC_SelectedGloves";
	public static string strGlovesUnlocked
	{
		get
		{
			return PlayerPrefs.GetString (str_UnlockedGloves, "1000");
		}
		set
		{
			PlayerPrefs.SetString (str_UnlockedGloves, value);
		}
	}

	// POWER UPS
	private static string str_SelectedWindResPowerUp = "AC_AvaliablePowerUp1";
	private static string str_SelectedZoomPowerUp = "AC_AvaliablePowerUp2";

	public static string strSplOffersData
	{
		get
		{
			return PlayerPrefs.GetString (str_splOfferList, "0000");
		}
		set
		{
			PlayerPrefs.SetString (str_splOfferList, value);
		}
	}

	/// <summary>
	/// A fresh profile starts with 5 of each power-up. Because the setter stores whatever it is
	/// given, lowering a count means reading it, subtracting and writing it back.
	/// </summary>
	public static int iTotalWindResistance 
	{
		get
		{
			return PlayerPrefs.GetInt (str_SelectedWindResPowerUp, 5);
		}
		set
		{
			PlayerPrefs.SetInt (str_SelectedWindResPowerUp, value);
		}
	}

	public static int iTotalZoomPowerUp 
	{
		get
		{
			return PlayerPrefs.GetInt (str_SelectedZoomPowerUp, 5);
		}
		set
		{
			PlayerPrefs.SetInt (str_SelectedZoomPowerUp, value);
		}
	}

	private static string str_UnlockedBows = "AC_UnlockedBow";
	private static string str_UnlockArrows = "AC_UnlockedArrows";
	private static string str_UnlockedGloves = "AC_UnlockedGloves";
	private static string str_splOfferList = "ac_SplOffersList";

	/// <summary>
	/// These all-'1' strings have the same lengths as the unlock defaults: 10, 10 and 4 characters.
	/// </summary>
	public static string strBowUnlockedRef = "1111111111";
	public static string strArrowUnlockedRef = "1111111111";
	public static string strGlovesUnlockedRef = "1111";

	public static eDEVICEQUALITY mDeviceQuality = eDEVICEQUALITY.Medium;

	// LEVEL AND THEME DATA
	public static int iUnlockLevels
	{
		get
		{
			return PlayerPrefs.GetInt (str_UnlockedLevels, 1);
		}
		set
		{
			PlayerPrefs.SetInt (str_UnlockedLevels, value);
		}
	}
		
	/// <summary>
	/// Level and theme numbers both start at 1 on a fresh profile.
	/// </summary>
	public static int iCurrentLevel
	{
		get
		{
			return PlayerPrefs.GetInt (str_SelectedLevel, 1);
		}
		set
		{
			PlayerPrefs.SetInt (str_SelectedLevel, value);
		}
	}

	public static int iCurrentTheme
	{
		get
		{
			return PlayerPrefs.GetInt (str_SelectedTheme, 1);
		}
		set
		{
			PlayerPrefs.SetInt (str_SelectedTheme, value);
		}
	}

	public static int iUnlockedThemes
	{
		get
		{
			return PlayerPrefs.GetInt (str_UnlockedThemes, 1);
		}
		set
		{
			PlayerPrefs.SetInt (str_UnlockedThemes, value);
		}
	}

	/// <summary>
	/// This four-character default has the same length as _timeAttackUnlockValues, whose first
	/// entry is 0, matching the single leading '1' here.
	/// </summary>
	public static string strTimeModesUnlocked
	{
		get
		{
			return PlayerPrefs.GetString (str_TimeModeUnlocks, "1000");
		}
		set
		{
			PlayerPrefs.SetString (str_TimeModeUnlocks, value);
		}
	}

	public static bool isTimerGamePlay = false;

	public static bool mb_IsLoadLevelSelection = false;
	public static bool mb_IsLoadUpgrade = false;

	/// <summary>
	/// These per-bow tables have ten entries each and are read by one index. For example, index 0
	/// holds speed 1500 and animation speed 1.0, and index 9 holds 2500 and 1.9.
	/// </summary>
	public static int[] _BowSpeed = new int[10] {1500, 1700 , 1800, 1900, 2000, 2100, 2200, 2300, 2400, 2500};
	public static float[] _BowAnimationSpeed = new float[10] {1.0f, 1.1f , 1.2f, 1.3f, 1.4f, 1.5f, 1.6f, 1.7f, 1.8f, 1.9f};
	/// <summary>
	/// _ArrowWindResistance falls from 5.0 to 1.3 and _BowHandlingSpeed from 2.0 to 0.0 as the
	/// index rises.
	/// </summary>
	public static float[] _ArrowWindResistance = new float[10] {5.0f, 4.5f , 4.1f, 3.8f, 3.2f, 2.8f, 2.4f, 2.0f, 1.5f, 1.3f};
	public static float[] _BowHandlingSpeed = new float[10] {2.0f, 1.8f , 1.6f, 1.4f, 1.2f, 1.0f, 0.7f, 0.4f, 0.10f, 0.0f};

	/// <summary>
	/// The first item in each list costs 0, in line with the single leading '1' in each default
	/// unlock string.
	/// </summary>
	public static int[] _BowCost = new int[10]	{0, 1500, 3500, 5500, 11250, 15555, 25000, 35000, 45000, 75000};
	public static int[] _ArrowsCost = new int[10]	{0, 1500, 3500, 5500, 11250, 15555, 25000, 35000, 45000, 75000};
	public static int[] _GlovesCost = new int[4]	{0, 15000, 35000, 55000};

	/// <summary>
	/// These arrays share their index with _WindCost and _ZoomCost. For example, index 2 holds a
	/// count of 10 beside the costs 10825 and 7152.
	/// </summary>
	public static int[] _WindPurchaseCount = new int[4] {3, 5, 10, 25};
	public static int[] _ZoomPurchaseCount = new int[4] {3, 5, 10, 25};

	public static int[] _WindCost = new int[4]	{3325, 5335, 10825, 25525};
	public static int[] _ZoomCost = new int[4]	{2245, 3525, 7152, 16500};

	/// <summary>
	/// The arrays have ten, ten and four entries, one per item, and each starts at 0 for the first
	/// item, like the cost tables.
	/// </summary>
	public static int[] _BowVideo = new int[10]	{0, 2, 4, 5, 7, 8, 10, 12, 13, 15};
	public static int[] _ArrowsVideo = new int[10]	{0, 2, 4, 5, 7, 8, 10, 12, 13, 15};
	public static int[] _GlovesVideo = new int[4]	{0, 3, 7, 10};

	public static int _WatchVideoShop = 1000;
	public static int _ShopCoin1 = 5000;
	public static int _ShopCoin2 = 13500;
	public static int _ShopCoin3 = 44000;
	public static int _ShopCoin4 = 76500;
	public static int _ShopCoin5 = 146500;

	public static int[] _timeAttackUnlockValues = new int[4]	{0, 15000, 35000, 55000};

	public static bool mb_IsTimerGamePlay = false;
	public static bool mb_IsArrowMoving = false;

	// MAIN MENU
	private static string str_SoundStatus = "ARCHERY_Sound";
	private static string str_MusicStatus = "ARCHERY_Music";

	/// <summary>
	/// Sound and music both default to 1, and the setters store any int, not only 0 or 1.
	/// </summary>
	public static int iSoundStatus 
	{
		get
		{
			return PlayerPrefs.GetInt (str_SoundStatus, 1);
		}
		set
		{
			PlayerPrefs.SetInt (str_SoundStatus, value);
		}
	}

	public static int iMusicStatus 
	{
		get
		{
			return PlayerPrefs.GetInt (str_MusicStatus, 1);
		}
		set
		{
			PlayerPrefs.SetInt (str_MusicStatus, value);
		}
	}
}
