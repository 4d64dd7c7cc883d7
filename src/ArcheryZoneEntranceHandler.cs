/*
 * Runs the archery-zone entry panel. Enabling it sets a delayed level-complete ad status, pops its
 * child elements in 0.15 s apart and shows the available cash. Buying the pass unlocks archery,
 * and declining closes the panel and returns to the map canvas.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArcheryZoneEntranceHandler : MonoBehaviour
{
    public GameObject[] anims;
    public Text TotalCash;
    void Start()
    {
    }

    void OnEnable()
    {
        AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelComplete, AdsManager.Instance.levelCompleteAdDelay, 6);

        float delay = 0.0f;
        for (int i = 0; i < anims.Length; i++)
        {
            iTween.ScaleFrom(anims[i], iTween.Hash("scale", Vector3.zero, "time", 0.5, "delay", delay, "easeType", iTween.EaseType.easeOutBack));
            delay += 0.15f;
        }
        TotalCash.text =  CostsManager.GetAvaliableCash().ToString();
    }

    public void OnGetPassClick()
    {
        // The pass costs 1000 cash, and with less the click does nothing.
        if (CostsManager.GetAvaliableCash() >= 1000)
        {
            CostsManager.DeductCash(1000);
            AdsManager._PlayerprogressRef.ArcheyUnlock = 1;
            AdsManager.SaveData();


            // If "Help" is nonzero, mission count 16 moves to 17 and the archery levels open;
            // otherwise the panel stays up after purchase.
            if (PlayerPrefs.GetInt("Help")!= 0) 
            {
                if(AdsManager._PlayerprogressRef.MissionsCount==16)
                {
                    AdsManager._PlayerprogressRef.MissionsCount++;
                    AdsManager.SaveData();
                }


		UIHandler.instance.CallArcheryLevels ();
	    	this.gameObject.SetActive (false);
            }
        }
    }

    public void NotNow()
    {
        gameObject.SetActive(false);
        MapCanvasController.Instance.MoveIntoScene_Cond_MapCanvas();
    }
}
