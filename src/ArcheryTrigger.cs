/*
 * Handles entry into the archery zone trigger and the player's return from archery. When the
 * player enters on foot, the static CurrentArcheryPlayer records which character is playing. The
 * saved ArcheyUnlock flag then decides whether the level list or the entrance popup opens.
 * ResetPlayerToArcheryStartingPoint undoes the archery setup, restores the character and the
 * buttons, places the player at the zone start and initialises the zone locks again.
 */
using UnityEngine;
using LockSystem;

public class ArcheryTrigger : MonoBehaviour 
{

	public static ArcheryTrigger Instance;
	public static string CurrentArcheryPlayer;
	 public GameObject ArcherySetUp,MapObj;
	private void Awake()
	{
		Instance = this;
	}
	
	
	
	public void OnTriggerEnter(Collider Col)
	{
		// The first entry only stores the visited flag and saves; later entries of the player on
		// foot open the level list while the zone is still locked.
		if(!AdsManager._PlayerprogressRef.isZoneUnlockedAlready[1])
		{
			AdsManager._PlayerprogressRef.isZoneUnlockedAlready[1] = true;
			AdsManager.SaveData();
		}
		else if(Col.gameObject.transform.root.tag == "Tps")
		{
			if(!ZoneLockHandler.Instance.IsZoneUnlocked(ZoneType.Archery))
			{
				Debug.LogError("ZoneUnlocked");
				UIHandler.instance.CallArcheryLevels();
			}
		}
		// This check is separate from the if/else above, so it also runs on the very first entry.
		if(Col.gameObject.transform.root.tag == "Tps")
		{
			
			// The character is matched by exact GameObject name. Any other name leaves
			// CurrentArcheryPlayer at its previous value.
			if(AfterRamp.CurrentPlayer.gameObject.name == "character@T-Pose_New_V01")
			{
				  CurrentArcheryPlayer = "NormalPlayer";
	 	}
		else if(AfterRamp.CurrentPlayer.gameObject.name == "Rock Man T-Pose")
		{
			  CurrentArcheryPlayer = "RockMan";
	 	}
		else if(AfterRamp.CurrentPlayer.gameObject.name == "Spider_Lady_T_Pose")
		{
			  CurrentArcheryPlayer = "SpiderLady";
	 	}
		else if(AfterRamp.CurrentPlayer.gameObject.name == "blue_gaint_T_pose")
		{
			  CurrentArcheryPlayer = "BlueGaint";
	 	}
	 		// A value of 1 opens the level list directly; any other value shows the entrance
	 		// popup.
	 		if(AdsManager._PlayerprogressRef.ArcheyUnlock==1)
	       {        
		   UIHandler.instance.CallArcheryLevels();
	       }
				else
				{
					UIHandler.instance.CallArcheryEntrancepopup();
				}
			
		}
	}
	public void ResetPlayerToArcheryStartingPoint()
	{
		// Sets x back to 0, which reverses the -200 shift made when the level list opened.
		MapObj.GetComponent<RectTransform>().anchoredPosition=new Vector2(0,MapObj.GetComponent<RectTransform>().anchoredPosition.y);
		AfterRamp.instance.CharParent.SetActive(true);
					AfterRamp.instance.ObjButton.SetActive(true);
					ArcherySetUp.SetActive(false);
					AfterRamp.instance.TeleportButton.GetComponent<UnityEngine.UI.Button>().interactable=true;
			   
			// The next mission display is triggered only when the mission count is exactly 17.
			if(AdsManager._PlayerprogressRef.MissionsCount==17)
			{
               AfterRamp.instance.NextMissionDisplay();
			}
			

			AfterRamp.CurrentPlayer.transform.position =AfterRamp.instance.ArcheryZoneStartingPoint.transform.position;
			AfterRamp.CurrentPlayer.transform.rotation =AfterRamp.instance.ArcheryZoneStartingPoint.transform.rotation;
			AfterRamp.instance.TeleportButton.SetActive(true);
			
			ZoneLockHandler.Instance.InitializeZones();
			
			
			// The aim and shoot images come back only for the default character, and only after 15
			// missions.
			if(AdsManager._PlayerprogressRef.MissionsCount >= 15 && AfterRamp.CurrentPlayer.name == "character@T-Pose_New_V01")
			{
			UIHandler.instance.GunAimImg.SetActive(true);
			UIHandler.instance.GunShootImg.SetActive(true);
			}
	}
}
