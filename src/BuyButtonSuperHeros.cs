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

    /// <summary>Leaves the hero room for the city, where VehicleInst brings in what was bought.</summary>
    public void OnBackClick()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("City _PlayerCust");
    }
}
