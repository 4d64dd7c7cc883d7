/*
 * Animates the in-fight buttons in and out by fading a backdrop and staggering button scales. When
 * the IsNeedTut key is absent, the same condition that starts the tutorial, it also swaps the
 * pause button for a skip button.
 */
using UnityEngine;

public class Tween_PlayArea : MonoBehaviour
{
    public static Tween_PlayArea myScript;

    public GameObject[] Btns;
    public GameObject BlackAlpha;
	
	public GameObject BtnPause;
    public GameObject BtnSkip;

    void Awake()
    {
        myScript = this;
    }

    public void Tween_In()
    {
		if(!PlayerPrefs.HasKey(MyGamePrefs.IsNeedTut))
		{
			BtnPause.gameObject.SetActive(false);
    		BtnSkip.gameObject.SetActive(true);
		}
        AlphaScript.AlphFade(BlackAlpha, 1f, 0.2f, 0, iTween.EaseType.linear, true);
        for (int i = 0; i < Btns.Length; i++)
        {
            iTween.ScaleTo(Btns[i].gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.2f, "delay", (i + 0.1) / 10f, "easeType", iTween.EaseType.linear, "islocal", true));
        }
    }

    public void Tween_Out()
    {
        AlphaScript.AlphFade(BlackAlpha, 0f, 0.2f, 0, iTween.EaseType.linear, false);
        for (int i = 0; i < Btns.Length; i++)
        {

            // Integer division makes this delay 0 for the first nine buttons.
            iTween.ScaleTo(Btns[i].gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.1f, "delay", (i + 1) / 10, "easeType", iTween.EaseType.linear, "islocal", true));
        }
    }
}
