// Stand-in for the Realistic Car Controller asset (vehicle physics). No driving is simulated: the
// components hold what the game gives them. The members are the ones the game's copy of the asset
// was edited to expose (static obj/instance, rrrrrr, CarExitButton, ShowCoinsHelpPopUp).
using UnityEngine;

public class RCC_Camera : MonoBehaviour
{
    public static RCC_Camera obj;
    public float TPSDistance = 6, TPSHeight = 2;
    public GameObject playerCar;

    void Awake() { obj = this; }

    public void SetPlayerCar(GameObject car) { playerCar = car; }
}

public class RCC_CarControllerV3 : MonoBehaviour
{
    public static RCC_CarControllerV3 instance;

    void Awake() { instance = this; }

    /// <summary>Resets the car upright where it stands.</summary>
    public void rrrrrr()
    {
        transform.rotation = Quaternion.Euler(0, transform.eulerAngles.y, 0);
        Rigidbody body = GetComponent<Rigidbody>();
        if (body) body.velocity = Vector3.zero;
    }
}

public class RCC_DashboardInputs : MonoBehaviour
{
    public static RCC_DashboardInputs instance;
    public GameObject CarExitButton;
    public GameObject CoinsHelpPopUp;

    void Awake() { instance = this; }

    public void ShowCoinsHelpPopUp()
    {
        if (CoinsHelpPopUp) CoinsHelpPopUp.SetActive(true);
    }
}

public class RCC_AICarController : MonoBehaviour
{
    public Transform targetChase;
}

public class RCC_CameraConfig : MonoBehaviour { }

public class RCC_EnterExitCar : MonoBehaviour { }
