using UnityEngine;

/// <summary>
/// The first bonus, offered on the menu until it is taken ("FirstBonus" 1). The result screens
/// offer all vehicles from the second start of the city on.
/// </summary>
public class DailyBonus : MonoBehaviour
{
    /// <summary>True until the city has started once this session (VehicleInst clears it).</summary>
    public static bool PlayerInstFirst = true;
    public int Bonus = 1000;

    public static bool CanShowUnlockAllVehicles
    {
        get { return !PlayerInstFirst; }
    }

    public void OnClaimClick()
    {
        CostsManager.AddCash(Bonus);
        PlayerPrefs.SetInt("FirstBonus", 1);
        PlayerPrefs.Save();
        if (MenuHandler.instance)
        {
            MenuHandler.instance.MenuHandlerCashUpdate();
        }
        gameObject.SetActive(false);
    }
}
