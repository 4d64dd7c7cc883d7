/*
 * Pop-up that scales its items in one after another and shows the player's cash. Selling works
 * only at a given mission count. It pays, moves the count on, saves, and takes Maria out of play.
 * Close and the delayed task-complete step both turn the pop-up off.
 */
using UnityEngine;
using UnityEngine.UI;

public class MariaDrugPopUpHandler : MonoBehaviour {

    public GameObject[] anims;
    public Text TotalCash;

    void OnEnable()
    {
        float Delay = 0;
        for (int i = 0; i < anims.Length; i++)
        {
            iTween.ScaleFrom(anims[i], iTween.Hash("scale", Vector3.zero, "time", 0.5, "delay", Delay, "easeType", iTween.EaseType.easeOutBack));
            Delay += 0.15f;
        }
        TotalCash.text = CostsManager.GetAvaliableCash().ToString();
    }

    public void OnSellClick()
    {
        // Pays 1000 only when the count is exactly 10. Raising it to 11 makes any later click do
        // nothing. Then Maria's marker and the trigger collider on her first child are turned off,
        // and the task-complete screen follows 1 s later.
        if(AdsManager._PlayerprogressRef.MissionsCount == 10)
        {
            CostsManager.AddCash(1000);
            AdsManager._PlayerprogressRef.MissionsCount++;
            AdsManager.SaveData();
            AfterRamp.instance.Maria.GetComponent<MapMarker>().isActive = false;
            AfterRamp.instance.Maria.transform.GetChild(0).GetComponent<BoxCollider>().enabled = false;

            Invoke("ShowTaskComplete", 1);
        }
    }

    public void OnCloseClick()
    {
        gameObject.SetActive(false);
    }

    public void ShowTaskComplete()
    {
        UIHandler.instance.CallTaskComplete();
        AfterRamp.instance.Invoke("MariaOff", 2);
        OnCloseClick();
    }

}
