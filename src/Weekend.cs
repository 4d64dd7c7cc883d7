/*
 * Each time this panel is enabled, it pops in the anims objects one after another and shows two
 * saved prices and a discount text; buying or going back hides it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Weekend : MonoBehaviour {
    public GameObject[] anims;
    public Text OldAmount;
    public Text NewAmount;
    public Text External;
    private void OnEnable() {
        float ldelay = 0.0f;
        for (int i = 0; i < anims.Length; i++) {
            iTween.ScaleFrom(anims[i], iTween.Hash("scale", Vector3.zero, "time", 0.5f, "delay", ldelay, "easeType", iTween.EaseType.easeOutBack));
            // Staggers starts by 0.15 s, so the third object begins at 0.3 s.
            ldelay += 0.15f;
        }
        // Shows BUY when no string is saved under that product id.
        OldAmount.text =  PlayerPrefs.GetString(AdsManager.Instance.productIds[1].id.ToString(), "BUY");
        NewAmount.text= PlayerPrefs.GetString(AdsManager.Instance.productIds[8].id.ToString(), "BUY");
        External.text = AdsManager.Instance.discountDescription;
    }

    public void OnNewAmountClick() {
        Purchaser.Instance.BuyProductID(8);
        gameObject.SetActive(false);
    }

    public void OnBackButtonClick() {
        gameObject.SetActive(false);
    }
}
