/*
 * Touch driving input read by other scripts through instance. While the accelerate button is held,
 * Update raises val each frame; once it is released, val falls. The steer buttons set SteerVal to
 * -1 or 1 and set pressed flags. Releasing a button clears them.
 */
using UnityEngine;
using UnityEngine.UI;

public class MobileControls : MonoBehaviour {
    public static MobileControls instance;
    public bool MobileControlsOn;
    public float val = 0;
    private bool CanInc = false;
    public float SteerVal = 0;
    private bool CanLeftSteerInc = false;
    private bool CanRighrSteerInc = false;
    public bool LeftButtonPressed = false;
    public bool RightButtonPressed = false;

    // Use this for initialization
    void Start () {
        instance = this;
	}
	
	// Update is called once per frame
	void Update () {
        if (CanInc)
        {
            ValInc();
        }
        else
        {
            ValDec();
        }
	}

    /// <summary>
    /// With a vehicle present and CameraShift set, the press also moves the sound onto the vehicle
    /// at full volume.
    /// </summary>
    public void AccPointerDown()
    {
        if (VehicleInst.instance && PlayerMove.CameraShift)
        {
            VehicleInst.instance.SetSoundToVeh();
            Audio.instance.VehicleSound.volume = 1;            
        }
        CanInc = true;
    }

    public void AccPointerUp()
    {
        CanInc = false;
    }

    /// <summary>
    /// The check comes before the add, so val can pass 1 slightly: 0.994 becomes 1.001, and then it
    /// stops rising.
    /// </summary>
    public void ValInc()
    {
        if (val <= 1)
        {
            val += 0.007f;
        }
    }

    /// <summary>
    /// Stops once val is below 0.1, so it settles above zero. For example, 1.001 falls to about
    /// 0.081 after 46 frames.
    /// </summary>
    public void ValDec()
    {
        if (val >= 0.1f)
        {
            val -= 0.02f;
        }
    }

    public void LeftButtonPointerDown()
    {
        SteerVal = -1;
        LeftButtonPressed = true;
    }

    public void RightButtonPointerDown()
    {
        SteerVal = 1;
        RightButtonPressed = true;
    }

    /// <summary>
    /// Either release sets SteerVal to 0, even if the other button is still held.
    /// </summary>
    public void LeftButtonPointerUp()
    {
        SteerVal = 0;
        LeftButtonPressed = false;
    }

    public void RightButtonPointerUp()
    {
        SteerVal = 0;
        RightButtonPressed = false;
    }

    public void LeftSteerInc()
    {
    }

    public void RightSteerInc()
    {
    }
}
