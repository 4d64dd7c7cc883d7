/*
 * When an object tagged Tps enters at mission count 17, advances and saves the count, then turns
 * off the marker and collider so the trigger cannot fire again. A second later it shows
 * task-complete, activates AfterRamp.instance.Sam and schedules RedBoxOff.
 */
using UnityEngine;

public class RedBoxSuprHero : MonoBehaviour
{
    void Start()
    {

    }

    void OnTriggerEnter(Collider Col)
    {
        if (Col.gameObject.tag == "Tps" && AdsManager._PlayerprogressRef.MissionsCount == 17)
        {
            AdsManager._PlayerprogressRef.MissionsCount++;
            AdsManager.SaveData();
            this.gameObject.GetComponent < MapMarker > ().isActive = false;
            this.gameObject.GetComponent<BoxCollider>().enabled = false;
            Invoke("ShowTaskComplete", 1);
        }
    }
     public void ShowTaskComplete()
    {
        UIHandler.instance.CallTaskComplete();
        AfterRamp.instance.Sam.SetActive(true);
        AfterRamp.instance.Invoke("RedBoxOff", 2f);
    }
}
