/*
 * Switches between the scene's "Main Camera" and "PlayerCamera" by enabling one Camera component
 * and disabling the other. It also reloads the current level on retry.
 */
using UnityEngine;

public class CamChange : MonoBehaviour {
    public int CamVal;
    public static GameObject MainCamera;
    public static GameObject PlayerCamera;
	void Start () {
        // MainCamera and PlayerCamera are static, so the last CamChange to run Start sets the
        // cameras that every instance toggles.
        MainCamera = GameObject.Find("Main Camera");
        PlayerCamera = GameObject.Find("PlayerCamera");
        // When a saved player is loaded, or the player is back from the hero room or fight club,
        // the cameras keep their scene state. Both static room flags are cleared here, so the next
        // plain load shows the main camera.
        if (AdsManager._PlayerprogressRef.PlayerSaving == 1 ||
            VehicleInst.IsPlayerInsideSuperHeroRoom ||
            VehicleInst.IsPlayerInsideTheFightClub) { VehicleInst.IsPlayerInsideSuperHeroRoom = false; VehicleInst.IsPlayerInsideTheFightClub = false; return; }
        PlayerCamera.GetComponent<Camera>().enabled = false;
        MainCamera.GetComponent<Camera>().enabled = true;
    }
	public void CameraChange() {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }
        // CamVal flips 0 to 1 and anything else to 0. For example, an Inspector value of 5 becomes
        // 0 and shows the main camera.
        if(CamVal==0)
        {
            CamVal++;
        }
        else
        {
            CamVal = 0;
        }
        switch (CamVal)
        {
            case 0:
                PlayerCamera.GetComponent<Camera>().enabled = false;
                MainCamera.GetComponent<Camera>().enabled = true;
                break;
            case 1:
                PlayerCamera.GetComponent<Camera>().enabled = true;
                MainCamera.GetComponent<Camera>().enabled = false;
                break;
        }
    }
    public void OnRetryClick()
    {
        // The static camera shift flag is cleared before the reload, because static fields keep
        // their values across a scene load.
        PlayerMove.CameraShift = false;
        Application.LoadLevel(Application.loadedLevel);
    }
}
