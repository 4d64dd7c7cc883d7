using UnityEngine;

/// <summary>
/// On the player character: the on-screen controls it is given when it is spawned. Pressing the
/// joystick shows the direction arrow.
/// </summary>
public class PlayerController : MonoBehaviour
{
    public GameObject followingCamera, joystick, jstickdir, startdrivebtn, charactercontrols;

    public void JoystickClick()
    {
        if (jstickdir)
        {
            jstickdir.SetActive(true);
        }
    }
}
