/*
 * Drives the parachute sequence: it turns off the final camera controls, swaps the gameplay audio
 * for the safe-landing clip, and inflates the canopy when ParacuteOpen is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ParachuteOpen : MonoBehaviour
{
    public Rigidbody Rig;
    public GameObject Paracute;
    bool CanRotate;
	void Start ()
	{
        if (FinalCameraAngle.instance)
        {
            FinalCameraAngle.instance.AllControlsOff();
        }
        // CanRotate becomes true five seconds after the scene object starts.
        Invoke("AllowRotation", 5f);
        if (Audio.instance)
        {
            Audio.instance.MenuGamePlay.clip = null;
            Audio.instance.OnButtonClick(Audio.instance.PlayerSafe);
            Audio.instance.VehicleSound.clip = null;
            
        }
        
    }
    void Update()
	{

    
            
        
    }
    public void ParacuteOpen()
    {
        // The canopy is scaled up to 0.8 on every axis over five seconds with an elastic ease, so
        // it overshoots and springs back.
        iTween.ScaleTo(Paracute, iTween.Hash(
                     "x", 0.8f,
                     "y", 0.8f,
                     "z", 0.8f,
                     "time", 5f,
                     "easetype", iTween.EaseType.easeOutElastic
                     ));
        // Raising the drag to 1 slows the fall while the canopy opens.
        Rig.drag = 1;
        // The try-again screen follows three seconds after the canopy opens.
        Invoke("TryAgainDelay", 3f);
    }
    public void TryAgainDelay()
    {
        UIHandler.instance.CallTryAgainBg();
    }
    public void AllowRotation()
    {
        CanRotate = true;
    }
}
