/*
 * Tween_In asks AlphaScript to fade BlackAlpha in and grows each button to full scale, one after
 * another. Tween_Out fades it back out and shrinks all the buttons together in 0.1 seconds.
 */
using UnityEngine;

public class Tween_LF : MonoBehaviour
{
    public static Tween_LF myScript;

    public GameObject[] Btns;
    public GameObject BlackAlpha;

    void Awake()
    {
        myScript = this;
    }

    public void Tween_In()
    {
        AlphaScript.AlphFade(BlackAlpha, 1f, 0.2f, 0, iTween.EaseType.linear, true);
        for (int i = 0; i < Btns.Length; i++)
        {
            // The delay staggers the buttons: button 0 starts at 0.01 s, button 1 at 0.11 s and
            // button 2 at 0.21 s.
            iTween.ScaleTo(Btns[i].gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.2f, "delay", (i + 0.1) / 10f, "easeType", iTween.EaseType.linear, "islocal", true));
        }
    }

    public void Tween_Out()
    {
        AlphaScript.AlphFade(BlackAlpha, 0f, 0.2f, 0, iTween.EaseType.linear, false);
        for (int i = 0; i < Btns.Length; i++)
        {
            iTween.ScaleTo(Btns[i].gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.1f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
        }
    }
}
