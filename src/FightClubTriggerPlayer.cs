using UnityEngine;

/// <summary>
/// The fight club's door: records which body goes in, as ArcheryTrigger does, and opens the
/// fight club's entrance pop-up.
/// </summary>
public class FightClubTriggerPlayer : MonoBehaviour
{
    public static string FightClubPlayerName;
    public static bool PlayerIn;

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
            UIHandler.instance.CallFightClubEntrancePopUp();
        }
    }
}
