/*
 * Opens the outfit store when the player, tagged "Tps", walks in. It shows the store items, closes
 * the door on exit, and advances mission 7 on the first visit.
 */
using UnityEngine;

public class OutFitEntry : MonoBehaviour
{

    public GameObject[]OutFitAsserts;
    public Animator DoorAnim;
    // Start is called before the first frame update
    void Start()
    {
        // The store items stay hidden until the player first enters the trigger.
        for(int i=0;i<OutFitAsserts.Length;i++)
        {
            OutFitAsserts[i].SetActive(false);
        }
        
    }

    private void OnTriggerEnter(Collider Col)
    {
        if(Col.gameObject.tag=="Tps")
        {
            DoorAnim.SetTrigger("DoorOpen");
            // Reaching the outfit store completes mission 7.
            if (AdsManager._PlayerprogressRef.MissionsCount == 7)
            {
                // Once the count becomes 8, this branch no longer matches, so later entries do not
                // complete the mission again.
                AdsManager._PlayerprogressRef.MissionsCount++;
                AdsManager.SaveData();
                UIHandler.instance.CallTaskComplete();
            }
            // The items are not hidden again on exit. They stay visible after the first entry.
            for (int i = 0; i < OutFitAsserts.Length; i++)
            {
                OutFitAsserts[i].SetActive(true);
            }
        }
    }
    private void OnTriggerExit(Collider Co)
    {
        if(Co.gameObject.tag=="Tps")
        {
            DoorAnim.SetTrigger("DoorClose");
        }
    }
}
