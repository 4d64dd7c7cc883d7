using UnityEngine;

/// <summary>
/// The closing camera of a ramp jump or a parachute drop: the player's controls go off and the
/// follow camera zooms out.
/// </summary>
public class FinalCameraAngle : MonoBehaviour
{
    public static FinalCameraAngle instance;
    public bool FinalModeOn;
    public GameObject[] Controls;

    void Awake()
    {
        instance = this;
    }

    public void AllControlsOff()
    {
        FinalModeOn = true;
        for (int i = 0; i < Controls.Length; i++)
        {
            Controls[i].SetActive(false);
        }
    }
}
