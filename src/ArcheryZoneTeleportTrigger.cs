/*
 * Teleports the player to the archery zone's start point on entering this trigger. A Player-tagged
 * collider moves its root object, while a Tps-tagged collider moves itself.
 */
using UnityEngine;

public class ArcheryZoneTeleportTrigger : MonoBehaviour {

	void Start () {
		// Fifteen seconds after start, TeleportOff destroys the root of this object, so the
		// teleport only works within that window.
		Invoke ("TeleportOff", 15);
	}

	void OnTriggerEnter(Collider Col){
		if (Col.gameObject.transform.tag == "Player") {
			if (Audio.instance) {
				Audio.instance.OnButtonClick(Audio.instance.TeleportEntryClip);
			}
			AfterRamp.instance.FadeInOutObj.SetActive (true); 
			Col.gameObject.transform.root.gameObject.transform.position = AfterRamp.instance.ArcheryZoneStartingPoint.transform.position;
			Col.gameObject.transform.root.gameObject.transform.rotation = AfterRamp.instance.ArcheryZoneStartingPoint.transform.rotation;
		}
		if (Col.gameObject.tag == "Tps") {
			if (Audio.instance) {
				Audio.instance.OnButtonClick(Audio.instance.TeleportEntryClip);
			}
			AfterRamp.instance.FadeInOutObj.SetActive (true); 
			Col.gameObject.transform.position = AfterRamp.instance.ArcheryZoneStartingPoint.transform.position;
			Col.gameObject.transform.rotation = AfterRamp.instance.ArcheryZoneStartingPoint.transform.rotation;
		}
	}

	public void TeleportOff(){
		Destroy (gameObject.transform.root.gameObject);
	}
}
