/*
 * Plays a looping iTween effect on up to two objects, _obj1 and _obj2, with the kind chosen by
 * Direction each time the component is enabled: swings, sideways moves, a vehicle move with
 * spinning wheels, full spins or a vertical door slide. Most variants ping-pong linearly over
 * mfTime and give the two objects opposite targets or different delays so they move out of step.
 * Update freezes these tweens while StaticVariables.mb_IsArrowMoving is set and resumes them
 * afterwards. OnDisable empties the wheel list that StartingItween fills.
 */
using UnityEngine;
using System.Collections.Generic;
public enum Rotation
{
	X_Axis,
	Z_Axis,
	OpenClose,
	Back,
	Hanging,
	Move,
	MoveWithTyre,
	Rotation
};
public class DualRotation : MonoBehaviour {

	[Header("Rotation Propertice")]


	public GameObject _obj1;

	public GameObject _obj2;

	public float mfMaxRotval;
	public float mfTime;
	public float mfDelay;


	[Header("Movement Propertice")]
	public float mfMaxMove;
	/// <summary>
	/// Filled from _obj1's children named "Wheel" for MoveWithTyre, and cleared on disable.
	/// </summary>
	public List<Transform> WheelsList;



	Vector3 StartRot;

	[Space]
	public Rotation Direction;


	void OnEnable(){

		StartingItween ();
	
	}


	void OnPauseItween()
	{

	}
	void OnResumeItween()
	{

	}

	void StartingItween()
	{
		// _obj1 must be assigned here, because its rotation is read before any null check below.
		StartRot = _obj1.transform.eulerAngles;


		// Keeps _obj1's y and z but puts x at the opposite of the swing target; with mfMaxRotval
		// 30, the objects start at -30 and tween to 30 and back.
		StartRot.x = -mfMaxRotval;

		if(Direction == Rotation.X_Axis)
		{
			RotateXaxis();


			if(_obj1)
			{_obj1.transform.eulerAngles = StartRot;}

			// _obj2 takes _obj1's y and z as well, not just the x.
			if(_obj2)
			{_obj2.transform.eulerAngles = StartRot;}

		}
		else if(Direction == Rotation.Back)
		{
			RotateZaxis();
		}
		else if(Direction == Rotation.Hanging)
		{
			RotateZHangingaxis();

			if(_obj1)
			{_obj1.transform.eulerAngles = StartRot;}

			if(_obj2)
			{_obj2.transform.eulerAngles = StartRot;}
		}

		else if(Direction == Rotation.Move)
		{
			MoveOnXaxis();
		}
		else if(Direction == Rotation.MoveWithTyre)
		{
			// Only direct children named exactly "Wheel" are collected.
			foreach (Transform child in _obj1.transform)
			{
				if (child.name == "Wheel")
				{
					WheelsList.Add (child);
				}
			}

			MoveOnZaxis();
		}
		else if(Direction == Rotation.Rotation)
		{
			RotationFull();
		}
		else if(Direction == Rotation.OpenClose)
		{
			OpenCloseDoor();
		}
	}

	void Update () {




		if (StaticVariables.mb_IsArrowMoving)
		{
			foreach (Transform child in transform)
			{

				if (child.GetComponent<iTween>())
				{
					iTween.Pause(child.transform.gameObject);

				}


			}

			// Wheels sit under _obj1 and need not be direct children of this object, so the loop
			// above can miss them; they are paused here as well.
			if (WheelsList.Count > 0)
			{
				for (int i= 0; i<WheelsList.Count; i++)
				{
					
					if (WheelsList[i].GetComponent<iTween>())
					{
						iTween.Pause (WheelsList[i].gameObject);

					}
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

			if (WheelsList.Count > 0)
			{
				for (int i= 0; i<WheelsList.Count; i++)
				{

					if (WheelsList[i].GetComponent<iTween>() && WheelsList[i].GetComponent<iTween>().isPaused)
					{
						iTween.Resume (WheelsList[i].gameObject);
						WheelsList[i].GetComponent<iTween>().delay = mfDelay;
					}
				}
			}
		}




	}

	void RotateXaxis(){

		if(_obj1)
		{iTween.RotateTo (_obj1, iTween.Hash ("x", mfMaxRotval, "time", mfTime, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));}

		if(_obj2)
		{iTween.RotateTo (_obj2, iTween.Hash ("x", mfMaxRotval, "time", mfTime, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));}

	}

	void RotateZaxis(){

		if(_obj1)
		{iTween.RotateTo (_obj1, iTween.Hash ("z", -mfMaxRotval, "time", mfTime, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong,"Delay",mfDelay));}

		// The second object starts after half the delay, so the pair swings out of step.
		if(_obj2)
		{iTween.RotateTo (_obj2, iTween.Hash ("z", -mfMaxRotval, "time", mfTime, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong,"Delay",mfDelay/2));}

	}
	void RotateZHangingaxis(){

		if(_obj1)
		{iTween.RotateTo (_obj1, iTween.Hash ("x", mfMaxRotval, "time", mfTime, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong,"Delay",mfDelay));}

		if(_obj2)
		{iTween.RotateTo (_obj2, iTween.Hash ("x", mfMaxRotval, "time", mfTime, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong,"Delay",mfDelay/2));}

	}

	void MoveOnXaxis(){

		// The two objects slide along local z in opposite directions by mfMaxMove.
		if(_obj1)
		{
			iTween.MoveTo (_obj1, iTween.Hash ( "z", -mfMaxMove, "time", mfTime, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong,"Delay",mfDelay,"islocal",true));
		}

		if(_obj2)
		{
			iTween.MoveTo (_obj2, iTween.Hash ( "z", mfMaxMove, "time", mfTime, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong,"Delay",mfDelay,"islocal",true));
		}

	}

	void MoveOnZaxis(){

		if(_obj1)
		{
			iTween.MoveTo (_obj1, iTween.Hash ("x", -mfMaxMove, "time", mfTime, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong,"Delay",mfDelay,"islocal",true));
		}

		if(_obj2)
		{
			iTween.MoveTo (_obj2, iTween.Hash ("x", mfMaxMove, "time", mfTime, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong,"Delay",mfDelay/2,"islocal",true));
		}

		if(WheelsList.Count > 0)
		{
			for(int i= 0; i<WheelsList.Count; i++)
			{

				// Each wheel ping-pongs between its start and 180 degrees in x, over the same time
				// as the body's move.
				iTween.RotateTo (WheelsList[i].gameObject, iTween.Hash ("x", 180, "time", mfTime, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong,"Delay",mfDelay,"islocal",true));
			}
		}
	}


	void RotationFull(){

		// RotateBy amounts are in full turns. mfMaxRotval 1 spins 360 degrees every mfTime seconds,
		// and the two objects spin opposite ways.
		if(_obj1)
		{iTween.RotateBy (_obj1, iTween.Hash ("x", -mfMaxRotval, "time", mfTime, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop,"islocal",true));}

		if(_obj2)
		{iTween.RotateBy (_obj2, iTween.Hash ("x", mfMaxRotval, "time", mfTime, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop,"islocal",true));}

	}

	void OpenCloseDoor(){

		if(_obj1)
		{iTween.MoveTo (_obj1, iTween.Hash ("y", mfMaxMove, "time", mfTime, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong,"Delay",mfDelay,"islocal",true));}

	}

	void OnDisable()
	{
		// Without this, each re-enable would add the same wheels again and start a second tween on
		// each.
		WheelsList.Clear ();
	}
}
