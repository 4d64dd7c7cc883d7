/*
 * Moves a pivot along its local z axis to follow a target, tilts the camera for a set time through
 * iTween, and provides a static angle clamp. Awake stores the instance in a static field, so other
 * scripts can start its coroutine and reach its camera.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraSlideFollow : MonoBehaviour {

	public static CameraSlideFollow myScript;
	// Those variables for camera pivot object for follow our fighter.
	public GameObject Pivot;
	public GameObject MyCamera;
	public GameObject TargetObj;
	Vector3 _lookat = new Vector3 ();

	void Awake()
	{
		myScript = this;
	}
	void Start () 
	{
	}

	void LateUpdate()
	{
		if (TargetObj != null) {
			// Only z is eased, and x and y are passed back unchanged. At 60 frames per second the
			// factor is about 0.167, so each frame the pivot closes roughly a sixth of the
			// remaining gap.
			Pivot.transform.localPosition = Vector3.Lerp (Pivot.transform.localPosition,
				new Vector3 (Pivot.transform.localPosition.x, Pivot.transform.localPosition.y, TargetObj.transform.localPosition.z),
				Time.deltaTime * 10.0f);
		}
	}

	public IEnumerator Set_CamAng(Vector3 _value, float _delay)
	{
		yield return new WaitForSeconds (0.0f);
		_lookat = _value;
		iTween.RotateTo (MyCamera
			,iTween.Hash("x",_lookat.x,"y",_lookat.y,"z",_lookat.z,"time",0.5,"delay",0,
				"easeType", iTween.EaseType.linear
				,"islocal",true));

		// The delay counts from the start of the first half-second rotation. After it, the camera
		// turns back to zero local rotation.
		yield return new WaitForSeconds (_delay);
		_lookat = Vector3.zero;
		iTween.RotateTo (MyCamera
			,iTween.Hash("x",_lookat.x,"y",_lookat.y,"z",_lookat.z,"time",0.5,"delay",0.0f,
				"easeType", iTween.EaseType.linear
				,"islocal",true));
	}


	/*
	// Defined ClampAngle Method
	*/
	public static float ClampAngle (float angle, float min, float max) 
	{
		// All three values are wrapped into 0 to 360 and each bound is tested by comparing halves
		// of the circle. Example: angle 300 and min -30 give min 330; both are above 180, so the
		// flag cancels, 120 is not above 150, and the angle becomes 330.
		angle = Mathf.Repeat(angle, 360);
		min = Mathf.Repeat(min, 360);
		max = Mathf.Repeat(max, 360);
		bool flag = false;
		float tmin = min;
		float tangle = angle;
		if(min > 180)
		{
			flag = !flag;
			tmin -= 180;
		}
		if(angle > 180)
		{
			flag = !flag;
			tangle -= 180;
		}
		
		bool result = !flag ? tangle > tmin : tangle < tmin;
		
		if(!result)
			angle = min;
		
		flag = false;
		tangle = angle;
		float tmax = max;
		if(angle > 180)
		{
			flag = !flag;
			tangle -= 180;
		}
		if(max > 180)
		{
			flag = !flag;
			tmax -= 180;
		}
		
		result = !flag ? tangle < tmax : tangle > tmax;
		
		if(!result)
			angle = max;
		
		return angle;
	}

}
