/*
 * A teleport pad that sends an entering object to the stunt zone's starting point, playing a sound
 * and a fade as it does so. Objects tagged Player are moved through their root, while objects
 * tagged Tps are moved themselves. The pad's whole hierarchy is destroyed 15 seconds after Start.
 */
using UnityEngine;

public class StuntZoneTeleportTrigger : MonoBehaviour
{
    void Start()
    {
        // The pad lasts 15 seconds from Start, after which TeleportOff removes it.
        Invoke("TeleportOff",15);           
    }
    private void OnTriggerEnter(Collider Col)
    {
        if(Col.gameObject.transform.tag == "Player")
        {
            if (Audio.instance)
            {
                Audio.instance.OnButtonClick(Audio.instance.TeleportEntryClip);
            }
            AfterRamp.instance.FadeInOutObj.SetActive(true);
            // Moving the root carries the whole rig or vehicle that owns a tagged child collider,
            // not just the child.
            Col.gameObject.transform.root.gameObject.transform.position = AfterRamp.instance.StuntZoneStartingPoint.transform.position;
            Col.gameObject.transform.root.gameObject.transform.rotation = AfterRamp.instance.StuntZoneStartingPoint.transform.rotation;
        }
        // This is a separate check, and a Tps object is moved directly rather than through its
        // root.
        if (Col.gameObject.tag == "Tps")
        {
            if (Audio.instance)
            {
                Audio.instance.OnButtonClick(Audio.instance.TeleportEntryClip);
            }
            AfterRamp.instance.FadeInOutObj.SetActive(true);            
            Col.gameObject.transform.position = AfterRamp.instance.StuntZoneStartingPoint.transform.position;
            Col.gameObject.transform.rotation = AfterRamp.instance.StuntZoneStartingPoint.transform.rotation;
        }
    }
    public void TeleportOff()
    {
        // Destroys the root, so the pad's parent objects go with it.
        Destroy(gameObject.transform.root.gameObject);
    }
}
