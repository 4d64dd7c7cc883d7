/*
 * Sends the default character, on foot, into the super hero intro scene when it enters this
 * trigger. It first saves the character's position and rotation in statics. IsPlayerIn blocks
 * repeat entries until something leaves the trigger.
 */
using UnityEngine;

using UnityEngine.SceneManagement;

public class BlueJaintTrigger : MonoBehaviour 
{

	public static Vector3 Pos;
	public static Quaternion Rot;
	
	void Start () 
	{
		
	}
	
	public static bool IsPlayerIn;
	
	
	void OnTriggerEnter(Collider Col)
	{
		if(Col.gameObject.tag == "Tps" && !IsPlayerIn && Col.gameObject.name == "character@T-Pose_New_V01")
	    {
			IsPlayerIn = true;
			Pos = Col.gameObject.transform.position;
			Rot = Col.gameObject.transform.rotation;
			 VehicleInst.IsPlayerInsideSuperHeroRoom = true;
			 Debug.LogError(VehicleInst.IsPlayerInsideSuperHeroRoom);
			AfterRamp.instance.FadeInOutObj.SetActive(true);
			 AfterRamp.SuperHeroName="BlueJaint";
		     SceneManager.LoadScene("SuperHeroIntro");
	    }
	}
	
	void OnTriggerExit(Collider Col)
	{
		// Any collider leaving the trigger clears the flag, not only the player.
		IsPlayerIn = false;
	}
}
