/*
 * Shows one level object out of mg_Levels and writes the enemy kill counter. The level is chosen
 * from the inspector value in test mode, or from the saved selected level otherwise, and
 * UpdateKillCount reads the total from that same level.
 */
using UnityEngine;

public class Level_Manager : MonoBehaviour
{
	public static Level_Manager myScript;

	public bool Is_Test = false;
	public GameObject[] mg_Levels;
	public int mi_CurrentLevel = 0;

	void Awake ()
	{
		myScript = this;
	}

	void Start ()
	{

	}

	public void Enable_Level ()
	{
		// Every level is hidden first, so only the chosen one stays active.
		for (int i = 0; i<mg_Levels.Length; i++) {
			mg_Levels [i].SetActive (false);
		}
		if (Is_Test) {
			// In test mode mi_CurrentLevel counts from 1: a value of 3 activates mg_Levels[2].
			mg_Levels [mi_CurrentLevel - 1].SetActive (true);
		} else {
		
			Debug.Log ("Level Number : " + PlayerPrefs.GetInt (MyGamePrefs.Selected_Level));

			// Otherwise the saved value is a zero-based index: 0 activates the first level.
			mi_CurrentLevel = PlayerPrefs.GetInt (MyGamePrefs.Selected_Level);
			for (int i = 0; i<mg_Levels.Length; i++) {
				mg_Levels [i].SetActive (false);
			}
			mg_Levels [mi_CurrentLevel].SetActive (true);
		}
	}

	public void UpdateKillCount ()
	{

		if (GameManager.myScript != null) {
			if (GameManager.myScript.GameMode == GameManager.GameModes.Story || GameManager.myScript.GameMode == GameManager.GameModes.Tutorial) {
				// In Story and Tutorial modes the text is kills over that level's Level_Info
				// total, e.g. "4/12"; other modes show only the kill count.
				GameManager.myScript.Text_EnemyCount.text = "" + GameManager.myScript.iKilledCount + "/" + mg_Levels [Is_Test ? mi_CurrentLevel - 1 : mi_CurrentLevel].GetComponent<Level_Info> ().mi_TotalAIChar;
			} else {
				GameManager.myScript.Text_EnemyCount.text = "" + GameManager.myScript.iKilledCount;
			}
		}
		
	}
}
