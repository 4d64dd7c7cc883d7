/*
 * When a collider on this object enters an enemy's chest or head trigger while the player's
 * animator state is tagged Player_Attack, it sets hurt animation, damage and score values from the
 * current attack and calls Check_Hit. Check_Hit takes a lock shared by every instance, so
 * overlapping contacts register once per window. It then hurts the enemy, spawns a hit effect,
 * advances a combo counter shared by all instances, shows floating text and praise, and adds to
 * the saved punch and kick totals. ApplyHit registers a head-style hit without a new collision.
 */
using UnityEngine;

public class Player_CollisionHandler : MonoBehaviour
{
	public GameObject mg_EmissionPos;
	/// <summary>
	/// Static, so a hit through any instance blocks all the others until AfterHit runs on the
	/// instance that took the lock.
	/// </summary>
	static bool PlayercanHit = false;
	[HideInInspector]
	public Collider col;

	/// <summary>
	/// These values are written by OnTriggerEnter or ApplyHit just before Check_Hit reads them.
	/// </summary>
	int _ihurtAnimVal = 0;
	int _ihealthdecVal = 0;
	public int mi_ScoreVal = 0;
	/// <summary>
	/// Combo count shared by every instance and reset to 0 by CheckHitFalse.
	/// </summary>
	public static int _tempcount = 0;
	public static bool Is_HitCountInc;

	public static string []_stringsAppr={ "Excellent","Good","Fantastic","You're Great","Awesome"};

	void OnTriggerEnter (Collider _col)
	{
		// No hits register while the game state is Life.
		if (GameManager.myScript != null && GameManager.myScript.m_GameState != GameManager.e_GameState.Life) {

			AnimatorStateInfo pinfo = FightPlayerController.myScript.MyAnimator.GetCurrentAnimatorStateInfo (0);


			//Chest Hit Detection
			if (_col.transform.tag == "AI_Chest" && pinfo.IsTag ("Player_Attack")) {


				col = _col;
				// Special punch and foot bazo use hurt animation 1, a fixed 101 damage and 28
				// score.
				if (FightPlayerController.myScript.PlayerState == FightPlayerController.PlayerAnimStates.Special_PunchR1 || FightPlayerController.myScript.PlayerState == FightPlayerController.PlayerAnimStates.Special_FootBazo) {
					_ihurtAnimVal = 1;
					_ihealthdecVal = 101;
					mi_ScoreVal = 28;
			
					if (SoundsManager.myScript != null) {
						SoundsManager.myScript.PlaySound (SoundsManager.Sounds.SpecialPunch);
					}

				} else if (FightPlayerController.myScript.PlayerState == FightPlayerController.PlayerAnimStates.Special_AxeKick) {
					_ihurtAnimVal = 7;
					_ihealthdecVal = 101;
					mi_ScoreVal = 28;

					if (SoundsManager.myScript != null) {
						SoundsManager.myScript.PlaySound (SoundsManager.Sounds.Kick2);
					}

				} else {
					_ihurtAnimVal = 2;
					// Damage scales with truncated stamina: PStamina 2.7 gives (int)2.7 = 2, so 10
					// + 20 = 30.
					_ihealthdecVal = 10 + (int)GameManager.myScript.PStamina * 10;
					mi_ScoreVal = 18;

					if (SoundsManager.myScript != null) {
						SoundsManager.myScript.PlaySound (SoundsManager.Sounds.Kick1);
					}

				}

				Check_Hit ();
			} 
			//Head Hit Detection
			else if (_col.transform.tag == "AI_Head" && pinfo.IsTag ("Player_Attack")) {
				col = _col;
				_ihurtAnimVal = 4;
				// Head hits use a base of 15: PStamina 1.5 gives 15 + 10 = 25.
				_ihealthdecVal = 15 + (int)GameManager.myScript.PStamina * 10;
				mi_ScoreVal = 24;
				Check_Hit ();
				if (SoundsManager.myScript != null) {
					SoundsManager.myScript.PlaySound (SoundsManager.Sounds.Punch1);
				}

			}

		}
	}

	/// <summary>
	/// Uses the collider that the last chest or head trigger stored in col.
	/// </summary>
	public void ApplyHit ()
	{
	
		_ihurtAnimVal = 4;
		_ihealthdecVal = 15 + (int)GameManager.myScript.PStamina * 10;
		mi_ScoreVal = 24;
		Check_Hit ();
		if (SoundsManager.myScript != null) {
			SoundsManager.myScript.PlaySound (SoundsManager.Sounds.Punch1);

		}
	}

