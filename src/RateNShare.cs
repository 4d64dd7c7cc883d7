/*
 * Offers a reward for rating or sharing. At start the sixth child's text takes the message of
 * whichever of RateObj or ShareObj is active, and the share message wins if both are active.
 * Rating or sharing grants the matching cash bonus, refreshes the level-complete cash display when
 * one exists, and closes the panel.
 */
using UnityEngine;
using UnityEngine.UI;
public class RateNShare : MonoBehaviour
{
    public GameObject RateObj;
    public GameObject ShareObj;

    void Start()
    {
        if (RateObj.activeInHierarchy)
        {
            this.gameObject.transform.GetChild(5).GetComponent<Text>().text = AdsManager.Instance.rateMessage;
        }
        if (ShareObj.activeInHierarchy)
        {
            this.gameObject.transform.GetChild(5).GetComponent<Text>().text = AdsManager.Instance.shareMessage;
        }

    }

    public void RateClick()
    {
        AdsManager.Instance.RateGame();
        // The bonus is given only when a network is reachable. Offline, no cash is added and the
        // panel stays open, though the rating call has already been made.
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            CostsManager.AddCash(AdsManager.Instance.rateBonus);
            if (LevelCompleteHandler.instance)
            {
                LevelCompleteHandler.instance.UpdateLCTotalCash();
            }
            this.gameObject.SetActive(false);
        }
    }
    public void ShareClick()
    {
        FacebookHandler.Instance.Share();
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            CostsManager.AddCash(AdsManager.Instance.shareBonus);
            if (LevelCompleteHandler.instance)
            {
                LevelCompleteHandler.instance.UpdateLCTotalCash();
            }
            this.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Both close handlers only hide the panel and grant no bonus.
    /// </summary>
    public void RateClose()
    {
        this.gameObject.SetActive(false);
    }
    public void ShareClose()
    {
        this.gameObject.SetActive(false);
    }
}
