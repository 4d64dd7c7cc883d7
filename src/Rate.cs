/*
 * Rating pop-up. Enabling it hides the language pop-up and scales its items in from zero, and
 * disabling it restores the language pop-up. The buttons either move from the feedback question to
 * the final rating step or close the panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Rate : MonoBehaviour {
    public GameObject[] anims;
    public GameObject FinalRate;
    public GameObject FeedBackObj;
    private void OnEnable()
    { 
        MenuHandler.instance.LanguagePopUp.SetActive(false);
        float del = 0.0f;
        for (int i = 0; i < anims.Length; i++)
        {
            // Each item starts 0.15 s after the previous one, so with three items the delays are
            // 0, 0.15 and 0.3 seconds.
            iTween.ScaleFrom(anims[i], iTween.Hash("scale", Vector3.zero, "time", .5, "delay", del, "easeType", iTween.EaseType.easeOutBack));
            del = del + 0.15f;
        }
    }
    
   void Start ()
    {
    }
    private void OnDisable()
    {
        MenuHandler.instance.LanguagePopUp.SetActive(true);
    }
    public void OnFeedBackYesClick()
    {
        FinalRate.SetActive(true);
        FeedBackObj.SetActive(false);
    }
    public void OnFeedBackNo()
    {
        this.gameObject.SetActive(false);
    }
    /// <summary>
    /// Hides the third child and shows the feedback object again, so the next opening starts from
    /// the feedback step.
    /// </summary>
    public void RateUsNotNow()
    {
        this.gameObject.transform.GetChild(2).gameObject.SetActive(false);
        FeedBackObj.SetActive(true);
        this.gameObject.SetActive(false);
    }
    public void RateUsYes()
    {
        AdsManager.Instance.RateGame();
        this.gameObject.transform.GetChild(2).gameObject.SetActive(false);
        this.gameObject.SetActive(false);
    }
}
