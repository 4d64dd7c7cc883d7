/*
 * Animates the popup's elements in when shown and displays available cash; selling at mission
 * count 18 adds 1000 cash, saves progress, then after one second disables the character and
 * reports task completion.
 */
using UnityEngine;
using UnityEngine.UI;

public class SampopupHandler : MonoBehaviour {

	public GameObject[] anims;
	public Text TotalCash;

    void OnEnable()
    {
		float t = 0;
		for(int i=0; i < anims.Length; i++)
		{
			iTween.ScaleFrom(anims[i], iTween.Hash("scale", Vector3.zero, "time", 0.5, "delay", t, "easeType", iTween.EaseType.easeOutBack));
			// Staggers start times by 0.15 s, so the third element begins at 0.3 s.
			t += 0.15f;
		}

		TotalCash.text = CostsManager.GetAvaliableCash ().ToString ();
    }
	 
	public void OnSellClick()
	{		
		// Any other count ignores the click; the increment below stops a second click from paying
		// again.
		if(AdsManager._PlayerprogressRef.MissionsCount == 18)
		{
			CostsManager.AddCash(1000);
			AdsManager._PlayerprogressRef.MissionsCount++;
			AdsManager.SaveData ();

			AfterRamp.instance.Sam.GetComponent<BoxCollider>().enabled = false;
			Invoke("ShowTaskComplete", 1);
		}
	}

	public void ShowTaskComplete()
	{
		AfterRamp.instance.Sam.GetComponent<MapMarker> ().isActive = false;
		AfterRamp.instance.Invoke("SamOff", 2);
		UIHandler.instance.CallTaskComplete ();
		gameObject.SetActive (false);
	}

	public void Close()
	{
		gameObject.SetActive (false);
	}
}
