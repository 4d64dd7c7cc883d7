using System;
using UnityEngine;

/// <summary>
/// The daily bonus: once claimed ("DailyBonusClaim" 1, with the time in "DailyBonusTime"), it is
/// offered again 24 hours later.
/// </summary>
public class DailyBonusPopUp : MonoBehaviour
{
    public int Bonus = 500;

    /// <summary>Hours since the last claim; never claimed counts as 0.</summary>
    public static double GetTimer()
    {
        DateTime claimed;
        if (!DateTime.TryParse(PlayerPrefs.GetString("DailyBonusTime"), out claimed))
        {
            return 0;
        }
        return (DateTime.Now - claimed).TotalHours;
    }

    public void OnClaimClick()
    {
        CostsManager.AddCash(Bonus);
        PlayerPrefs.SetInt("DailyBonusClaim", 1);
        PlayerPrefs.SetString("DailyBonusTime", DateTime.Now.ToString("o"));
        PlayerPrefs.Save();
        if (MenuHandler.instance)
        {
            MenuHandler.instance.MenuHandlerCashUpdate();
        }
        gameObject.SetActive(false);
    }
}
