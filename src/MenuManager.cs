/*
 * Menu start-up. It shows the save-point pop-up if PlayerSaving is 1 or more. It stores
 * "FirstBonus" as 0 on first run and shows the first-bonus panel while it stays 0. It starts the
 * menu music at half volume and scales the anims in 0.15 s apart. If Photon is connected and in a
 * room, it leaves that room.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour
{
    public GameObject[] anims;
    public GameObject FirstBonus;
    public GameObject SavePointCanvasPopUp;
    public GameObject[] MenuChar;
    public static bool IsMultiplayer = false;

    // Use this for initialization
    void Start()
    {
        if(AdsManager._PlayerprogressRef.PlayerSaving >= 1)
        {
            SavePointCanvasPopUp.SetActive(true);
        }

        if (!PlayerPrefs.HasKey("FirstBonus"))
        {
            PlayerPrefs.SetInt("FirstBonus", 0);
        }

        if (Audio.instance)
        {
            Audio.instance.BGMusic(Audio.instance.Menu);
            Audio.instance.MenuGamePlay.volume = 0.5f;
        }
        float Delay = 0;
        for (int i = 0; i < anims.Length; i++)
        {
            iTween.ScaleFrom(anims[i], iTween.Hash("scale", Vector3.zero, "time", 0.5, "delay", Delay, "easeType", iTween.EaseType.easeOutBack));
            Delay += 0.15f;
        }
        if (PlayerPrefs.GetInt("FirstBonus") == 0)
        {
            FirstBonus.SetActive(true);
        }

        if (PhotonNetwork.connected && PhotonNetwork.inRoom)
        {
            PhotonNetwork.LeaveRoom(true);
        }
    }
}
