/*
 * Fades the alpha of img when enabled. "in" goes from 0 to 1 in 1 s. Any other FadeType goes from
 * 1 to 0 in 4 s, and the object then turns itself off at 5 s. iTween feeds each step's value to
 * AlphaFade.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingPro : MonoBehaviour {

    public Image img, LoadingImageFill;
    public string FadeType;
  
    void Awake()
    {
        gameObject.SetActive(true);
        print("AwakeCalled");

    }

    void OnEnable()
    {
        if(FadeType == "in")
        {
            iTween.ValueTo(gameObject, iTween.Hash("to", 1, "from", 0, "time", 1, "onupdate", "AlphaFade"));
        }
        else
        {
            iTween.ValueTo(gameObject, iTween.Hash("to", 0, "from", 1, "time", 4f, "onupdate", "AlphaFade"));
            Invoke("DisableThis", 5);
        }
    }

    void AlphaFade(float val)
    {
        // Only alpha changes. The image keeps its colour channels.
        Color iconColor = img.color;
        iconColor.a = val;
        img.color = iconColor;
    }

    void DisableThis()
    {
        gameObject.SetActive(false);
    }

}
