/*
 * Stunt zone entry popup with two routes. One is a store purchase of product 10, whose price label
 * falls back to BUY. The other pays the in-game cost stored under StuntZone, sets the
 * StuntsZoneEntry pref, lets the character in and refreshes the cash display.
 */
using UnityEngine;

public class StuntsZoneEntry : MonoBehaviour {

	public UnityEngine.UI.Text StuntsZoneRate;
	public UnityEngine.UI.Text StuntZoneCoins;
	string CostName = "StuntZone";

	void OnEnable(){
		StuntsZoneRate.text = PlayerPrefs.GetString (AdsManager.Instance.productIds [10].id.ToString (), "BUY");
		StuntZoneCoins.text = CostsManager.GetVehiclesCost (CostName).ToString ();
	}

	public void OnStuntsZoneBuyButtonClick () {
		Purchaser.Instance.BuyProductID (10);
	}

	/// <summary>
	/// Grants entry and allows the character without any payment.
	/// </summary>
	public void TestingStuntEntry(){
		PlayerPrefs.SetInt ("StuntsZoneEntry", 1);
		AfterRamp.instance.AllowCharacter ();
	}

	public void OnStuntsZoneCashClick(){
		if (CostsManager.GetAvaliableCash () >= CostsManager.GetVehiclesCost (CostName)) {
			CostsManager.DeductCash (CostsManager.GetVehiclesCost (CostName));
			Debug.LogError (AfterRamp.CurrentPlayer+"CurrentPlayer");
			PlayerPrefs.SetInt ("StuntsZoneEntry", 1);
			AfterRamp.instance.AllowCharacter ();
			AfterRamp.instance.UpdateTotalCash ();
		} else {
			// When cash is short, nothing is deducted and no entry is recorded.
			BigCodeLibHandler.Instance.ShowToast ("Not Enough Cash");
		}

	}
	public void OnCloseClick(){
		gameObject.SetActive (false);
	}
}
