using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The fight club's door: records which body goes in, as ArcheryTrigger does, and opens the
/// entrance pop-up. Its buttons pay the entry, then pick a level or a mode and load its fight.
/// </summary>
public class FightClubTriggerPlayer : MonoBehaviour
{
    public static string FightClubPlayerName;
    public static bool PlayerIn;
    string CostName = "FightClub";

    public void OnTriggerEnter(Collider Col)
    {
        if (Col.gameObject.transform.root.tag == "Tps")
        {
            // The fighter is chosen by the exact object name; any other name leaves the previous
            // value.
            if (AfterRamp.CurrentPlayer.gameObject.name == "character@T-Pose_New_V01")
            {
                FightClubPlayerName = "NormalPlayer";
            }
            else if (AfterRamp.CurrentPlayer.gameObject.name == "Rock Man T-Pose")
            {
                FightClubPlayerName = "RockMan";
            }
            else if (AfterRamp.CurrentPlayer.gameObject.name == "Spider_Lady_T_Pose")
            {
                FightClubPlayerName = "SpiderLady";
            }
            else if (AfterRamp.CurrentPlayer.gameObject.name == "blue_gaint_T_pose")
            {
                FightClubPlayerName = "BlueGaint";
            }
            PlayerIn = true;
            // Reaching the fight club completes mission 3.
            if (AdsManager._PlayerprogressRef.MissionsCount == 3)
            {
                AdsManager._PlayerprogressRef.MissionsCount++;
                AdsManager.SaveData();
            }
            if (PlayerPrefs.GetInt("FightClubEntry") == 1)
            {
                UIHandler.instance.CallFightClubLevels();
            }
            else
            {
                UIHandler.instance.CallFightClubEntrancePopUp();
            }
        }
    }

    /// <summary>The entrance pop-up's pay button; paying completes mission 4.</summary>
    public void OnFightClubCashClick()
    {
        if (CostsManager.GetAvaliableCash() >= CostsManager.GetVehiclesCost(CostName))
        {
            CostsManager.DeductCash(CostsManager.GetVehiclesCost(CostName));
            PlayerPrefs.SetInt("FightClubEntry", 1);
            if (!PlayerPrefs.HasKey(MyGamePrefs.Unlckd_Levels))
            {
                PlayerPrefs.SetInt(MyGamePrefs.Unlckd_Levels, 1);
            }
            if (AdsManager._PlayerprogressRef.MissionsCount == 4)
            {
                AdsManager._PlayerprogressRef.MissionsCount++;
                AdsManager.SaveData();
            }
            AfterRamp.instance.UpdateTotalCash();
            UIHandler.instance.DisableFightClubEntrancePopUp();
            UIHandler.instance.CallFightClubLevels();
        }
        else
        {
            BigCodeLibHandler.Instance.ShowToast("Not Enough Cash");
        }
    }

    /// <summary>A story level button of the levels pop-up; only unlocked levels play.</summary>
    public void OnFightLevelClick(int level)
    {
        if (level >= PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels))
        {
            return;
        }
        PlayerPrefs.SetInt(MyGamePrefs.Selected_Level, level);
        PlayerPrefs.SetInt(MyGamePrefs.SelectedGameMode, 0);
        EnterFight();
    }

    /// <summary>The survival (1) and time attack (2) buttons of the levels pop-up.</summary>
    public void OnFightModeClick(int mode)
    {
        PlayerPrefs.SetInt(MyGamePrefs.SelectedGameMode, mode);
        EnterFight();
    }

    void EnterFight()
    {
        VehicleInst.IsPlayerInsideTheFightClub = true;
        UIHandler.instance.DisableFightClubLevels();
        AfterRamp.instance.FadeInOutObj.SetActive(true);
        SceneManager.LoadScene(MyGamePrefs.Themes[PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) % MyGamePrefs.Themes.Length]);
    }
}
