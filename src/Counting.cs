/*
 * Runs the countdown before the fight. It grows a background panel, shows Text_Count entries 0 to
 * 3 for 1.5 seconds each, and shrinks the panel. It then unlocks swiping, switches the game to
 * GamePlay, starts the current AI fighter, and enables the timer if one exists.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class Counting : MonoBehaviour
{
	public static Counting myScript;
	public Text[] Text_Count;
	public GameObject BG;

	void Awake ()
	{
		myScript = this;
		StartCoroutine(Animate());
	}

	IEnumerator Animate()
	{
		yield return new WaitForSeconds (0.0f);
		iTween.ScaleTo (BG,
			iTween.Hash ("x", 1, "y", 1, "time", 0.45f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));

		Text_Count [0].gameObject.SetActive (true);
		yield return new WaitForSeconds (1.5f);
		Text_Count [0].gameObject.SetActive (false);
		Text_Count [1].gameObject.SetActive (true);
		yield return new WaitForSeconds (1.5f);
		Text_Count [1].gameObject.SetActive (false);
		Text_Count [2].gameObject.SetActive (true);
		yield return new WaitForSeconds (1.5f);
		Text_Count [2].gameObject.SetActive (false);
		Text_Count [3].gameObject.SetActive (true);
		// The shrink waits 1.0 s and lasts 0.45 s, so it ends just before the last entry hides at
		// 1.5 s.
		iTween.ScaleTo (BG,
			iTween.Hash ("x", 0, "y", 0, "time", 0.45f, "delay", 1.0f, "easeType", iTween.EaseType.linear, "islocal", true));
		yield return new WaitForSeconds (1.5f);
		Text_Count [3].gameObject.SetActive (false);
		Swipe_Controller.myScript.Is_Swipe = true;
		GameManager.myScript.m_GameState = GameManager.e_GameState.GamePlay;
		AIChar_Generator.myScript.mg_CurrentAIChar.GetComponent<AIChar_Handler> ().StartFight = true;
		if (TimerScript.myScript != null) 
		{
			TimerScript.myScript.TimerCanRun = true;
		}
	}

}
