/*
 * Spawns balloon prefabs one at a time at random intervals, up to MaxBalloonOnScreen, and tracks
 * them in a list that DeleteingFromList trims. The spawn coroutine starts itself again after every
 * wait. Update stops it outside GamePlay and starts it again when play resumes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BalloonManager : MonoBehaviour {
	public static BalloonManager Instance;
	public GameObject _BalloonPrefab;
	public List<GameObject> _Ml_BalloonList;

	public int MaxBalloonOnScreen;

	public Vector3 mv_BallonPos;
	Coroutine MyBalloonRoutine;
	float MyDelay;

	int[] Xvalues = new int[]{5,10,-5,13};
	float xval;
	int i;
	void OnEnable()
	{

		Instance = this;
		_Ml_BalloonList = new List<GameObject>();
		MyBalloonRoutine = StartCoroutine (CreatingBalloonFunction(2));
	}

	IEnumerator CreatingBalloonFunction(float Delay)
	{
		// Integer Range gives a whole 2, 3 or 4 seconds.
		MyDelay = Random.Range (2, 5);
		Delay = MyDelay;

		yield return new WaitForSeconds (MyDelay);

		if (_Ml_BalloonList.Count < MaxBalloonOnScreen)
		{
			GameObject obj = Instantiate (_BalloonPrefab);


			 xval = Random.Range(-2,2);
			// Cycles through the four base x values and adds -2..1; for example, i = 2 with xval
			// -1 gives -6.
			mv_BallonPos.x = Xvalues[i % Xvalues.Length] + xval;
			i++;
			obj.transform.position = mv_BallonPos;
			_Ml_BalloonList.Add (obj.gameObject);

			
		}

		if (_Ml_BalloonList.Count == MaxBalloonOnScreen)
		{
			i = 0;
		}

		
			MyBalloonRoutine = StartCoroutine(CreatingBalloonFunction (Delay));
			

	}

	void Update(){

		if (StaticVariables.mGameState == eGameState.GamePlay)
		{
			if (MyBalloonRoutine == null)
			{
				MyBalloonRoutine = StartCoroutine (CreatingBalloonFunction (MyDelay));
			}
		}
		else
		{
			if (MyBalloonRoutine != null)
			{
				StopCoroutine (MyBalloonRoutine);
				MyBalloonRoutine = null;
			}
		}
	}
	public void DeleteingFromList(GameObject Obj)
	{
		if (_Ml_BalloonList.Count > 0 && Obj.transform.parent != null)
		{
			// The list holds the spawned root, so the caller passes a child of it.
			_Ml_BalloonList.Remove (Obj.transform.parent.gameObject);
		}
	}


}
