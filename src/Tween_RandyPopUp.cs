/*
 * Pops in a set of buttons with a staggered scale-up, and hides a backdrop on exit.
 */
using UnityEngine;

public class Tween_RandyPopUp : MonoBehaviour
{
    public static Tween_RandyPopUp myScript;

    public GameObject BlackAlpha;
    public GameObject[] Btns;
 
    void Awake()
    {
        myScript = this;
    }
    
    public void Tween_In()
    {
        for (int i = 0; i < Btns.Length; i++)
        {
            iTween.ScaleTo(Btns[i].gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.2f, "delay", (i + 0.1) / 10f, "easeType", iTween.EaseType.linear, "islocal", true));
        }
    }

    /// <summary>
    /// Tween_In leaves BlackAlpha untouched; this is the only method here that changes it.
    /// </summary>
    public void Tween_Out()
    {
        BlackAlpha.gameObject.SetActive(false); 
    }
}
