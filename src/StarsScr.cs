using UnityEngine;

public class StarsScr : MonoBehaviour
{

    void OnEnable()
    {
        float delay = 0;
       
         // Scales up from zero over 0.5 s on every enable. The delay is always 0 here.
         iTween.ScaleFrom(gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.5, "delay", delay, "easeType", iTween.EaseType.easeOutBack));
         delay += 0.13f;
    }

}
