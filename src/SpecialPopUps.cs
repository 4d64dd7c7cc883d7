/*
 * Runs a one-offer purchase pop-up: each showing pops its pieces in, labels the price from a saved
 * string for product CostDecleration, and starts pulsing the buy button a second later. Buying or
 * closing hides it.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpecialPopUps : MonoBehaviour
{
    public GameObject[] anims;
    public GameObject BuyButton;
    public Text Cost;
    public int CostDecleration;

    void OnEnable()
    {
        // Each piece starts 0.15 s after the one before it, so the third starts at 0.30 s.
        float delay = 0;
        for (int i = 0; i < anims.Length; i++)
        {
            iTween.ScaleFrom(anims[i], iTween.Hash("scale", Vector3.zero, "time", .5, "delay", delay, "easeType", iTween.EaseType.easeOutBack));
            delay = delay + .15f;
        }
        // Shows "BUY" when no price has been saved under this product's id.
        Cost.text = PlayerPrefs.GetString(AdsManager.Instance.productIds[CostDecleration].id.ToString(), "BUY");

        // Invoked by name, so renaming BuyButtonPunch stops the pulse without any error.
        Invoke("BuyButtonPunch", 1);

    }

    public void BuyButtonPunch()
    {

        iTween.PunchScale(BuyButton, iTween.Hash("x", 0.2f, "y", .2f, "time", 1f, "looptype", iTween.LoopType.loop));

    }

    public void OnBuyButtonClick(int N)
    {
        // Every N from 0 to 4 buys the same product, any other N buys nothing, and the pop-up
        // closes in every case.
        switch (N)
        {
            case 0:
                Purchaser.Instance.BuyProductID(CostDecleration);
                break;
            case 1:
                Purchaser.Instance.BuyProductID(CostDecleration);
                break;
            case 2:
                Purchaser.Instance.BuyProductID(CostDecleration);
                break;
            case 3:
                Purchaser.Instance.BuyProductID(CostDecleration);
                break;
            case 4:
                Purchaser.Instance.BuyProductID(CostDecleration);
                break;
            default:
                break;
        }
        OnCloseClick();
    }

    public void OnCloseClick()
    {
        this.gameObject.SetActive(false);
    }
}
