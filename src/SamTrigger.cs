/*
 * When an object tagged Tps, or one under a Player-tagged root, leaves the trigger at mission
 * count 18, the value RedBoxSuprHero sets, calls CallSamPopUp.
 */
using UnityEngine;

public class SamTrigger : MonoBehaviour
{
    void Start()
    {

    }

    void OnTriggerExit(Collider Col)
    {
        if (Col.gameObject.tag == "Tps"
            || Col.gameObject.transform.root.tag == "Player")
        {
            if (AdsManager._PlayerprogressRef.MissionsCount == 18)
            {
                UIHandler.instance.CallSamPopUp();
            }
            

        }
    }
}
