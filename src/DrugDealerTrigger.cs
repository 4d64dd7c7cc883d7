using UnityEngine;

/// <summary>
/// The drug dealer of mission 8: meeting him opens the deal pop-up, and making the deal completes
/// the mission.
/// </summary>
public class DrugDealerTrigger : MonoBehaviour
{
    void OnTriggerEnter(Collider Col)
    {
        // The root tag is checked, so a collider on any child of the player hierarchy also counts.
        if (Col.gameObject.transform.root.tag == "Player" || Col.gameObject.transform.root.tag == "Tps")
        {
            UIHandler.instance.CallDrugDelarPopUp();
        }
    }

    /// <summary>The pop-up's deal button; the deal is made once.</summary>
    public void OnDealClick()
    {
        if (AdsManager._PlayerprogressRef.MissionsCount == 8)
        {
            AdsManager._PlayerprogressRef.MissionsCount++;
            AdsManager.SaveData();
            AfterRamp.instance.DrugDealer.GetComponent<MapMarker>().isActive = false;
            AfterRamp.instance.Invoke("DrugDelarOff", 2);
            UIHandler.instance.CallTaskComplete();
        }
        UIHandler.instance.DisableDrugDelarPopUp();
    }
}
