using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tweens a UI Image's fill amount from one value to another through iTween.
/// </summary>
public class ValueTo : MonoBehaviour
{
    public static void SetValueTo(GameObject target, float from, float to, float time, float delay, iTween.EaseType ease)
    {
        if (target.GetComponent<ValueTo>() == null)
        {
            target.AddComponent<ValueTo>();
        }
        iTween.ValueTo(target, iTween.Hash("from", from, "to", to, "time", time, "delay", delay, "easetype", ease, "onupdate", "SetFill"));
    }

    void SetFill(float fill)
    {
        GetComponent<Image>().fillAmount = fill;
    }
}
