/*
 * Animates a balloon endlessly in one of two patterns chosen on enable: a plain balloon wanders to
 * random local points, and a hot-air balloon drifts sideways around its starting x. Each step
 * calls itself again through iTween's oncomplete, so every leg is followed by a new random target.
 * Update freezes the child tweens and makes the Rigidbody kinematic while
 * StaticVariables.mb_IsArrowMoving is set.
 */
using UnityEngine;

public enum ObjType
{
	Ballon,
	HotAirBAllon
}
public class BalloonEffects : MonoBehaviour {
	public ObjType MyobjType;
	public float mfRadius;
	Vector3 mvStartPos;
	Vector3 mvNewpos;

	public GameObject obMoveObj;

	public float mfMoveTime;
	void OnEnable(){
		mvStartPos = obMoveObj.transform.localPosition;

		if (MyobjType == ObjType.Ballon)
		{
			RandomPos();
		}
		else if(MyobjType == ObjType.HotAirBAllon)
		{
			FallingDown();
		}
	}

	void RandomPos(){

		// The point is relative to the parent's origin, not to mvStartPos; with mfRadius 3, each
		// axis stays within -3..3.
		mvNewpos = Random.insideUnitSphere * mfRadius;
		mvNewpos.z = mvStartPos.z;
		// oncomplete calls RandomPos again, so the wandering chains for as long as the object
		// lives.
		iTween.MoveTo (obMoveObj, iTween.Hash ("position", mvNewpos, "time", mfMoveTime, "easetype", iTween.EaseType.linear,"oncomplete","RandomPos","oncompletetarget",this.gameObject,"islocal",true));

		// Integer Random.Range excludes its upper bound, so the tilt is a whole number from -20 to
		// 19.
		iTween.RotateTo (obMoveObj, iTween.Hash ("z", Random.Range(-20,20), "time", mfMoveTime, "easetype", iTween.EaseType.linear,"islocal",true));
	}

	void FallingDown(){

		mvNewpos.x = Random.Range (mvStartPos.x - mfRadius, mvStartPos.x + mfRadius);
		iTween.MoveTo (obMoveObj, iTween.Hash ("x", mvNewpos.x, "time", mfMoveTime, "easetype", iTween.EaseType.linear,"oncomplete","FallingDown","oncompletetarget",this.gameObject,"islocal",true));
		iTween.RotateTo (obMoveObj, iTween.Hash ("z", Random.Range(-10,10), "time", 3, "easetype", iTween.EaseType.easeInOutSine,"islocal",true));

	}

	void Update(){



		if (StaticVariables.mb_IsArrowMoving)
		{
			if (this.gameObject.GetComponent<Rigidbody> ())
			{
				this.gameObject.GetComponent<Rigidbody> ().isKinematic = true;
			}

			foreach (Transform child in transform)
			{
				if (child.GetComponent<iTween>())
				{
					iTween.Pause(child.transform.gameObject);
				}

			}
		}
		else
		{
			if (this.gameObject.GetComponent<Rigidbody> ())
			{
				this.gameObject.GetComponent<Rigidbody> ().isKinematic = false;
			}

			foreach (Transform child in transform)
			{


				if (child.GetComponent<iTween>() && child.GetComponent<iTween>().isPaused)
				{
					iTween.Resume(child.transform.gameObject);
				}
			}
		}

		if (MyobjType == ObjType.HotAirBAllon && this.transform.gameObject != null)
		{

			// A hot-air balloon above world height 8 sinks 0.5 units per second along its own up
			// axis, about 0.008 per frame at 60 fps.
			if (this.transform.position.y > 8)
			{
				this.transform.position += -this.transform.up * (0.5f * Time.deltaTime);
			}


		}

	}
}