	void Check_Hit ()
	{

		if (!PlayercanHit) {
			PlayercanHit = true;

			if (FightPlayerController.myScript.PlayerState == FightPlayerController.PlayerAnimStates.Special_PunchR1) {
				// Special_PunchR1 holds the lock for 2 seconds; every other attack holds it for
				// 0.25 seconds.
				Invoke ("AfterHit", 2f);
			} else {
				Invoke ("AfterHit", .25f);
			}


			// Dead enemies get no effect, hurt, combo or counter update, but the lock and the
			// tutorial check still apply.
			if (col.GetComponentInParent<AIChar_Handler> ().m_AIState != AIChar_Handler.e_AIState.AI_Dead) {


				GameObject tempFX = Instantiate (GameManager.myScript.mg_PlayerHitFX, mg_EmissionPos.transform.position, Quaternion.identity);
				Destroy (tempFX, 1f);
			


				// Until the tutorial key is saved, steps 4 and 8 hurt the enemy only for
				// LowKickRound_R1 (100 damage), and other steps hurt with 0 damage. Without a
				// TutorialManager, nothing is hurt.
				if (!PlayerPrefs.HasKey (MyGamePrefs.IsNeedTut)) {
					
					if (TutorialManager.myScript != null) {
						if (TutorialManager.myScript.TutAt == 4 || TutorialManager.myScript.TutAt == 8) {
							if (FightPlayerController.myScript.PlayerState == FightPlayerController.PlayerAnimStates.LowKickRound_R1) {
								col.GetComponentInParent<AIChar_Handler> ().Call_Hurt (_ihurtAnimVal, 100);
							}
						} else {
							col.GetComponentInParent<AIChar_Handler> ().Call_Hurt (_ihurtAnimVal, 0);
						}
					}
				} else { 
					col.GetComponentInParent<AIChar_Handler> ().Call_Hurt (_ihurtAnimVal, _ihealthdecVal);
				}



				// The combo and floating text run only when a Text_Up instance exists.
				if (Text_Up.myScript) {
					_tempcount++;
					// Praise appears only at exactly 5 and 10 hits in a combo.
					if (_tempcount == 5) {
						Show_AppreciationText ();
					}
					if (_tempcount == 10) {
						Show_AppreciationText ();
					}
					// Pending resets on all handlers are cancelled before this one is scheduled,
					// so the combo ends 2 seconds after the most recent hit from any limb.
					CheckHitTrue ();
					Invoke ("CheckHitFalse", 2f);
					// The floating text shows damage, not score, e.g. "+30" and "Hit 3".
					Text_Up.myScript.Instantiate_Text (("+" + _ihealthdecVal), 50f);
					Text_Up.myScript.Instantiate_Text2 (("Hit " + _tempcount), -100f);
				}


				if (FightPlayerController.myScript.PlayerState == FightPlayerController.PlayerAnimStates.Puch_L1 || FightPlayerController.myScript.PlayerState == FightPlayerController.PlayerAnimStates.Puch_R1) {
					// Saved totals count only punches and kicks that land on living enemies.
					PlayerPrefs.SetInt (MyGamePrefs.Count_Punches, PlayerPrefs.GetInt (MyGamePrefs.Count_Punches) + 1);
				}

				if (FightPlayerController.myScript.PlayerState == FightPlayerController.PlayerAnimStates.Kick_BackMidR1 || FightPlayerController.myScript.PlayerState == FightPlayerController.PlayerAnimStates.Kick_HighL1 || FightPlayerController.myScript.PlayerState == FightPlayerController.PlayerAnimStates.Kick_HighR1 || FightPlayerController.myScript.PlayerState == FightPlayerController.PlayerAnimStates.Kick_MidR1 || FightPlayerController.myScript.PlayerState == FightPlayerController.PlayerAnimStates.LowKickRound_R1) {
					
					PlayerPrefs.SetInt (MyGamePrefs.Count_Kicks, PlayerPrefs.GetInt (MyGamePrefs.Count_Kicks) + 1);
				}

			}


			if (!PlayerPrefs.HasKey (MyGamePrefs.IsNeedTut) && TutorialManager.myScript != null) {
				TutorialManager.myScript.Check_Tut ();
			}
		}
	}

	void AfterHit ()
	{
		// Called by Invoke on the instance that took the lock in Check_Hit.
		PlayercanHit = false;
	}

	public void CheckHitFalse ()
	{
		Is_HitCountInc = false;
		_tempcount = 0;
	}

	public void CheckHitTrue ()
	{
		Is_HitCountInc = true;
		// The combo count is shared by every hand and foot, so each one's pending reset is cancelled.
		foreach (Player_CollisionHandler handler in FindObjectsOfType<Player_CollisionHandler> ()) {
			handler.CancelInvoke ("CheckHitFalse");
		}
	}

	public void Show_AppreciationText ()
	{
		// Each praise adds a star until StarCount reaches 3.
		if (GameManager.myScript.StarCount < 3) {
			GameManager.myScript.StarCount++;

			print ("Added Star");
		}
		GameManager.myScript.Text_Appre.GetComponent<UnityEngine.UI.Text> ().text = "" + _stringsAppr [Random.Range (0, _stringsAppr.Length)];
		// The text spins in from 280 degrees and grows to full size over 1 second, then shrinks to
		// zero over 0.5 seconds after a 1.5-second delay.
		iTween.RotateFrom (GameManager.myScript.Text_Appre.gameObject, iTween.Hash ("z", 280, "time", 1.0f, "delay", 0, "easeType", iTween.EaseType.easeOutElastic, "islocal", true));
		iTween.ScaleTo (GameManager.myScript.Text_Appre.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1.0f, "delay", 0, "easeType", iTween.EaseType.easeOutElastic, "islocal", true));
		iTween.ScaleTo (GameManager.myScript.Text_Appre.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.5f, "delay", 1.5f, "easeType", iTween.EaseType.easeOutElastic, "islocal", true));


	}

}
