/*
 * Sets each fruit in FruitPack bobbing up and down and slowly tumbling when the scene starts. It
 * pauses or resumes the tweens of this object's direct children as
 * StaticVariables.mb_IsArrowMoving changes.
 */
using UnityEngine;
using System.Collections.Generic;

public class FruitManager : MonoBehaviour {

	public List<GameObject> FruitPack;

	public int MaxFruiteCount;

	float Sineval;
	float CosVal;

	public float MaxMove;
	public float Speed;
	List<GameObject> FruitsOnScreen = new List<GameObject>();

	Vector3 mvStartPos;

	GameObject _myobj;

	float Delay = 2;
	

	void Start () {
		
		LoadFruits();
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
		}
		else
		{
			foreach (Transform child in transform)
			{

				if (child.GetComponent<iTween>() && child.GetComponent<iTween>().isPaused)
				{
					iTween.Resume(child.transform.gameObject);
				}

			}
		}
	} 

	void MoveFunction(GameObject obj){

		iTween.MoveTo (obj.gameObject, iTween.Hash ("y", obj.gameObject.transform.localPosition.y + 5f, "time", Delay, "easetype", iTween.EaseType.easeInOutSine, "looptype", iTween.LoopType.pingPong,"islocal",true));
		iTween.RotateBy(obj.gameObject, iTween.Hash("x", 10, "z", 10, "time", 20,"easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop,"islocal",true));
	}

	void LoadFruits()
	{

		// FruitPack needs at least MaxFruiteCount entries. Each fruit gets a longer bob period of
		// i + 0.5 seconds, so the first takes 1.5 and the second 2.5, and they drift out of phase.
		for (int i = 1; i <= MaxFruiteCount; i++)
		{
			Delay = i +0.5f;
			MoveFunction (FruitPack [i - 1]);
		}
	}
}
