/*
 * Offer popup for product 9. On enable it scales each item in with a 0.15 s stagger and shows the
 * saved price text, or BUY if none is saved. Buying or going back closes the popup.
 */
using UnityEngine;

public class BunchOfSixWheelsHandler : MonoBehaviour
{
     public GameObject[] anims;
	
	 public UnityEngine.UI.Text BunchText;
	 
	  void OnEnable()
	{
		float D = 0f;
		
		for(int i = 0; i < anims.Length; i++)
		{
			iTween.ScaleFrom(anims[i],iTween.Hash("scale",Vector3.zero,"time",0.5,"delay",D,"easeType",iTween.EaseType.easeOutBack));
			
			D+=0.15f;
		}

		BunchText.text = PlayerPrefs.GetString(AdsManager.Instance.productIds[9].id.ToString(),"BUY");
		
	}
    
	public void OnBuyClick()
	{
		Purchaser.Instance.BuyProductID(9);
		gameObject.SetActive(false);
	}
	
	
	public void OnBackClick()
	{
		gameObject.SetActive(false);
	}
}
