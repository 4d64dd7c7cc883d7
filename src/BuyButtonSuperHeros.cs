using UnityEngine;
using UnityEngine.UI;

public class BuyButtonSuperHeros : MonoBehaviour
{
    public int Num;
    public Text txt;
    void OnEnable()
    {
        // The label shows whatever string is stored under this product's id, and falls back to
        // "BUY" when none has been stored.
        txt.text = PlayerPrefs.GetString(AdsManager.Instance.productIds[Num].id.ToString(), "BUY");
    }

    public void BuyClick()
    {
        Purchaser.Instance.BuyProductID(Num);
    }
}
