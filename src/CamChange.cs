using UnityEngine;

public class CamChange : MonoBehaviour {
    public int CamVal;
    public static GameObject G;
    public static GameObject Go;
	void Start () {
        // G and Go are static, so the last CamChange to run Start sets the cameras that every
        // instance toggles.
        G = GameObject.Find("Main Camera").gameObject;
        Go = GameObject.Find("PlayerCamera").gameObject;
        // While saving is in progress, or when returning from the super hero room or the fight
        // club, the flags are cleared and the cameras are left as they are.
        if (AdsManager._PlayerprogressRef.PlayerSaving == 1 ||
            VehicleInst.IsPlayerInsideSuperHeroRoom ||
            VehicleInst.IsPlayerInsideTheFightClub) { VehicleInst.IsPlayerInsideSuperHeroRoom = false; VehicleInst.IsPlayerInsideTheFightClub = false; return; }
        Go.GetComponent<Camera>().enabled = false;
        G.GetComponent<Camera>().enabled = true;
    }
	public void CameraChange() {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }
        // CamVal flips between 0 (main camera) and 1 (player camera); any other value resets to 0.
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
                Go.GetComponent<Camera>().enabled = false;
                G.GetComponent<Camera>().enabled = true;
                break;
            case 1:
                Go.GetComponent<Camera>().enabled = true;
                G.GetComponent<Camera>().enabled = false;
                break;
        }
    }
    public void OnRetryClick()
    {
        // CameraShift is static, so it has to be cleared before the scene reloads or it would
        // carry over into the new run.
        PlayerMove.CameraShift = false;
        Application.LoadLevel(Application.loadedLevel);
    }
}
