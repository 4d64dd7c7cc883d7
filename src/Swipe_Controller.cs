/*
 * Turns a single touch, or a mouse press in Swipe_Mouse, into fight moves. The press start and
 * release positions give a movement vector, which is sorted into up, down, left, right, one of
 * four diagonals, or a tap when it is short. Each sort calls a move method, which plays an attack
 * on FightPlayerController.myScript and passes a Y angle to SetCharY: 0 for right-side moves, 180
 * for left-side ones. Some moves also tilt the camera through CameraSlideFollow.myScript. Every
 * move method starts SetSwipe, and Update reads touches only while both Is_Swipe and Is_CanSwipe
 * are true.
 */
using UnityEngine;
using System.Collections;

public class Swipe_Controller : MonoBehaviour {

	/// <summary>
	/// Set in Awake, so if several instances exist, the one that woke last is the one other scripts
	/// reach.
	/// </summary>
	public static Swipe_Controller myScript;

	private Vector2 firstPressPos;
	private Vector2 secondPressPos;
	private Vector2 currentSwipe;
	/// <summary>
	/// Minimum movement length in pixels for a swipe. It is private, not serialized and never
	/// assigned in this class, so it stays 0: any nonzero drag passes the length test, and only a
	/// zero-length mouse drag counts as a tap in Swipe_Mouse.
	/// </summary>
	private float SwipeLength; 
	/// <summary>
	/// These three public fields are set when a gesture is recognized, but every recognition path
	/// then calls DefaultState in the same call, so they read None again once Swipe_Mouse or
	/// Swipe_Touch returns. TouchPad_Left and TouchPad_Right set Touch_Pad without any reset.
	/// </summary>
	public Touchpad Touch_Pad = Touchpad.None;
	public Swipe Swipe_Direction = Swipe.None;
	public Tap Tap_Status = Tap.None;

	//Hmm swipe or touch?
	public bool Is_Swipe;
	public bool Is_CanSwipe;
	/// <summary>
	/// True between a recorded press start and its release. A release with no recorded start is
	/// ignored, which also covers a touch that began while Update was skipping input.
	/// </summary>
	private bool IsSwiped = false;
	/// <summary>
	/// Alternates between 0 and 1 on each punch, so punches switch between the Puch_R1 and Puch_L1
	/// animations whichever screen half was tapped: the first punch plays R1, the second L1, the
	/// third R1.
	/// </summary>
	private int _temppunch = 0;

	//TapDurationTime
	private float start_time;
	private float end_time;
	private float TouchTime;
	private float temptouchtime;

	//Swipe Interval
	public float InputDelay;

	void Awake()
	{
		myScript = this;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// A time scale of zero stops all input handling, so a touch that begins or ends during
		// that time is never seen.
		if (Time.timeScale == 0){
			return;
		}
		
		//If hmm swipe or touch
		if(Is_Swipe == true && Is_CanSwipe == true)
		{
			Swipe_Touch (); //mobile
		}
	}

	public void TouchPad_Left()
	{
		Touch_Pad = Touchpad.Left;
	}
	public void TouchPad_Right()
	{
		Touch_Pad = Touchpad.Right;
	}

	/// <summary>
	/// Puts the three public input fields back to None; it runs after every recognized swipe or
	/// tap.
	/// </summary>
	public void DefaultState()
	{
		Swipe_Direction = Swipe.None;
		Touch_Pad = Touchpad.None;
		Tap_Status = Tap.None;

	}
		

