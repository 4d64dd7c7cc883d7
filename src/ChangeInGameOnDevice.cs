/*
 * Enables or disables the assigned lights and particle objects in Awake, according to
 * StaticVariables.mDeviceQuality.
 */
using UnityEngine;

public class ChangeInGameOnDevice : MonoBehaviour {
	public GameObject[] obj_Lights ;
	public GameObject[] obj_Particles ;
	void Awake () {
		SetPropertiesBasedOnQuality();
	}


	 void SetPropertiesBasedOnQuality(){
		// Low turns both groups off, Medium keeps the lights but shrinks their range, and HighEnd
		// turns both on; any other value leaves the objects untouched.
		switch (StaticVariables.mDeviceQuality) {
		case eDEVICEQUALITY.Low:
			GameobjectProperties(obj_Lights,false);
			GameobjectProperties(obj_Particles,false);

			break;
		case eDEVICEQUALITY.Medium:
			GameobjectProperties(obj_Lights,true);
			GameobjectProperties(obj_Particles,false);
			changeLightRange();
			break;
		case eDEVICEQUALITY.HighEnd:
			GameobjectProperties(obj_Lights,true);
			GameobjectProperties(obj_Particles,true);
			break;
		}
	}

	void GameobjectProperties(GameObject[] objArry ,bool state){

		foreach (GameObject obj in objArry) {
			obj.SetActive(state);
		}
	}

	void changeLightRange(){
		foreach (GameObject obj in obj_Lights) {
			float val = obj.GetComponent<Light>().range;
			// E.g. a range of 10 becomes 6.5; each light object must carry a Light component.
			val = val * 0.65f;

			obj.GetComponent<Light>().range = val;
		}
	}
}
