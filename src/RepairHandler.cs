/*
 * Pauses the game while the repair panel is shown and resumes it when the panel is hidden. The yes
 * button asks for a rewarded video, the no button just closes the panel, and RepairByUsingPop
 * restores the cached car and closes it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;



public class RepairHandler : MonoBehaviour
{
    public static RepairHandler instance;

    GameObject Car;

    void OnEnable()
    {
        // Cached at enable time, so RepairByUsingPop repairs the car that was current when the
        // panel opened.
        Car = AfterRamp.CurrentPlayer;
        Time.timeScale = 0;
    }

    void OnDisable()
    {
        Time.timeScale = 1;
        if (AfterRamp.CurrentPlayer.transform.tag == "Player")
        {
            AfterRamp.CurrentPlayer.GetComponent<Rigidbody>().velocity = Vector3.zero;
        }
    }
    // Use this for initialization
    void Start()
    {
        instance = this;
    }

    public void OnYesClick()
    {
        AdsManager.Instance.ShowRewardedVideo (RewardType.RepairCar);
    }

    public void OnNoClick()
    {
        gameObject.SetActive(false);
        if (AfterRamp.CurrentPlayer.transform.tag == "Player")
        {
            AfterRamp.CurrentPlayer.GetComponent<Rigidbody>().velocity = Vector3.zero;
        }
    }

    public void RepairByUsingPop()
    {
        Car.GetComponent<AiTargetChange>().ResetAllHealthAndDamage();
        RCC_DashboardInputs.instance.CarExitButton.GetComponent<Button>().interactable = true;
        AfterRamp.instance.RepairCarHelp.SetActive(false);
        // Deactivating the panel runs OnDisable, which sets timeScale back to 1.
        gameObject.SetActive(false);
    }
    
}
