using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades a UI object's alpha through iTween. With stayActive the object is switched on for the
/// fade; without it, it is switched off when the fade ends.
/// </summary>
public class AlphaScript : MonoBehaviour
{
    bool _stayActive;

    public static void AlphFade(GameObject target, float alpha, float time, float delay, iTween.EaseType ease, bool stayActive)
    {
        AlphaScript fader = target.GetComponent<AlphaScript>();
        if (fader == null)
        {
            fader = target.AddComponent<AlphaScript>();
        }
        fader._stayActive = stayActive;
        if (stayActive)
        {
            target.SetActive(true);
        }
        Graphic graphic = target.GetComponent<Graphic>();
        float from = graphic ? graphic.color.a : 1f;
        iTween.ValueTo(target, iTween.Hash("from", from, "to", alpha, "time", time, "delay", delay, "easetype", ease,
            "onupdate", "SetAlpha", "oncomplete", "FadeDone"));
    }

    void SetAlpha(float alpha)
    {
        Graphic graphic = GetComponent<Graphic>();
        if (graphic)
        {
            Color c = graphic.color;
            c.a = alpha;
            graphic.color = c;
        }
    }

    void FadeDone()
    {
        if (!_stayActive)
        {
            gameObject.SetActive(false);
        }
    }
}