	//Computertesting purpose
	public void Swipe_Mouse()
	{   
		// Press start: clears the previous vector and remembers where the button went down.
		if(Input.GetMouseButtonDown(0))
		{
			currentSwipe = Vector2.zero;
			firstPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			IsSwiped = true;
		}
		
		// A release counts only after a recorded press and while the player is not Dead.
		if(FightPlayerController.myScript.PlayerState != FightPlayerController.PlayerAnimStates.Dead && Input.GetMouseButtonUp(0) && IsSwiped == true)
		{
			secondPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
			
			if (currentSwipe.magnitude > SwipeLength)  //SwipeLength is a magnitude of possible swipes in px
			{
				// Normalizing turns the bounds below into angles rather than distances. An x
				// within ±0.5 lies within 30 degrees of vertical, and a y within ±0.5 lies within
				// 30 degrees of horizontal. For example, a drag of (30, 400) becomes about (0.075,
				// 0.997), which is an up swipe.
				currentSwipe.Normalize();
				
				//Upper Swipe
				if (currentSwipe.y > 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f) 
				{
					// The screen half is taken from the release position, compared with a midpoint
					// computed by integer division. A release exactly on that midpoint matches
					// neither test, so no uppercut plays.
					if (Input.mousePosition.x > Screen.width / 2)
					{
						Swipe_RightUp ();
					}
					if (Input.mousePosition.x < Screen.width / 2)
					{
						Swipe_LeftUp ();
					}
					Swipe_Direction = Swipe.Up;
					DefaultState();
				}
				
				//Down Swipe
				else if (currentSwipe.y < 0 && currentSwipe.x > -0.5 && currentSwipe.x < 0.5f)
				{
					if (Input.mousePosition.x > Screen.width / 2)
					{
						Swipe_RightDown ();
					}
					if (Input.mousePosition.x < Screen.width / 2)
					{
						Swipe_LeftDown ();
					}
					Swipe_Direction = Swipe.Down;
					DefaultState();
				}

				//Upper Swipe
				else if (currentSwipe.y > 0.5f && currentSwipe.x > 0.5f) 
				{
					// A diagonal needs both components beyond 0.5, as in (0.707, 0.707) from a
					// 45-degree drag up and to the right.
					Swipe_Right_UpCorner();
					Swipe_Direction = Swipe.Up;
					DefaultState();
				}
				//Upper Swipe
				else if (currentSwipe.y > 0.5f && currentSwipe.x < -0.5f)
				{
					Swipe_Left_UpCorner();
					Swipe_Direction = Swipe.Up;
					DefaultState();
				}
				
				//Left Swipe
				else if (currentSwipe.x < 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f)
				{
					// With |y| under 0.5, a unit vector has |x| above 0.866. So the x < 0 test
					// here and the x > 0.5 test for the right swipe select mirror-image cones.
					Swipe_Left ();
					Swipe_Direction = Swipe.Left;
					DefaultState();
				}
				//Right Swipe
				else if (currentSwipe.x > 0.5f && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f)
				{
					Swipe_Right (); 
					Swipe_Direction = Swipe.Right;
					DefaultState();
				}

				//Down Swipe
				if (currentSwipe.y < -0.5f && currentSwipe.x > 0.5f) 
				{
					// The two lower diagonals are plain ifs after the chain. Each needs y below
					// -0.5 with |x| above 0.5, which no earlier branch accepts, so at most one
					// move still plays per release.
					Swipe_Right_DownCorner();
					Swipe_Direction = Swipe.Down;
					DefaultState();
				}
				//Down Swipe
				if (currentSwipe.y < -0.5f && currentSwipe.x < -0.5f)
				{
					Swipe_Left_DownCorner();
					Swipe_Direction = Swipe.Down;
					DefaultState();
				}

			}
			else
			{
				// A drag no longer than SwipeLength is a tap, and the screen half of the release
				// picks Punch_R or Punch_L.
				if (Input.mousePosition.x > Screen.width / 2)
				{
					Punch_R ();
				}
				if (Input.mousePosition.x < Screen.width / 2)
				{
					Punch_L ();
				}
				
				//Punch
				Tap_Status = Tap.TapOn;
				Swipe_Direction = Swipe.None;
				DefaultState();

			}

			
			// Cleared so that a further release without a new press does nothing.
			IsSwiped = false;
		}
	}
	
