/*
 * Runs one looping iTween animation on _obj1, picked by Direction when enabled: a local x slide to
 * mfMaxMove or an x-axis swing to -mfMaxRotval, both ping-ponging linearly over mfTime. Each frame
 * it pauses its direct children's tweens while StaticVariables.mb_IsArrowMoving is set, and
 * resumes the paused ones once it clears.
 */
using UnityEngine;

public class AnimalScript : MonoBehaviour {

	public GameObject _obj1;

	public float mfMaxRotval;
	public float mfTime;
	public float mfDelay;


	[Header("Movement Propertice")]
	public float mfMaxMove;


	[Space]
	public EffectType Direction;

	void Update(){


		if (StaticVariables.mb_IsArrowMoving)
		{
			// Only direct children are visited, so _obj1's tween is frozen only if _obj1 is a
			// child of this object.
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
			foreach (Transform child in transform)
			{

				if (child.GetComponent<iTween>() && child.GetComponent<iTween>().isPaused)
				{
					iTween.Resume(child.transform.gameObject);

					child.GetComponent<iTween>().delay = mfDelay;
				}

			}
		}

	}
	void OnEnable(){

		if (Direction == EffectType.Move)
		{
			MoveFunction();
		}
		else if(Direction == EffectType.Rotaion)
		{
			RotateXaxis();
		}
	}

	void MoveFunction(){

		if (_obj1)
		{
			iTween.MoveTo (_obj1, iTween.Hash ( "x", mfMaxMove, "time", mfTime, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "Delay", mfDelay, "islocal", true));
		}

	}
	void RotateXaxis(){

		if (_obj1)
		{
			iTween.RotateTo (_obj1, iTween.Hash ("x", -mfMaxRotval, "time", mfTime, "easetype", iTween.EaseType.linear, "Delay", mfDelay,"looptype", iTween.LoopType.pingPong));
		}

	}
}
