/*
 * Makes the idle animation drift slowly: an iTween value loops between 0 and 1 over 30 seconds,
 * ping-ponging, and each update is written to the Animator's "IdleBlend" float.
 */
using UnityEngine;

public class IdleBlend : MonoBehaviour
{

    public static IdleBlend myScript;

    void Awake()
    {
        myScript = this;
    }

    // Use this for initialization
    void Start()
    {
        iTween.ValueTo(this.gameObject, iTween.Hash("from", 0, "to", 1, "time", 30f, "islocal", true, "looptype", iTween.LoopType.pingPong, "delay", 0, "onupdate", "UpdateValue", "easetype", iTween.EaseType.linear));
    }
    public void UpdateValue(float _value)
    {
        this.gameObject.GetComponent<Animator>().SetFloat("IdleBlend", _value);
    }
}
