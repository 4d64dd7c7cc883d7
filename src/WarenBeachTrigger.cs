using UnityEngine;

/// <summary>
/// Waren at the beach: at mission 13 the parcel is handed over, and once the talk ends the bomb
/// zone starts.
/// </summary>
public class WarenBeachTrigger : MonoBehaviour
{
    public static WarenBeachTrigger instance;

    void Awake()
    {
        instance = this;
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Tps" || col.gameObject.transform.root.tag == "Player")
        {
            if (AdsManager._PlayerprogressRef.MissionsCount == 13)
            {
                gameObject.GetComponent<BoxCollider>().enabled = false;
                AfterRamp.instance.FadeInOutObj.SetActive(true);
                AfterRamp.instance.WarenNMaxConvo.SetActive(true);
            }
        }
    }

    public void AfterWarenMaxConvo()
    {
        AfterRamp.instance.WarenNMaxConvo.SetActive(false);
        AfterRamp.instance.Invoke("WarenOff", 2);
        AfterRamp.instance.WarenBeachBombPoint.SetActive(true);
    }
}
