using UnityEngine;

/// <summary>
/// Introduces the fighter at the start of a fight: the intro panel shows, then leaves after
/// IntroTime seconds.
/// </summary>
public class Tween_PlayersIntro : MonoBehaviour
{
    public static Tween_PlayersIntro myScript;

    public GameObject Panel;
    public GameObject BlackAlpha;
    public float IntroTime = 2f;

    void Awake()
    {
        myScript = this;
    }

    public void CheckForPlayerIntro()
    {
        AlphaScript.AlphFade(BlackAlpha, 0.85f, 0.25f, 0, iTween.EaseType.linear, true);
        iTween.ScaleTo(Panel.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 0f, "easeType", iTween.EaseType.easeOutBack, "islocal", true));
        Invoke("Tween_Out", IntroTime);
    }

    public void Tween_Out()
    {
        AlphaScript.AlphFade(BlackAlpha, 0f, 0.2f, 0, iTween.EaseType.linear, false);
        iTween.ScaleTo(Panel.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.2f, "delay", 0f, "easeType", iTween.EaseType.linear, "islocal", true));
    }
}
