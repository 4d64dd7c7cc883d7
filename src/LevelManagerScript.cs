/*
 * LevelData holds one level's settings and its remaining targets. LevelManagerScript picks which
 * level object to show and copies its settings into the gameplay singletons. ActivateLevel stores
 * the chosen game mode in StaticVariables, then activates either a career level by
 * StaticVariables.iCurrentLevel or a random timer or mini-game level. Each activation first
 * deactivates every level in its array, so only the chosen one stays on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelData : MonoBehaviour {
	public int TotalArrows;

	public int TotalGametime;

	public float WindPower_Min;
	public float WindPower_Max;

	public int ScoreLimit;

	public int MaxScore;

	public GameObject mtTargetBoard;


	public int TargetCount;
	[Space]
	public bool mbGamePlaytype;


	//Target Changing Varibales
	public List<GameObject> ml_Targets;

	public IEnumerator TargetDisabling(GameObject local_Obj)
	{
		// The last remaining target is never removed. The list holds the target's parent, while
		// the object passed in is the hit child.
		if (ml_Targets.Count > 1 && ml_Targets.Contains(local_Obj.transform.parent.gameObject))
		{
			ml_Targets.Remove(local_Obj.transform.parent.gameObject);
			yield return new WaitForSeconds(1.26f);
			// The passed object, not the listed parent, is deactivated 1.26 seconds after its
			// removal from the list.
			local_Obj.gameObject.SetActive(false);
		}
	}
}
public enum eGameMode
{
	CareerLevel,
	TimeBased,
	MiniGame
}
public class LevelManagerScript : MonoBehaviour {
	public static LevelManagerScript Instance;
	public GameObject[] LevelObjects;

	public GameObject[] TimerBasedLevels;

	public GameObject[] MiniGameLevels;

	public bool mbTesting;

	public int LevelNo;

	GameObject LevelObjectEnabled;

	public eGameMode GameMode;

	void OnEnable () {
		// Only the first enabled instance claims the singleton, but OnDisable clears it whichever
		// instance is disabled.
		if (Instance == null)
		{
			Instance = this;
		}

		
	}

	public void ActivateLevel()
	{
		StaticVariables.mGameMode = GameMode;

		if (StaticVariables.mGameMode == eGameMode.TimeBased)
		{
			// Integer Range excludes the upper bound, so any index from 0 to Length - 1 can come
			// up.
			LevelNo = Random.Range(0,TimerBasedLevels.Length);

			// The level is switched on 0.01 seconds later through Invoke, by method name.
			Invoke("ActiveTimerLevels",0.01f);

		}
		else if (StaticVariables.mGameMode == eGameMode.CareerLevel)
		{
			ActivateCareerLevel();
		}
		else if (StaticVariables.mGameMode == eGameMode.MiniGame)
		{
			LevelNo = Random.Range(0,MiniGameLevels.Length);

			Invoke("ActivatingMiniGame",0.01f);
		}
	}
	void OnDisable () {
		if(Instance != null)
		{
			Instance = null;
		}
	
	}


	public void ActivateCareerLevel()
	{
		for (int i = 0; i < LevelObjects.Length; i++)
		{
			LevelObjects[i].SetActive(false);

		}

		// iCurrentLevel is used directly as an index, so it must be below LevelObjects.Length.
		int i_LevelNo = StaticVariables.iCurrentLevel;

		LevelObjectEnabled = LevelObjects[i_LevelNo];

		LevelObjectEnabled.SetActive(true);

		InitializingLevelData();
	}

	public void ActiveTimerLevels()
	{

		for (int i = 0; i < TimerBasedLevels.Length; i++)
		{
			TimerBasedLevels[i].SetActive(false);

		}

		TimerBasedLevels[LevelNo].SetActive(true);

		TimerLevelDataSetting();
	}

	public void ActivatingMiniGame()
	{
		
		for (int i = 0; i < MiniGameLevels.Length; i++)
		{
			MiniGameLevels[i].SetActive(false);
		}

		MiniGameLevels[LevelNo].SetActive(true);
	}
	void InitializingLevelData()
	{

		// The copies run only when a GamePlayController exists, and ArcheryUIHandler.Instance must
		// exist then too.
		if (GamePlayController.Instance)
		{
			ArcheryUIHandler.Instance.arrowCount =  LevelObjectEnabled.GetComponent<LevelData>().TotalArrows;
			ArcheryUIHandler.Instance.targetFor3Stars = LevelObjectEnabled.GetComponent<LevelData>().ScoreLimit;

			Debug.LogError("Total Arrows :: " + ArcheryUIHandler.Instance.arrowCount);



			if (StaticVariables.mGameMode == eGameMode.TimeBased)
			{
				GameTimerHandler.Instance.UpdateTime( LevelObjectEnabled.GetComponent<LevelData>().TotalGametime);
			}


			GamePlayController.Instance.mf_MinWind = LevelObjectEnabled.GetComponent<LevelData>().WindPower_Min;
			GamePlayController.Instance.mf_MaxWind = LevelObjectEnabled.GetComponent<LevelData>().WindPower_Max;
			StaticVariables.mb_IsTimerGamePlay = LevelObjectEnabled.GetComponent<LevelData>().mbGamePlaytype;

			// A level without its own target board leaves the controller's current board in place.
			if (LevelObjectEnabled.GetComponent<LevelData>().mtTargetBoard != null)
			{
				
				GamePlayController.Instance.TargetBoard = LevelObjectEnabled.GetComponent<LevelData>().mtTargetBoard;
			}
			Debug.Log("SET DATA::");
		}

	}

	/// <summary>
	/// Copies the same settings as InitializingLevelData from the random timer level, but never
	/// replaces the target board.
	/// </summary>
	void TimerLevelDataSetting()
	{
		if (GamePlayController.Instance)
		{
			ArcheryUIHandler.Instance.arrowCount = TimerBasedLevels [LevelNo].GetComponent<LevelData> ().TotalArrows;
			ArcheryUIHandler.Instance.targetFor3Stars = TimerBasedLevels [LevelNo].GetComponent<LevelData> ().ScoreLimit;

			if (StaticVariables.mGameMode == eGameMode.TimeBased)
			{
				Debug.Log("Set Time ::" + TimerBasedLevels [LevelNo].GetComponent<LevelData> ().TotalGametime);

				GameTimerHandler.Instance.UpdateTime(TimerBasedLevels [LevelNo].GetComponent<LevelData> ().TotalGametime);
			}


			GamePlayController.Instance.mf_MinWind = TimerBasedLevels [LevelNo].GetComponent<LevelData> ().WindPower_Min;
			GamePlayController.Instance.mf_MaxWind = TimerBasedLevels [LevelNo].GetComponent<LevelData> ().WindPower_Max;
			StaticVariables.mb_IsTimerGamePlay = TimerBasedLevels [LevelNo].GetComponent<LevelData> ().mbGamePlaytype;
		}
	}
	public void TargetChanging(GameObject Main_obj)
	{
		// LevelObjectEnabled is set only by ActivateCareerLevel, so a career level must have been
		// activated first.
		if (LevelObjectEnabled.GetComponent<LevelData>().TargetCount > 0)
		{
			StartCoroutine(LevelObjectEnabled.GetComponent<LevelData>().TargetDisabling(Main_obj));
		}
	}
}
