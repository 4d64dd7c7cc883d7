/*
 * Shows a result popup that reads the shared AfterRamp.CurrentPlayer and the singleton managers.
 * OnEnable stops the player and hides the map canvas. OnNextClick spawns a teleport ahead of the
 * player and then deactivates the popup, and OnDisable restores the map canvas.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Help coins complete popup; enabling it freezes the player, animates buttons in, and schedules
/// the level-complete ad. Next places the dino teleport ahead of the player.
/// </summary>
public class CoinsHelpComplete : MonoBehaviour
{
    public Text TotalCashText;
    public GameObject[] anims;
    GameObject DinoTeleport;
    void OnEnable()
    {
        // Only a player object tagged "Player" has its velocity cleared and the car sound muted.
        if(AfterRamp.CurrentPlayer.transform.tag=="Player")
        {
            AfterRamp.CurrentPlayer.GetComponent<Rigidbody>().velocity = Vector3.zero;
            Audio.instance.CarSoundClipsAS.volume = 0;
        }
        // Each entry starts 0.15 s after the previous one, so with three entries the delays are 0,
        // 0.15 and 0.3 s.
        float Del = 0f;
        for (int i = 0; i < anims.Length; i++)
        {
            iTween.ScaleFrom(anims[i], iTween.Hash("scale", Vector3.zero, "time", .5, "delay", Del, "easeType", iTween.EaseType.easeOutBack));
            Del += .15f;
        }
        TotalCashText.text = CostsManager.GetAvaliableCash().ToString();

        AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelComplete, AdsManager.Instance.levelCompleteAdDelay, 0);
        // This stays hidden for as long as the popup is active, because OnDisable moves it back.
        MapCanvasController.Instance.MoveOutScene_Cond_MapCanvas();
    }
    void OnDisable()
    {
        MapCanvasController.Instance.MoveIntoScene_Cond_MapCanvas();
    }
    public void OnNextClick()
    {
        // Sound is restored to half volume here, undoing the mute from OnEnable.
        AdsManager.Instance.SetStatus(ReachedPage.InGame, 0);
        AdsManager.Instance.ShowToast("Use Teleport To Reach Dino World");
        
        if(AfterRamp.CurrentPlayer.transform.tag=="Player")
        {
            AfterRamp.CurrentPlayer.GetComponent<Rigidbody>().velocity = Vector3.zero;
            Audio.instance.CarSoundClipsAS.volume = .5f;
        }
        DinoTeleport = Instantiate(AfterRamp.instance.HelpDinoTeleport);
        DinoTeleport.transform.parent = AfterRamp.CurrentPlayer.transform.root;
        // The spawn point is 8 units along the player's forward vector, in world space.
        DinoTeleport.transform.position = AfterRamp.CurrentPlayer.transform.position + AfterRamp.CurrentPlayer.transform.forward * 8;
        DinoTeleport.transform.rotation = Quaternion.identity;
        // The teleport ends up with no parent, so it does not move with the player.
        DinoTeleport.transform.SetParent(null);

        // Deactivating runs OnDisable, which brings the map canvas back.
        gameObject.SetActive(false);
    }
    public void OnHomeClick()
    {
        SceneManager.LoadScene("menu");
    }
}
