using UnityEngine;

public class StarsScr : MonoBehaviour
{

    void OnEnable()
    {
         // Scales up from zero over 0.5 s on every enable.
         iTween.ScaleFrom(gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.5, "delay", 0, "easeType", iTween.EaseType.easeOutBack));
    }

}
