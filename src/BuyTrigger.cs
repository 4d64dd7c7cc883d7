/*
 * Starts a two-second timer when the root object named "C17(Clone)" and tagged Player enters this
 * trigger, and cancels it if that object leaves first. When the timer finishes, StandTime moves
 * the mission counter from 0 to 1, saves, and opens the sell popup.
 */
using System.Collections;
using UnityEngine;

public class BuyTrigger : MonoBehaviour {
    private GameObject Temp;
    private Coroutine standRoutine;
    // Use this for initialization
    void Start () {
	
	}
    public void OnTriggerEnter(Collider Col)
    {
        if(Col.gameObject.transform.root.name == "C17(Clone)" && Col.gameObject.transform.root.tag=="Player")
        {
            Temp = Col.gameObject.transform.root.gameObject;
            Debug.LogError("EnteredInside");
            // The handle is kept so OnTriggerExit can stop this run; a second entry before the
            // first one ends starts another timer and overwrites the handle.
            standRoutine = StartCoroutine(StandTime());
        }
    }
    public void OnTriggerExit(Collider Col)
    {
        if (Col.gameObject.transform.root.name == "C17(Clone)" && Col.gameObject.transform.root.tag == "Player")
        {
            if (standRoutine != null)
            {
                // Leaving within two seconds stops the pending popup. A stay of two seconds or
                // more has already opened it.
                StopCoroutine(standRoutine);
                standRoutine = null;
            }
        }
    }
    public IEnumerator StandTime()
    {
         yield return new WaitForSeconds(2);
        Debug.LogError("EnteredInsideCoroutine");
        // Bringing the red car to the garage completes mission 0; selling it is the next one.
        if (AdsManager._PlayerprogressRef.MissionsCount == 0)
        {
            // This only advances from 0, so standing here again later leaves the count unchanged.
            AdsManager._PlayerprogressRef.MissionsCount++;
            AdsManager.SaveData();
        }
        UIHandler.instance.CallSellPopUp();
    }
}
