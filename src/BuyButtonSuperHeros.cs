using UnityEngine;
using UnityEngine.UI;

public class BuyButtonSuperHeros : MonoBehaviour
{
    public int Num;
    public Text txt;
    void OnEnable()
    {
        // The room sells the hero whose trigger brought the player in: products 11 to 13.
        int hero = System.Array.IndexOf(new[] { "BlueJaint", "SpiderLady", "RockMan" }, AfterRamp.SuperHeroName);
        if (hero >= 0) Num = 11 + hero;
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
