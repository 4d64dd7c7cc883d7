/*
 * Holds static values used across the game: key strings, a debug switch, a fail counter and fixed
 * tables of level numbers. Every member is static, so callers go through the class name, as
 * AIChar_Generator does when it passes Selected_Level to PlayerPrefs.GetInt.
 */
using UnityEngine;

public class MyGamePrefs : MonoBehaviour
{
    /// <summary>
    /// These fields are static but not readonly, so any script can reassign them at run time and
    /// every reader sees the change.
    /// </summary>
    public static bool IsDebug = true;
    public static string Is_Rated = "Is_RatedA";
    public static string Is_Shared = "Is_SharedB";
    public static string Is_RewardShared = "Is_RewardSharedC";
    public static string Unlckd_Levels = "Unlocked_LevelsA";
    public static string Unlckd_MGloves = "Unlocked_Gloves";
    public static string TotalCoins = "TotalCoinsB";
    /// <summary>
    /// Used as the PlayerPrefs key for the chosen level index; changing its text makes
    /// PlayerPrefs.GetInt look up a different entry, which returns 0 when nothing is stored.
    /// </summary>
    public static string Selected_Level = "Selected_LevelA";
    public static string SelectedGameMode = "SelectedGameModeA";
    public static string LevelStars = "LevelStarsA";
    public static string Upgrade_HairM = "Upgrade_HairMA";
    public static string Upgrade_JacketsM = "Upgrade_JacketsMA";
    public static string Upgrade_TattooM = "Upgrade_TattooMA";
    public static string Upgrade_GloveM = "Upgrade_GlovesMA";
    public static string Upgrade_ShoeM = "Upgrade_ShoeMA";
    public static string Upgrade_StaminaM = "Upgrade_StaminaMA";
    public static string Upgrade_HairM2 = "Upgrade_HairMA2";
    public static string Upgrade_JacketsM2 = "Upgrade_JacketsMA2";
    public static string Upgrade_TattooM2 = "Upgrade_TattooMA2";
    public static string Upgrade_GloveM2 = "Upgrade_GlovesMA2";
    public static string Upgrade_ShoeM2 = "Upgrade_ShoeMA2";
    public static string Upgrade_StaminaM2 = "Upgrade_StaminaMA2";
    public static string Upgrade_HairM_Sel = "Upgrade_HairM_SelA";
    public static string Upgrade_JacketsM_Sel = "Upgrade_JacketsM_SelA";
    public static string Upgrade_TattooM_Sel = "Upgrade_TattooM_SelA";
    public static string Upgrade_GloveM_Sel = "Upgrade_GlovesM_SelA";
    public static string Upgrade_ShoeM_Sel = "Upgrade_ShoeM_SelA";
    public static string Upgrade_HairM2_Sel = "Upgrade_HairM2_SelA";
    public static string Upgrade_JacketsM2_Sel = "Upgrade_JacketsM2_SelA";
    public static string Upgrade_TattooM2_Sel = "Upgrade_TattooM2_SelA";
    public static string Upgrade_GloveM2_Sel = "Upgrade_GlovesM2_SelA";
    public static string Upgrade_ShoeM2_Sel = "Upgrade_ShoeM2_SelA";
    public static string Upgrade_HairF = "Upgrade_HairFA";
    public static string Upgrade_JacketsF = "Upgrade_JacketsFA";
    public static string Upgrade_TattooF = "Upgrade_TattooFA";
    public static string Upgrade_GloveF = "Upgrade_GlovesFA";
    public static string Upgrade_ShoeF = "Upgrade_ShoeFA";
    public static string Upgrade_StaminaF = "Upgrade_StaminaFA";
    public static string Upgrade_HairF_Sel = "Upgrade_HairF_SelA";
    public static string Upgrade_JacketsF_Sel = "Upgrade_JacketsF_SelA";
    public static string Upgrade_TattooF_Sel = "Upgrade_TattooF_SelA";
    public static string Upgrade_GloveF_Sel = "Upgrade_GlovesF_SelA";
    public static string Upgrade_ShoeF_Sel = "Upgrade_ShoeF_SelA";
    /// <summary>
    /// Three entries in a fixed-size array, so only indices 0 to 2 are valid.
    /// </summary>
    public static string[] UnlockSpecialPowerAt = new string[3]
    {
        "UnlockSpecialPowerAtA1",
        "UnlockSpecialPowerAtA2",
        "UnlockSpecialPowerAtA3"
    };
    public static string IsNeedTut = "IsNeedTutA";
    public static string IsWelcome = "IsWelcomeA";
    public static string IsLaraUnlckd = "IsLaraUnlckdA";
    public static string IsRandyUnlckd = "IsRandyUnlckdA";
    public static string UnlockedPowerUps = "UnlockedPowerUpsA";
    public static string CameFrom = string.Empty;
    /// <summary>
    /// The three level tables hold 3, 14 and 13 numbers and together list each value from 1 to 30
    /// exactly once, so moving a number means taking it out of the table that holds it.
    /// </summary>
    public static int[] LaraLevels = new int[3] { 3, 11, 17 };
    public static int[] Male2Levels = new int[14]
    {
        1, 2, 6, 8, 10, 13, 15, 18, 20, 22,
        24, 26, 28, 30
    };
    public static int[] Male1Levels = new int[13]
    {
        4, 5, 7, 9, 12, 14, 16, 19, 21, 23,
        25, 27, 29
    };
    /// <summary>
    /// Six strings sharing one prefix and numbered 1 to 6, reached with indices 0 to 5.
    /// </summary>
    public static string[] Themes = new string[6] { "F_Theme_1", "F_Theme_2", "F_Theme_3", "F_Theme_4", "F_Theme_5", "F_Theme_6" };
    /// <summary>
    /// A counter held in a static field, separate from the Level_FailsCount key string after it; it
    /// starts at 0 when the class loads.
    /// </summary>
    public static int LevelFailTimes = 0;
    public static string Level_FailsCount = "Level_FailsCountAA";
    public static string Count_Punches = "Count_PunchesA";
    public static string Count_Kicks = "Count_KicksA";
}
