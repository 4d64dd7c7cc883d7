/*
 * Pauses the game and hides the camera button while the pause panel is active. Both are restored
 * when the panel is disabled. The buttons on the panel resume, retry, return to the menu, or
 * toggle sound.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseHandler : MonoBehaviour {
    

    /// <summary>
    /// Enabling the panel is what pauses the game. Disabling it by any means, including
    /// OnResumeClick, unpauses it.
    /// </summary>
    void OnEnable()
    {
        UIHandler.instance.CameraButtonOff();
        Time.timeScale = 0;
    }
    void OnDisable()
    {
        UIHandler.instance.CameraButtonOn();
        Time.timeScale = 1;
    }
    void Start()
    {
        
    }

    

    /// <summary>
    /// Switches the saved sound setting; the listener stays silent while paused and resuming
    /// applies it.
    /// </summary>
    public void OnVolumeButtonClick()
    {
        // Values other than 1, including an unset key, are treated as off and flip to 1.
        PlayerPrefs.SetInt("Audio", PlayerPrefs.GetInt("Audio") == 1 ? 0 : 1);
    }
    public void OnResumeClick()
    {
        CrashlyticsHandler.TrackCustomEvent("PauseResume");
        Time.timeScale = 1;
        this.gameObject.SetActive(false);
        // Volume is only raised here. When the setting is off, whatever volume the listener
        // already has is left as it is.
        if (PlayerPrefs.GetInt("Audio") == 1)
        {
            Audio.instance.VehicleSound.volume = 1;
            AudioListener.volume = 1;
        }

    }
    public void OnRetryClick()
    {
        CrashlyticsHandler.TrackCustomEvent("PauseRetry");
        Time.timeScale = 1;
        if (PlayerPrefs.GetInt("Audio") == 1)
        {
            AudioListener.volume = 1;
        }
        // Reloading by the active scene's name restarts the current level.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);

    }
    public void OnHomeClick()
    {
        CrashlyticsHandler.TrackCustomEvent("PauseHome");
        Time.timeScale = 1;
        AudioListener.volume = 1;
        // The saving flag is cleared and written before leaving for the "menu" scene.
        AdsManager._PlayerprogressRef.PlayerSaving = 0;
        AdsManager.SaveData();
        SceneManager.LoadScene("menu");
    }
    public void MoreGames()
    {
        AdsManager.Instance.ShowMoreGames();
    }
}
