using UnityEngine;

/// <summary>
/// The city HUD's character controls, handed to each character that is spawned.
/// </summary>
public class PlayerControllerElements : MonoBehaviour
{
    public static PlayerControllerElements Instance;
    public GameObject JoyStick, JoyStickDirectionArrow, StartDriveButton, CharacterControlls, PlayButton;

    void Awake()
    {
        Instance = this;
    }
}
