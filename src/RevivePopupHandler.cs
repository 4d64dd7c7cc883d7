/*
 * Closing returns to the menu scene and resets PlayerSaving. Paying 500 cash revives the player
 * through TpsChar.instance.
 */
using UnityEngine;

public class RevivePopupHandler : MonoBehaviour {

	public UnityEngine.UI.Text TotalCash;
	public GameObject Loading; 
	void OnEnable(){
		TotalCash.text = CostsManager.GetAvaliableCash ().ToString ();	
	}

	public void OnCloseClick(){
		Loading.SetActive (true);
		// LoadScene switches scenes only at the end of the frame, so the save below still runs.
		UnityEngine.SceneManagement.SceneManager.LoadScene ("menu");
		AdsManager._PlayerprogressRef.PlayerSaving = 0;
		AdsManager.SaveData ();
		gameObject.SetActive (false);
	}

	public void OnCashClick(){
		if(CostsManager.GetAvaliableCash() >= 500){
			CostsManager.DeductCash (500);
			TpsChar.instance.RevivePlayer ();
			gameObject.SetActive (false);
		}
		else{
			// Cash is left untouched when it is below 500.
			AdsManager.Instance.ShowToast("No enough coins");
		}
	}
}
