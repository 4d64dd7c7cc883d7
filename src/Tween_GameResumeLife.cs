/*
 * Shows the resume-with-life panel. Tween_In stops the current AI fighter, switches GameManager to
 * the Life state, fades in a dark backdrop, scales the panel up and turns off swiping.
 */
using UnityEngine;

public class Tween_GameResumeLife : MonoBehaviour
{
    public static Tween_GameResumeLife myScript;

    public GameObject BlackAlpha;
    public GameObject Panel;
    
    void Awake()
    {
        myScript = this;
    }

    public void Tween_In()
    {
        AIChar_Generator.myScript.mg_CurrentAIChar.GetComponent<AIChar_Handler>().StartFight = false;
        GameManager.myScript.m_GameState = GameManager.e_GameState.Life;
        AlphaScript.AlphFade(BlackAlpha, 0.85f, 0.25f, 0, iTween.EaseType.linear, true);
        iTween.ScaleTo(Panel.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 0f, "easeType", iTween.EaseType.easeInOutExpo, "islocal", true));
		Swipe_Controller.myScript.Is_Swipe = false;
    }

    /// <summary>
    /// Only the backdrop is hidden here; the panel keeps its scale.
    /// </summary>
    public void Tween_Out()
    {
        BlackAlpha.gameObject.SetActive(false);
    }
}
