/*
 * Runs a panel of four social buttons, each paying a one-time cash reward. When the panel opens,
 * its elements pop in one after another, and Start greys out any button whose PlayerPrefs flag is
 * already set. A click first checks that the network is reachable. If so, it opens the page, sets
 * the flag and adds cash at once. A callback one second later shows a toast, disables the button
 * and refreshes the player's cash display when a controller exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class SB : MonoBehaviour
{
    public GameObject[] SocialButtons;
    public GameObject[] anims;
    void OnEnable()
    {

        // Each element starts 0.15 s after the previous one, so four elements get delays of 0,
        // 0.15, 0.3 and 0.45 s, and each scales up over 0.5 s.
        float aniTime = 0;
        for (int i = 0; i < anims.Length; i++)
        {
            iTween.ScaleFrom(anims[i], iTween.Hash("scale", Vector3.zero, "time", 0.5, "delay", aniTime, "easeType", iTween.EaseType.easeOutBack));
            aniTime += 0.15f;
        }
    }
    void Start()
    {
        // A flag of 0, which is also the default for a key never written, means the reward is
        // still available. Indexes 0 to 3 are Facebook, Instagram, Twitter and YouTube, matching
        // the cases in Click.
        if (PlayerPrefs.GetInt("Facebook") == 0)
        {
            SocialButtons[0].GetComponent<Button>().interactable = true;
        }
        else
        {
            SocialButtons[0].GetComponent<Button>().interactable = false;
        }
        if (PlayerPrefs.GetInt("Insta") == 0)
        {
            SocialButtons[1].GetComponent<Button>().interactable = true;
        }
        else
        {
            SocialButtons[1].GetComponent<Button>().interactable = false;
        }
        if (PlayerPrefs.GetInt("Twitter") == 0)
        {
            SocialButtons[2].GetComponent<Button>().interactable = true;
        }
        else
        {
            SocialButtons[2].GetComponent<Button>().interactable = false;
        }
        if (PlayerPrefs.GetInt("Youtube") == 0)
        {
            SocialButtons[3].GetComponent<Button>().interactable = true;
        }
        else
        {
            SocialButtons[3].GetComponent<Button>().interactable = false;
        }
    }
    /// <summary>
    /// N uses the same index as SocialButtons, and values outside 0 to 3 do nothing. With no
    /// connection, the click is ignored and nothing is saved.
    /// </summary>
    public void Click(int N)
    {
        switch (N)
        {
            case 0:
                if (Application.internetReachability != NetworkReachability.NotReachable)
                {
                    Application.OpenURL("https://www.facebook.com/examplestudio/");
                    // The flag and the cash are written at once, but the button stays clickable
                    // until the delayed callback disables it one second later.
                    PlayerPrefs.SetInt("Facebook", 1);
                    CostsManager.AddCash(1000);
                    // Invoke finds the method by name, so this string must match a method of this
                    // class exactly.
                    Invoke("FbDelay", 1f);
                }
                break;
            case 1:
                if (Application.internetReachability != NetworkReachability.NotReachable)
                {
                    Application.OpenURL("https://www.instagram.com/examplestudio/");
                    PlayerPrefs.SetInt("Insta", 1);
                    CostsManager.AddCash(1000);
                    Invoke("Instadelay", 1f);
                }
                break;
            case 2:
                if (Application.internetReachability != NetworkReachability.NotReachable)
                {
                    Application.OpenURL("https://twitter.com/examplestudio");
                    PlayerPrefs.SetInt("Twitter", 1);
                    CostsManager.AddCash(1000);
                    Invoke("TwitterDelay", 1f);
                }
                break;
            case 3:
                if (Application.internetReachability != NetworkReachability.NotReachable)
                {
                    Application.OpenURL("https://www.youtube.com/c/examplestudio");
                    PlayerPrefs.SetInt("Youtube", 1);
                    CostsManager.AddCash(1000);
                    Invoke("YouTubeDelay", 1f);
                }
                break;
        }
    }
    /// <summary>
    /// Second half of the Facebook reward. The other three callbacks differ only in which button
    /// index they disable.
    /// </summary>
    public void FbDelay()
    {
        CaltaVoLibHandler.Instance.ShowToast("1000 Cash Added Successfully");
        SocialButtons[0].GetComponent<Button>().interactable = false;
        // The cash text is refreshed only when a controller instance exists in the current scene.
        if (ThirdPersonController.instance)
        {
            ThirdPersonController.instance.CashUpdate();
        }
    }
    public void TwitterDelay()
    {
        CaltaVoLibHandler.Instance.ShowToast("1000 Cash Added Successfully");
        SocialButtons[2].GetComponent<Button>().interactable = false;
        if (ThirdPersonController.instance)
        {
            ThirdPersonController.instance.CashUpdate();
        }
    }
    public void Instadelay()
    {
        CaltaVoLibHandler.Instance.ShowToast("1000 Cash Added Successfully");
        SocialButtons[1].GetComponent<Button>().interactable = false;
        if (ThirdPersonController.instance)
        {
            ThirdPersonController.instance.CashUpdate();
        }
    }
    public void YouTubeDelay()
    {
        CaltaVoLibHandler.Instance.ShowToast("1000 Cash Added Successfully");
        SocialButtons[3].GetComponent<Button>().interactable = false;
        if (ThirdPersonController.instance)
        {
            ThirdPersonController.instance.CashUpdate();
        }
    }
    /// <summary>
    /// Plays the click sound only if an audio object exists, then hides the panel. Reopening the
    /// panel runs the pop-in in OnEnable again.
    /// </summary>
    public void OnBackClick()
    {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }
        gameObject.SetActive(false);
    }
}