	//Mobile only
	public void Swipe_Touch()
	{
		if (Input.touches.Length > 0)
		{
			// Only the first touch is read; other fingers are ignored.
			Touch TO = Input.GetTouch(0);
			if(TO.phase == TouchPhase.Began)
			{
				currentSwipe = Vector2.zero;
				firstPressPos = new Vector2(TO.position.x, TO.position.y);
				// Start time for the tap-length test below.
				start_time = Time.realtimeSinceStartup;
				IsSwiped = true;
			}
			
			if (TO.phase == TouchPhase.Ended && IsSwiped == true)
			{
				//SwipeTime
				end_time = Time.realtimeSinceStartup;
				TouchTime = start_time - end_time;
				secondPressPos = new Vector2(TO.position.x, TO.position.y);
				// Unlike in Swipe_Mouse, the vector is not normalized, so the bounds below are
				// pixel distances, and a component beyond ±100 px counts as movement on that axis.
				// For example, (40, 220) is up, (-180, 60) is left, and (150, 150) reaches the
				// up-right diagonal at the end of the chain.
				currentSwipe = new Vector3(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
			
				if (currentSwipe.magnitude > SwipeLength)  //SwipeLength is a magnitude of possible swipes in px
				{
					//Upper Swipe
					if (currentSwipe.y > 100f && currentSwipe.x > -100f && currentSwipe.x < 100f) 
					{
						// The screen half here comes from Input.mousePosition, not from
						// TO.position.
						if (Input.mousePosition.x > Screen.width / 2)
						{
							Swipe_RightUp ();
						}
						if (Input.mousePosition.x < Screen.width / 2)
						{
							Swipe_LeftUp ();
						}
						Swipe_Direction = Swipe.Up;
						DefaultState();
					}
					//Down Swipe
					else if (currentSwipe.y < -100f && currentSwipe.x > -100f && currentSwipe.x < 100f)
					{
						if (Input.mousePosition.x > Screen.width / 2)
						{
							Swipe_RightDown ();
						}
						if (Input.mousePosition.x < Screen.width / 2)
						{
							Swipe_LeftDown ();
						}
						Swipe_Direction = Swipe.Down;
						DefaultState();
					}
					//Left Swipe
					else if (currentSwipe.x < -100f && currentSwipe.y > -100f && currentSwipe.y < 100f)
					{
						Swipe_Left ();
						Swipe_Direction = Swipe.Left;
						DefaultState();
					}

					//Upper Swipe
					else if (currentSwipe.y > 100f && currentSwipe.x < -100f)
					{
						Swipe_Left_UpCorner();
						Swipe_Direction = Swipe.Up;
						DefaultState();
					}

					//Down Swipe
					else if (currentSwipe.y < -100f && currentSwipe.x < -100f)
					{
						Swipe_Left_DownCorner();
						Swipe_Direction = Swipe.Down;
						DefaultState();
					}

					//Right Swipe
					else if (currentSwipe.x > 100f && currentSwipe.y > -100f && currentSwipe.y < 100f)
					{
						Swipe_Right (); 
						Swipe_Direction = Swipe.Right;
						DefaultState();
					}
					
					//Upper Swipe
					else if (currentSwipe.y > 100f && currentSwipe.x > 100f) 
					{
						// Diagonals need both components beyond 100 px. Every test is strict, so a
						// drag with a component of exactly ±100 px, such as (100, 250), fits no
						// branch and also fails the tap test below, and nothing plays.
						Swipe_Right_UpCorner();
						Swipe_Direction = Swipe.Up;
						DefaultState();
					}
					//Down Swipe
					else if (currentSwipe.y < -100f && currentSwipe.x > 100f) 
					{
						Swipe_Right_DownCorner();
						Swipe_Direction = Swipe.Down;
						DefaultState();
					}
				}
				
				// A touch that moved under 100 px each way, so no swipe above, punches when it
				// lasts 0.15 s or less. For example, a 0.1 s touch gives -0.1, which is at least
				// -0.15, so it punches.
				if (TouchTime >= -0.15f && Mathf.Abs(currentSwipe.x) <= 100f && Mathf.Abs(currentSwipe.y) <= 100f) 
				{
					// The swipe branches need some component beyond 100 px and this test needs
					// both within 100 px, so a touch never both swipes and punches.
					if (Input.mousePosition.x > Screen.width / 2)
					{
						Punch_R ();
					}
					if (Input.mousePosition.x < Screen.width / 2)
					{
						Punch_L ();
					}
					//Punch
					Tap_Status = Tap.TapOn;
					Swipe_Direction = Swipe.None;
					DefaultState();
				}
				

				
				// Cleared so that an Ended phase seen again without a new Began does nothing. A
				// touch that moved under 100 px but lasted longer than 0.15 s also ends here
				// without any move.
				IsSwiped = false;
			}
		}
		//no touch

	}
	
	/// <summary>
	/// Blocks touch reading for InputDelay seconds after a move: Is_CanSwipe is cleared after a
	/// zero-second wait and set again after the delay. Each move method starts a new run by name,
	/// and overlapping runs each set the flag true when they end, so the earliest-started run
	/// reopens input.
	/// </summary>
	IEnumerator SetSwipe()
	{
		yield return new WaitForSeconds(0.00f);
		Is_CanSwipe = false;
		yield return new WaitForSeconds(InputDelay); //Delay for next input
		Is_CanSwipe = true;
	}



	/*
	 * 
	 *   *********PunchMove*******
	 * 
	 * */
	//******Punch_R
	public void Punch_R()
	{
		// Without the tutorial key in PlayerPrefs, the punch runs only at the Punch_Right tutorial
		// step and is dropped otherwise; with the key it runs every time. Each move method below
		// repeats this gate with its own tutorial step.
		if (PlayerPrefs.HasKey (MyGamePrefs.IsNeedTut) == false)
		{
			if (TutorialManager.myScript.AtTutState == TutorialManager.TutStates.Punch_Right) {
				StartCoroutine ("SetSwipe");
				if (_temppunch == 0) {
					FightPlayerController.myScript.PlayerAttack (FightPlayerController.PlayerAnimStates.Puch_R1);		
					_temppunch = 1;
				} else {
					FightPlayerController.myScript.PlayerAttack (FightPlayerController.PlayerAnimStates.Puch_L1);		
					_temppunch = 0;
				}
				// The angle of 0 here against 180 in Punch_L is the only difference between the
				// two punches' effects; both tilt the camera by (0, -2, 0) with 0.1.
				StartCoroutine (FightPlayerController.myScript.SetCharY (0, 0));
				StartCoroutine (CameraSlideFollow.myScript.Set_CamAng (new Vector3 (0, -2, 0), 0.1f));
			}
		} 
		else 
		{	
			StartCoroutine("SetSwipe");
			if (_temppunch == 0) {
				FightPlayerController.myScript.PlayerAttack (FightPlayerController.PlayerAnimStates.Puch_R1);		
				_temppunch = 1;
			} else {
				FightPlayerController.myScript.PlayerAttack (FightPlayerController.PlayerAnimStates.Puch_L1);		
				_temppunch = 0;
			}
			StartCoroutine (FightPlayerController.myScript.SetCharY (0, 0));
			StartCoroutine (CameraSlideFollow.myScript.Set_CamAng (new Vector3 (0, -2, 0), 0.1f));
		}
		
	}
	//******Punch_L
	public void Punch_L()
	{
		if (PlayerPrefs.HasKey (MyGamePrefs.IsNeedTut) == false) 
		{
			if (TutorialManager.myScript.AtTutState == TutorialManager.TutStates.Punch_Left) 
			{
				StartCoroutine("SetSwipe");
				if (_temppunch == 0) {
					FightPlayerController.myScript.PlayerAttack (FightPlayerController.PlayerAnimStates.Puch_R1);		
					_temppunch = 1;
				} else {
					FightPlayerController.myScript.PlayerAttack (FightPlayerController.PlayerAnimStates.Puch_L1);		
					_temppunch = 0;
				}
				StartCoroutine (FightPlayerController.myScript.SetCharY (180, 0));
				StartCoroutine (CameraSlideFollow.myScript.Set_CamAng (new Vector3 (0, -2, 0), 0.1f));
			}
		} else {
			StartCoroutine("SetSwipe");
			if (_temppunch == 0) {
				FightPlayerController.myScript.PlayerAttack (FightPlayerController.PlayerAnimStates.Puch_R1);		
				_temppunch = 1;
			} else {
				FightPlayerController.myScript.PlayerAttack (FightPlayerController.PlayerAnimStates.Puch_L1);		
				_temppunch = 0;
			}
			StartCoroutine (FightPlayerController.myScript.SetCharY (180, 0));
			StartCoroutine (CameraSlideFollow.myScript.Set_CamAng (new Vector3 (0, -2, 0), 0.1f));
		}
		
	}

	/*
	 * 
	 *   *********Mid Kick Move*******
	 * 
	 * */
	//******Right
	public void Swipe_Right()
	{
		if (PlayerPrefs.HasKey (MyGamePrefs.IsNeedTut) == false)
		{
			if (TutorialManager.myScript.AtTutState == TutorialManager.TutStates.Kick_R_Mid) 
			{
				StartCoroutine("SetSwipe");

				FightPlayerController.myScript.PlayerAttack (FightPlayerController.PlayerAnimStates.Kick_MidR1);		
				StartCoroutine (FightPlayerController.myScript.SetCharY (0, 0));
			}
		} 
		else 
		{
			StartCoroutine("SetSwipe");
			FightPlayerController.myScript.PlayerAttack (FightPlayerController.PlayerAnimStates.Kick_MidR1);		
			StartCoroutine (FightPlayerController.myScript.SetCharY (0, 0));
		}
	}
	//******Left
	public void Swipe_Left()
	{
		if (PlayerPrefs.HasKey (MyGamePrefs.IsNeedTut) == false) 
		{
			if (TutorialManager.myScript.AtTutState == TutorialManager.TutStates.Kick_L_Mid) 
			{
				StartCoroutine("SetSwipe");
				// The left mid kick plays the same Kick_MidR1 attack as Swipe_Right and differs
				// only in passing 180 as the angle.
				FightPlayerController.myScript.PlayerAttack (FightPlayerController.PlayerAnimStates.Kick_MidR1);
				StartCoroutine (FightPlayerController.myScript.SetCharY (180, 0));
			}
		} else {
			StartCoroutine("SetSwipe");
			FightPlayerController.myScript.PlayerAttack (FightPlayerController.PlayerAnimStates.Kick_MidR1);
			StartCoroutine (FightPlayerController.myScript.SetCharY (180, 0));
		}
	}

	/*
	 * 
	 *   *********Down Corner Move*******
	 * 
	 * */


	//Cornerleft
	public void Swipe_Left_DownCorner()
	{
		if (PlayerPrefs.HasKey (MyGamePrefs.IsNeedTut) == false)
		{
			if (TutorialManager.myScript.AtTutState == TutorialManager.TutStates.Kick_L_DC) 
			{
				StartCoroutine("SetSwipe");
				// Both down-corner kicks play LowKickRound_R1 and tilt the camera by (5, 0, 0);
				// only the angle, 180 here and 0 on the right, tells them apart.
				FightPlayerController.myScript.PlayerAttack (FightPlayerController.PlayerAnimStates.LowKickRound_R1);		
				StartCoroutine (FightPlayerController.myScript.SetCharY (180, 0));
				StartCoroutine (CameraSlideFollow.myScript.Set_CamAng (new Vector3 (5, 0, 0), 0.1f));
			}
		} else {
			StartCoroutine("SetSwipe");
			FightPlayerController.myScript.PlayerAttack (FightPlayerController.PlayerAnimStates.LowKickRound_R1);		
			StartCoroutine (FightPlayerController.myScript.SetCharY (180, 0));
			StartCoroutine (CameraSlideFollow.myScript.Set_CamAng (new Vector3 (5, 0, 0), 0.1f));
		}
	}

	/*
	 * 
	 *   *********Up Corner Move*******
	 * 
	 * */
	//Cornerleft
	public void Swipe_Left_UpCorner()
	{
		if (PlayerPrefs.HasKey (MyGamePrefs.IsNeedTut) == false)
		{
			if (TutorialManager.myScript.AtTutState == TutorialManager.TutStates.Kick_L_UC) 
			{
				StartCoroutine("SetSwipe");
				FightPlayerController.myScript.PlayerAttack (FightPlayerController.PlayerAnimStates.Kick_HighL1);		
				StartCoroutine (FightPlayerController.myScript.SetCharY (180, 0));
				// The up-corner kicks tilt the camera on z with opposite signs: +5 here and -5 in
				// Swipe_Right_UpCorner.
				StartCoroutine (CameraSlideFollow.myScript.Set_CamAng (new Vector3 (0, 0, 5), 0.1f));
			}
		} else {
			StartCoroutine("SetSwipe");
			FightPlayerController.myScript.PlayerAttack (FightPlayerController.PlayerAnimStates.Kick_HighL1);		
			StartCoroutine (FightPlayerController.myScript.SetCharY (180, 0));
			StartCoroutine (CameraSlideFollow.myScript.Set_CamAng (new Vector3 (0, 0, 5), 0.1f));
		}
	}


	//Cornerright
	public void Swipe_Right_DownCorner()
	{
		if (PlayerPrefs.HasKey (MyGamePrefs.IsNeedTut) == false) 
		{
			if (TutorialManager.myScript.AtTutState == TutorialManager.TutStates.Kick_R_DC) 
			{
				StartCoroutine("SetSwipe");
				FightPlayerController.myScript.PlayerAttack (FightPlayerController.PlayerAnimStates.LowKickRound_R1);		
				StartCoroutine (FightPlayerController.myScript.SetCharY (0, 0));
				StartCoroutine (CameraSlideFollow.myScript.Set_CamAng (new Vector3 (5, 0, 0), 0.1f));
			}
		} else {
			StartCoroutine("SetSwipe");
			FightPlayerController.myScript.PlayerAttack (FightPlayerController.PlayerAnimStates.LowKickRound_R1);		
			StartCoroutine (FightPlayerController.myScript.SetCharY (0, 0));
			StartCoroutine (CameraSlideFollow.myScript.Set_CamAng (new Vector3 (5, 0, 0), 0.1f));
		}
	}


	//CornerRight
	public void Swipe_Right_UpCorner()
	{
		if (PlayerPrefs.HasKey (MyGamePrefs.IsNeedTut) == false)
		{
			if (TutorialManager.myScript.AtTutState == TutorialManager.TutStates.Kick_R_UC) 
			{
				StartCoroutine("SetSwipe");
				FightPlayerController.myScript.PlayerAttack (FightPlayerController.PlayerAnimStates.Kick_HighR1);		
				StartCoroutine (FightPlayerController.myScript.SetCharY (0, 0));
				StartCoroutine (CameraSlideFollow.myScript.Set_CamAng (new Vector3 (0, 0, -5), 0.1f));
			}
		} else {
			StartCoroutine("SetSwipe");
			FightPlayerController.myScript.PlayerAttack (FightPlayerController.PlayerAnimStates.Kick_HighR1);		
			StartCoroutine (FightPlayerController.myScript.SetCharY (0, 0));
			StartCoroutine (CameraSlideFollow.myScript.Set_CamAng (new Vector3 (0, 0, -5), 0.1f));
		}
	}

	/*
	 * 
	 *   *********UperCut Move*******
	 * 
	 * */
	//******UpRight
	public void Swipe_RightUp()
	{
		if (PlayerPrefs.HasKey (MyGamePrefs.IsNeedTut) == false)
		{
			if (TutorialManager.myScript.AtTutState == TutorialManager.TutStates.UpperCut_R) {
				StartCoroutine("SetSwipe");

				FightPlayerController.myScript.PlayerAttack (FightPlayerController.PlayerAnimStates.UpperCut_R);		
				StartCoroutine (FightPlayerController.myScript.SetCharY (0, 0));
				// The uppercut hit check runs right after the attack call, within the same call.
				FightPlayerController.myScript.Check_UpperCutHitR ();
			}
		} else {
			StartCoroutine("SetSwipe");

			FightPlayerController.myScript.PlayerAttack (FightPlayerController.PlayerAnimStates.UpperCut_R);		
			StartCoroutine (FightPlayerController.myScript.SetCharY (0, 0));
			FightPlayerController.myScript.Check_UpperCutHitR ();
		}
	}
	//******UpLeft
	public void Swipe_LeftUp()
	{
		if (PlayerPrefs.HasKey (MyGamePrefs.IsNeedTut) == false) 
		{
			if (TutorialManager.myScript.AtTutState == TutorialManager.TutStates.UpperCut_L) 
			{
				StartCoroutine("SetSwipe");
				FightPlayerController.myScript.PlayerAttack (FightPlayerController.PlayerAnimStates.UpperCut_L);	
				StartCoroutine (FightPlayerController.myScript.SetCharY (180, 0));
				FightPlayerController.myScript.Check_UpperCutHitL ();
			}
		} else {
			StartCoroutine("SetSwipe");
			FightPlayerController.myScript.PlayerAttack (FightPlayerController.PlayerAnimStates.UpperCut_L);	
			StartCoroutine (FightPlayerController.myScript.SetCharY (180, 0));
			FightPlayerController.myScript.Check_UpperCutHitL ();
		}
	}

	/*
	 * 
	 *   *********Mid UperCut Move*******
	 * 
	 * */
	//******RightDown
	public void Swipe_RightDown()
	{
		if (PlayerPrefs.HasKey (MyGamePrefs.IsNeedTut) == false)
		{
			if (TutorialManager.myScript.AtTutState == TutorialManager.TutStates.MidUpperCut_R) {
				StartCoroutine("SetSwipe");
				FightPlayerController.myScript.PlayerAttack (FightPlayerController.PlayerAnimStates.MidUpperCut_R);		
				StartCoroutine (FightPlayerController.myScript.SetCharY (0, 0));
				FightPlayerController.myScript.Check_MidUpperCutHitR ();
			}
		} else {
			StartCoroutine("SetSwipe");

			FightPlayerController.myScript.PlayerAttack (FightPlayerController.PlayerAnimStates.MidUpperCut_R);		
			StartCoroutine (FightPlayerController.myScript.SetCharY (0, 0));
			FightPlayerController.myScript.Check_MidUpperCutHitR ();
		}
	}
	//******LeftDown
	public void Swipe_LeftDown()
	{
		if (PlayerPrefs.HasKey (MyGamePrefs.IsNeedTut) == false) {
			if (TutorialManager.myScript.AtTutState == TutorialManager.TutStates.MidUpperCut_L) {
				StartCoroutine("SetSwipe");

				FightPlayerController.myScript.PlayerAttack (FightPlayerController.PlayerAnimStates.MidUpperCut_L);		
				StartCoroutine (FightPlayerController.myScript.SetCharY (180, 0));
				FightPlayerController.myScript.Check_MidUpperCutHitL ();
			}
		} else {
			StartCoroutine("SetSwipe");

			FightPlayerController.myScript.PlayerAttack (FightPlayerController.PlayerAnimStates.MidUpperCut_L);		
			StartCoroutine (FightPlayerController.myScript.SetCharY (180, 0));
			FightPlayerController.myScript.Check_MidUpperCutHitL ();
		}
	}

	public void _TutDie()
	{

	}


}
