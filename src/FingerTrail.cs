/*
 * While the primary button is held and time is not paused, places the trail at the pointer's world
 * x and y, with z set to 1.
 */
using UnityEngine;

public class FingerTrail : MonoBehaviour {

	public static FingerTrail myScript;
	public Camera MyCam;
	public GameObject TrailR;
	void Awake()
	{
		myScript = this;
	}

	void Update()
	{
		if (Time.timeScale != 0 && Input.GetMouseButton (0)) {
			TrailR.transform.localPosition = new Vector3 (
				MyCam.ScreenToWorldPoint (Input.mousePosition).x,
				MyCam.ScreenToWorldPoint (Input.mousePosition).y, 1.0f);
		}
	}

}
