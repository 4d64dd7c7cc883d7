/*
 * Runs the fight screen's player controls. Start sets the player icon and name from the saved
 * level lists. The crouch and swipe handlers switch the player's animation and swipe input. Each
 * special attack fires only when its SuperPower object reports it charged; it then restarts that
 * power's charge and starts a coroutine that turns off root motion on the player's Animator about
 * a second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayArea_Controller : MonoBehaviour
{

	public static PlayArea_Controller myScript;

	public GameObject MyPlayer;

	public Animator MyAnimator;

	public Image PlayerIcon;
	public Sprite[] SPlayerIcons;

	//Panels
	public GameObject Panel_Timer, Panel_BossBar;

	//Text
	public Text Text_PlayerName;

	//Powers 
	public GameObject Power_Punch;
	public GameObject Power_AxeKick;
	public GameObject Power_FootBazo;

	void Awake ()
	{
		myScript = this;
	}

	// Use this for initialization
	void Start ()
	{
		// The Lara list is checked first, so a level listed in both lists gets Lara. A level in
		// neither gets Jack. SPlayerIcons must hold the Randy, Lara and Jack sprites at 0, 1 and
		// 2.
		if (Extensions.Contains (MyGamePrefs.LaraLevels, PlayerPrefs.GetInt (MyGamePrefs.Selected_Level))) {
			PlayerIcon.sprite = SPlayerIcons [1];
			Text_PlayerName.text = "Lara";

		} else if (Extensions.Contains (MyGamePrefs.Male1Levels, PlayerPrefs.GetInt (MyGamePrefs.Selected_Level))) {
			PlayerIcon.sprite = SPlayerIcons [0];
			Text_PlayerName.text = "Randy";

		} else {
			PlayerIcon.sprite = SPlayerIcons [2];
			Text_PlayerName.text = "Jack";
		}
	}


	/// <summary>
	/// Pressing sets the crouch animation and turns swipe input off; releasing sets the NONE
	/// animation and turns swipe back on.
	/// </summary>
	public void BtnAct_Crouch (bool _isCrouch)
	{

		if (_isCrouch) {	
			MyPlayer.GetComponent<FightPlayerController> ().SetInt_PlayerAnim ((int)FightPlayerController.PlayerAnimStates.Crouch_L1);
			Swipe_Controller.myScript.Is_Swipe = false;
		} else {
			MyPlayer.GetComponent<FightPlayerController> ().SetInt_PlayerAnim ((int)FightPlayerController.PlayerAnimStates.NONE);
			Swipe_Controller.myScript.Is_Swipe = true;
		}
	}

	public void SpecialPlayerAttack_PuchR1 ()
	{

		// The attack runs only while the ready flag is set. RefillPower clears the flag and
		// restarts the fill, so later presses do nothing until the fill completes.
		if (Power_Punch.GetComponent<SuperPower> ().Is_PowerPuch) {
			FightPlayerController.myScript.PlayerAttack (FightPlayerController.PlayerAnimStates.Special_PunchR1);

			// The coroutine is started by name, and each successful press starts a separate run.
			StartCoroutine ("SetRootmotion");

	
			Power_Punch.GetComponent<SuperPower> ().RefillPower (SuperPower.Powers.PowerPunch);
		}

	}

	public void SpecialPlayerAttack_AxeKick ()
	{
		// Same pattern as the punch, gated on this object's Is_AxeKick flag.
		if (Power_AxeKick.GetComponent<SuperPower> ().Is_AxeKick) {
			FightPlayerController.myScript.PlayerAttack (FightPlayerController.PlayerAnimStates.Special_AxeKick);
			StartCoroutine ("SetRootmotion");
		
			Power_AxeKick.GetComponent<SuperPower> ().RefillPower (SuperPower.Powers.AxeKick);
		}


	}

	public void SpecialPlayerAttack_FootBazo ()
	{
		// Same pattern, gated on this object's Is_FootBazo flag.
		if (Power_FootBazo.GetComponent<SuperPower> ().Is_FootBazo) {
			FightPlayerController.myScript.PlayerAttack (FightPlayerController.PlayerAnimStates.Special_FootBazo);
			StartCoroutine ("SetRootmotion");
		
			Power_FootBazo.GetComponent<SuperPower> ().RefillPower (SuperPower.Powers.FootBazo);
		}


	}

	public void SetSwipe (bool _swipe)
	{
		// Does nothing when no Swipe_Controller instance has registered itself.
		if (Swipe_Controller.myScript != null)
			Swipe_Controller.myScript.Is_Swipe = _swipe;
	}

	IEnumerator SetRootmotion ()
	{
		// A zero-second wait still resumes no sooner than a later frame; with the next wait, root
		// motion goes off about one second after the attack.
		yield return new WaitForSeconds (0.0f);
		yield return new WaitForSeconds (1f);


		MyPlayer.GetComponent<Animator> ().applyRootMotion = false;
	}



}
