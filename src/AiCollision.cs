/*
 * Turns the AI cars off when it starts. After five collisions with a Player-tagged object, it
 * shows the try-again screen.
 */
using UnityEngine;

public class AiCollision : MonoBehaviour {

	public static AiCollision instance;
	Transform Trans;
	int count;
	void Start () {
		instance = this;
		if (AiCarsInst.instance) {
			AiCarsInst.instance.AllTargetsOff ();
		}
	}

	public void OnCollisionEnter(Collision Col){
		if (Col.gameObject.tag == "Player") {
			count++;
			if (count >= 5) {
				UIHandler.instance.CallTryAgainBg ();
			}
		}
	}
}
