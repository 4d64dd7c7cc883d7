/*
 * Gives scenes a static handle for survival mode and passes AI spawn requests to AIChar_Generator.
 */
using UnityEngine;

public class SurvivalMode_Handler : MonoBehaviour
{
	public static SurvivalMode_Handler myScript;
	public int mi_BossCharIndex = 0;

	void Awake ()
	{
		myScript = this;
	}

	public void Instantiate_AI ()
	{
		AIChar_Generator.myScript.Instantiate_AIChar ();
	}
}
