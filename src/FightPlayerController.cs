/*
 * Drives the player fighter by setting Animator triggers and the AnimCount integer. It subtracts
 * damage from PlayerHealth and hands death over to GameManager. When an attack comes with an
 * angle, it turns the fighter and shifts the camera rig. PlayerState is the shared state: attacks
 * and hits set it, the trigger fired is its name, an animation event returns it to Idle, and the
 * delayed uppercut hits read it again before dealing damage.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FightPlayerController : MonoBehaviour {

	public static FightPlayerController myScript;
	// Fighter attributes.
	public GameObject MyPlayerObj;
	public Animator MyAnimator;
	public Transform AI_FightPosR;
	public Transform AI_FightPosL;
	/// <summary>
	/// SetTrigger_PlayerAnim uses these names as Animator trigger names through
	/// PlayerState.ToString(). NONE has the same value 0 as Idle, so the two compare equal.
	/// </summary>
	public enum PlayerAnimStates
	{
		Idle = 0,
		Puch_R1,
		Puch_L1,
		Punch_BackSwing_R,
		Punch_BackSwing_L,
		Kick_HighR1,
		Kick_HighL1,
		Kick_MidR1,
		Kick_BackMidR1,
		LowKickRound_R1,
		Special_PunchR1,
		Special_AxeKick,
		Special_FootBazo,
		UpperCut_L,
		UpperCut_R,
		MidUpperCut_L,
		MidUpperCut_R,
		Hit_HighLeft_Med,
		Hit_HighRight_Med,
		Hit_HighLeft_Weak,
		Hit_HighRight_Weak,
		Dead,
		Crouch_L1,
		// AnimCount 0 returns the animator to idle, as ResumeGame_Life does.
		NONE = 0
	};
	public PlayerAnimStates PlayerState;

	public float PlayerHealth;
	float _dist;

	public GameObject PlayerHitObj_HandR;
	public GameObject PlayerHitObj_HandL;
	public GameObject PlayerHitObj_Leg1L;
	public GameObject PlayerHitObj_Leg2L;
	public GameObject PlayerHitObj_Leg1R;
	public GameObject PlayerHitObj_Leg2R;

	void Awake()
	{
		myScript = this;
	}

	void Start () 
	{
		Audio.instance.PhoneRingAS.clip = null;
		Audio.instance.CarSoundClipsAS.clip = null;
		// Stores the current time plus 30 minutes, as a string, in the first expiry entry and
		// saves it.
		AdsManager._PlayerprogressRef.zoneExpiryTimes[0] = AdsManager.Instance.CurrentDateTime.Add(new System.TimeSpan(0, 30, 0)).ToString();
		AdsManager.SaveData ();
		// Sends a value that moves from 0 to 1 over 20 seconds and back again to UpdateValue on
		// every update, so the idle pose blends slowly back and forth.
		iTween.ValueTo (this.gameObject,iTween.Hash ("from", 0, "to", 1,
			"time", 20.0f,
			"islocal", true, "looptype", iTween.LoopType.pingPong, "delay", 0,"onupdate",
			"UpdateValue", "easetype", iTween.EaseType.linear));
	}

	public void UpdateValue(float _value)
	{
		MyAnimator.SetFloat ("IdleBlend", _value); 
	}

	/// <summary>
	/// Runs every frame, so any change to local x is undone each frame while y and z are kept.
	/// </summary>
	void Update () 
	{
		// set middle pos for player
		MyPlayerObj.transform.localPosition = new Vector3 (70.60f, MyPlayerObj.transform.localPosition.y, MyPlayerObj.transform.localPosition.z);
	}

	/// <summary>
	/// The camera's parent slides to local z -0.5 when _value is exactly 180 and to +0.5 for any
	/// other value. The fighter's yaw is set only after _delay, so even with a delay of 0 it is
	/// applied on a later frame.
	/// </summary>
	public IEnumerator SetCharY(float _value, float _delay)
	{
		yield return new WaitForSeconds (0.0f);
		if (_value == 180) {
			iTween.MoveTo (CameraSlideFollow.myScript.MyCamera.transform.parent.gameObject
				, iTween.Hash ( "z", -0.50f, "time", 0.5,
					"delay", 0.0f,
					"easeType", iTween.EaseType.easeOutBack
					,"islocal",true));
		} else
		{
			iTween.MoveTo (CameraSlideFollow.myScript.MyCamera.transform.parent.gameObject
				, iTween.Hash ( "z", 0.50f, "time", 0.5,
					"delay", 0.0f,
					"easeType", iTween.EaseType.easeOutBack
					,"islocal",true));
		}
		yield return new WaitForSeconds (_delay);
		MyPlayerObj.gameObject.transform.localEulerAngles = new Vector3 (MyPlayerObj.gameObject.transform.localEulerAngles.x,
			_value, MyPlayerObj.gameObject.transform.localEulerAngles.z);		
	}

	public float GetCharY()
	{
		return MyPlayerObj.gameObject.transform.localEulerAngles.y;
	}

	/// <summary>
	/// Treats the fighter's world position as a direction, converts it into the fighter's local
	/// axes and returns the x part. The sign therefore depends on both where the fighter stands and
	/// which way it faces.
	/// </summary>
	public float GetCharDir(){

		return MyPlayerObj.transform.InverseTransformDirection(MyPlayerObj.transform.position).x;

	}


	// Setting Animations
	public void SetTrigger_PlayerAnim()
	{
		MyAnimator.SetTrigger (PlayerState.ToString ());
	}
	/// <summary>
	/// Player_DeadAnim writes 100 to 105 through this method to choose a death animation.
	/// </summary>
	public void SetInt_PlayerAnim(int _animCount)
	{
		
		MonoBehaviour.print ("AnimCount : " + _animCount);
		MyAnimator.SetInteger ("AnimCount", _animCount);

	}

	/// <summary>
	/// With an angle, the fighter is turned through SetCharY with zero delay before the trigger
	/// fires. The overload below keeps the current facing.
	/// </summary>
	public void PlayerAttack(PlayerAnimStates _state, float _angle)
	{
		StartCoroutine (SetCharY (_angle, 0));
		PlayerState = _state;
		SetTrigger_PlayerAnim();
	}

	public void PlayerAttack(PlayerAnimStates _state)
	{
		PlayerState = _state;
		SetTrigger_PlayerAnim();
	}

	// When Player get hit.
	public void Call_PlayerHurt(int _animval, int _hurtVal)
	{
		// Each of the four hit codes sets a hit state before damage is applied, so
		// Check_Player_Health fires that hit trigger. The death variant passed on is 0, 5, 4 or 3.
		// Any other code does nothing.
		switch (_animval) 
		{
		case 0:
			PlayerState = PlayerAnimStates.Hit_HighLeft_Med;
			Check_Player_Health (_hurtVal);
			Player_DeadAnim (0);
			break;
		case 1:
			PlayerState = PlayerAnimStates.Hit_HighRight_Med;
			Check_Player_Health (_hurtVal);
			Player_DeadAnim (5);
			break;
		case 2:
			PlayerState = PlayerAnimStates.Hit_HighLeft_Weak;
			Check_Player_Health (_hurtVal);
			Player_DeadAnim (4);
			break;
		case 3:
			PlayerState = PlayerAnimStates.Hit_HighRight_Weak;
			Check_Player_Health (_hurtVal);
			Player_DeadAnim (3);
			break;
			
		}

	}

	public void Check_Player_Health(float _val)
	{
		PlayerHealth -= _val;
		GameManager.myScript.CheckPlayerLifeBar ();	// Call CheckPlayerLifeBar fro Updating lifebar of player.
		// Example: health 25 and a hit of 20 leave 5, which is at or below 10. Health becomes 0
		// and no hit trigger is fired.
		if (PlayerHealth <= 10.0f)
		{
			PlayerHealth = 0.0f;
			if (PlayerState != PlayerAnimStates.Dead)
			{
				PlayerState = PlayerAnimStates.Dead;
				// The game moves to the Life state and Call_LF is called only if the level has not
				// already ended as complete or failed.
				if (GameManager.myScript.m_GameState != GameManager.e_GameState.LevelComplete
					&& GameManager.myScript.m_GameState != GameManager.e_GameState.LevelFail)
				{
					GameManager.myScript.m_GameState = GameManager.e_GameState.Life;
					Debug.Log ("---- Player Dead :::: Show Watch Video Popup");
					if (SoundsManager.myScript != null) 
					{
						SoundsManager.myScript.PlaySound (SoundsManager.Sounds.PlayerDie, false);
					}
					GameManager.myScript.Call_LF (0);		// call LF = LevelFailed Method with 0 for dead.
				}
			}

		} else
		{
			SetTrigger_PlayerAnim (); // Call Hit animation any time before dead.
		}
	}

	void Player_DeadAnim(int _deadval)
	{
		// Check AI_Dead status and player health then set dead animation
		if (AIChar_Generator.myScript.mg_CurrentAIChar.GetComponent<AIChar_Handler> ().m_AIState !=
			AIChar_Handler.e_AIState.AI_Dead && PlayerHealth <= 0.0f) 
		{
			// AnimCount becomes 100 plus _deadval, for 0 to 5. This happens only once health has
			// been zeroed and while the AI fighter is not dead.
			switch (_deadval) 
			{
			case 0:
				// Call SetInt_PlayerAnim method for setting animinteger value for view dead animation.
				SetInt_PlayerAnim(100);
				break;
			case 1:
				SetInt_PlayerAnim(101);
				break;
			case 2:
				SetInt_PlayerAnim(102);
				break;
			case 3:
				SetInt_PlayerAnim(103);
				break;
			case 4:
				SetInt_PlayerAnim(104);
				break;
			case 5:
				SetInt_PlayerAnim(105);
				break;
			}
		}
	}


	// Reset PlayerState to 0 when the Attack animation has been complete called from Animation itself
	public void PlayerSet_Idle()
	{
		PlayerState = PlayerAnimStates.Idle;
	}

	/*
	// Foe UpperCut Just100% right ang left ray particle hit.
	*/
	public void Check_UpperCutHitR()
	{
		// The right uppercut counts only when the current AI fighter is within 1.25 units of this
		// object, and the hit waits 0.2 s.
		if (AIChar_Generator.myScript != null) 
		{
			_dist = Vector3.Distance(gameObject.transform.position,
				AIChar_Generator.myScript.mg_CurrentAIChar.transform.position);
			if (_dist < 1.25f) 
			{
				Invoke ("ShowParticleR", 0.2f);
			}
		}
	}

	void ShowParticleR()
	{
		// PlayerState is checked again after the delay because it may have changed in the
		// meantime. If it still matches, the handler is aimed at the AI's first child collider,
		// the hit is applied, and the effect is removed after 1 s.
		if (PlayerState == PlayerAnimStates.UpperCut_R) 
		{
			GameObject _HitParticle = Instantiate (
				GameManager.myScript.mg_PlayerHitFX, PlayerHitObj_HandR.GetComponent<Player_CollisionHandler>().mg_EmissionPos.transform.position, Quaternion.identity); 
			PlayerHitObj_HandR.GetComponent<Player_CollisionHandler>().col =
				AIChar_Generator.myScript.mg_CurrentAIChar.transform.GetComponentInChildren<Collider>();
			PlayerHitObj_HandR.GetComponent<Player_CollisionHandler>().ApplyHit();
			Destroy(_HitParticle, 1.0f);
		}
	}

	public void Check_UpperCutHitL()
	{
		if (AIChar_Generator.myScript != null) 
		{
			_dist = Vector3.Distance(gameObject.transform.position,
				AIChar_Generator.myScript.mg_CurrentAIChar.transform.position);
			if (_dist < 1.25f) 
			{
				Invoke ("ShowParticleL", 0.2f);
			}
		}
	}

	void ShowParticleL()
	{
		if (PlayerState == PlayerAnimStates.UpperCut_L) 
		{
			GameObject _HitParticle = Instantiate (
				GameManager.myScript.mg_PlayerHitFX, PlayerHitObj_HandL.GetComponent<Player_CollisionHandler>().mg_EmissionPos.transform.position, Quaternion.identity); 
			PlayerHitObj_HandL.GetComponent<Player_CollisionHandler>().col =
				AIChar_Generator.myScript.mg_CurrentAIChar.transform.GetComponentInChildren<Collider>();
			PlayerHitObj_HandL.GetComponent<Player_CollisionHandler>().ApplyHit();
			Destroy(_HitParticle, 1.0f);
		}
	}

	/*
	// Foe MidUpperCut Just100% right ang left ray particle hit.
	*/
	public void Check_MidUpperCutHitR()
	{
		// The mid uppercut checks use the same 1.25 unit range but wait 0.3 s before the hit.
		if (AIChar_Generator.myScript != null) 
		{
			_dist = Vector3.Distance(gameObject.transform.position,
				AIChar_Generator.myScript.mg_CurrentAIChar.transform.position);
			if (_dist < 1.25f) 
			{
				Invoke ("ShowParticleMR", 0.3f);
			}
		}
	}

	void ShowParticleMR()
	{
		if (PlayerState == PlayerAnimStates.MidUpperCut_R) 
		{
			GameObject _HitParticle = Instantiate (
				GameManager.myScript.mg_PlayerHitFX, PlayerHitObj_HandR.GetComponent<Player_CollisionHandler>().mg_EmissionPos.transform.position, Quaternion.identity); 
			PlayerHitObj_HandR.GetComponent<Player_CollisionHandler>().col =
				AIChar_Generator.myScript.mg_CurrentAIChar.transform.GetComponentInChildren<Collider>();
			PlayerHitObj_HandR.GetComponent<Player_CollisionHandler>().ApplyHit();
			Destroy(_HitParticle, 1.0f);
		}
	}

	public void Check_MidUpperCutHitL()
	{
		if (AIChar_Generator.myScript != null) 
		{
			_dist = Vector3.Distance(gameObject.transform.position,
				AIChar_Generator.myScript.mg_CurrentAIChar.transform.position);
			if (_dist < 1.25f) 
			{
				Invoke ("ShowParticleML", 0.3f);
			}
		}
	}

	void ShowParticleML()
	{
		if (PlayerState == PlayerAnimStates.MidUpperCut_L) 
		{
			GameObject _HitParticle = Instantiate (
				GameManager.myScript.mg_PlayerHitFX, PlayerHitObj_HandL.GetComponent<Player_CollisionHandler>().mg_EmissionPos.transform.position, Quaternion.identity); 
			PlayerHitObj_HandL.GetComponent<Player_CollisionHandler>().col =
				AIChar_Generator.myScript.mg_CurrentAIChar.transform.GetComponentInChildren<Collider>();
			PlayerHitObj_HandL.GetComponent<Player_CollisionHandler>().ApplyHit();
			Destroy(_HitParticle, 1.0f);
		}
	}

}
