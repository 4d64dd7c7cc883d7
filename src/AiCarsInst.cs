/*
 * Switches the AI pursuit cars on or off as a group. Other scripts reach it through the static
 * instance, which stays null until this Start has run.
 */
using UnityEngine;

public class AiCarsInst : MonoBehaviour {

	public GameObject[] AICars;
	public static AiCarsInst instance;
	Transform Trans;

	void Start () {
		instance = this;
	}

	public void AllTargetsOff(){
		if (Audio.instance) {
			Audio.instance.PoliceSirenAudioSource = null;
		}
		for (int i = 0; i < AICars.Length; i++) {
			AICars [i].GetComponent<RCC_AICarController> ().enabled = false;
		}
	}

	public void AllTargetsOn(){
		for (int i = 0; i < AICars.Length; i++) {
			AICars [i].GetComponent<RCC_AICarController> ().enabled = true;
			Trans = AfterRamp.F_Car.transform.root.GetChild (0).transform;
			// Each pass of the loop moves the same shared target by a random x within 2 units, so
			// every car chases that one transform.
			Trans.position = new Vector3 (Random.Range (Trans.position.x + 2, Trans.position.x - 2), Trans.position.y, Trans.position.z);
			AICars [i].GetComponent<RCC_AICarController>().targetChase = Trans;
			AICars [i].transform.SetParent (null);
		}
	}
}
