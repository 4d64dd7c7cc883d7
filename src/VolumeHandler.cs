/*
 * Shows the speaker icon that matches the saved "Audio" setting and toggles it. A value of 0 means
 * muted with the listener at volume 0, and 1 means sound on at volume 1.
 */
using UnityEngine;
using UnityEngine.UI;
public class VolumeHandler : MonoBehaviour
{
    public GameObject VolumeOff;
    public GameObject VolumeOn;


    void OnEnable()
    {
        // An unsaved key reads as 0, so a new player sees the muted icon; a value other than 0 or
        // 1 changes neither icon.
        if (PlayerPrefs.GetInt("Audio") == 0)
        {
            VolumeOff.SetActive(true);
            VolumeOn.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Audio") == 1)
        {
            VolumeOff.SetActive(false);
            VolumeOn.SetActive(true);
        }
    }

    public void OnVolumeOnClick()
    {
        VolumeOff.SetActive(true);
        VolumeOn.SetActive(false);

        PlayerPrefs.SetInt("Audio", 0);
        Debug.LogError(PlayerPrefs.GetInt("Audio"));
        AudioListener.volume = 0;
    }

    public void OnMuteButtonClick()
    {
        VolumeOn.SetActive(true);
        VolumeOff.SetActive(false);
        PlayerPrefs.SetInt("Audio", 1);
        Debug.LogError(PlayerPrefs.GetInt("Audio"));
        AudioListener.volume = 1;
    }
}
