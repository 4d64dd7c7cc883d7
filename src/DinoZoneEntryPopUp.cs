/*
 * Shows the dino zone entry cost. A cash purchase deducts that cost, records the entry in
 * PlayerPrefs, opens the gate, refreshes the cash display and closes the popup.
 */
using UnityEngine;

public class DinoZoneEntryPopUp : MonoBehaviour {

	public UnityEngine.UI.Text DinoZoneCoins;
	public GameObject Gate;
	string CostName = "DinoZone";

	void OnEnable(){
		DinoZoneCoins.text = CostsManager.GetVehiclesCost (CostName).ToString ();
	}

	public void OnDinoZoneCashClick(){
		// Clicks do nothing unless the progress flag allows the dino world and the Help pref is 0.
		if (AdsManager._PlayerprogressRef.CanEnterDinoWorld && PlayerPrefs.GetInt("Help") == 0) {
			if (CostsManager.GetAvaliableCash () >= CostsManager.GetVehiclesCost (CostName)) {
				CostsManager.DeductCash (CostsManager.GetVehiclesCost (CostName));
				PlayerPrefs.SetInt ("DinoZoneEntry", 1);
				Gate.SetActive (false);
				OnCloseClick ();
				AfterRamp.instance.UpdateTotalCash ();
				Invoke ("Delay",1);
			} else {
				// Nothing is deducted when cash falls short of the cost.
				BigCodeLibHandler.Instance.ShowToast ("No Enough Cash");
			}
		}
	}

	public void Delay(){
		if (PlayerPrefs.GetInt("Help") == 0) {
			AfterRamp.instance.HelpDisplay (4);
		}
	}

	public void OnCloseClick(){
		if (PlayerPrefs.GetInt("Help") == 0) {
			AfterRamp.instance.DinoWorlEntranceParticle.SetActive (false);
		}
		gameObject.SetActive (false);
	}
}
