/*
 * Runs a one-time move tutorial. It shows a tap or swipe prompt, waits until the player performs
 * the matching attack, then hides that prompt and shows the next one half a second later. The
 * tutorial starts four seconds after Start, and only when the IsNeedTut preference key is absent.
 * TutAt holds the current step number and AtTutState its enum label. Each At_ method sets both,
 * while Check_Tut reads FightPlayerController's PlayerState to decide whether the current step is
 * done.
 */
using UnityEngine;

public class TutorialManager : MonoBehaviour
{
	
	/// <summary>
	/// Set in Awake to the most recently awoken instance, so other scripts reach the tutorial
	/// through this static field.
	/// </summary>
	public static TutorialManager myScript;
	
	public GameObject Tap_Right;
	public GameObject Tap_Left;
	public GameObject Swipe_Right;
	public GameObject Swipe_Left;
	
	public GameObject Swipe_Right_UC;
	public GameObject Swipe_Left_UC;
	
	public GameObject Swipe_Right_DC;
	public GameObject Swipe_Left_DC;

	public GameObject Swipe_UP_R;
    public GameObject Swipe_UP_L;

    public GameObject Swipe_Down_R;
    public GameObject Swipe_Down_L;
	public enum TutStates
	{
		Punch_Right,
		Punch_Left,
		Kick_R_Mid,
		Kick_R_UC,
		Kick_R_DC,
		Kick_L_Mid,
		Kick_L_UC,
		Kick_L_DC,



        UpperCut_R,
        UpperCut_L,

        MidUpperCut_R,
        MidUpperCut_L
	};
	
	/// <summary>
	/// Step numbers are not in play order: the chain runs 1, 2, 3, 9, 10, 4, 5, 6, 7, 11, 12, 8. A
	/// value of 0 matches no block in Check_Tut, so nothing reacts before At_Right_Punch runs.
	/// </summary>
	public int TutAt;
	public TutStates AtTutState;
	
	void Awake()
	{
		myScript = this;
	}
	
	void Start ()
	{
		if(!PlayerPrefs.HasKey(MyGamePrefs.IsNeedTut))
		{
			// Invoke finds the method by its name string, so renaming At_Right_Punch without
			// updating this string stops the tutorial from starting.
			Invoke("At_Right_Punch",4f);
		}
	}
	
	public void Show_Tut()
	{
		
	}
	
	/// <summary>
	/// Each At_ method only turns its prompt on; the prompt is hidden in Check_Tut once the
	/// matching move is seen.
	/// </summary>
	public void At_Right_Punch()
	{
		TutAt = 1;
		AtTutState = TutStates.Punch_Right;
		Tap_Right.gameObject.SetActive(true);
	}
	
	public void At_Right_KiIckMid()
	{
		TutAt = 2;
		AtTutState = TutStates.Kick_R_Mid;
		Swipe_Right.gameObject.SetActive(true);
	}
	
	public void At_Right_KiIck_UC()
	{
		TutAt = 3;
		AtTutState = TutStates.Kick_R_UC;
		Swipe_Right_UC.gameObject.SetActive(true);
	}
	
	
	public void At_UpperCut_R()
    {
        TutAt = 9;
		AtTutState = TutStates.UpperCut_R;
		Swipe_UP_R.gameObject.SetActive(true);
    }
	
	public void At_MidUpperCut_R()
    {
        TutAt = 10;
		AtTutState = TutStates.MidUpperCut_R;
		Swipe_Down_R.gameObject.SetActive(true);
    }
	
	
	public void At_Right_KiIck_DC()
	{
		TutAt = 4;
		AtTutState = TutStates.Kick_R_DC;
		Swipe_Right_DC.gameObject.SetActive(true);
	}

	public void At_Left_Punch()
	{
		TutAt = 5;
		AtTutState = TutStates.Punch_Left;
		Tap_Left.gameObject.SetActive(true);
	}
	
	public void At_Left_KiIckMid()
	{
		TutAt = 6;
		AtTutState = TutStates.Kick_L_Mid;
		Swipe_Left.gameObject.SetActive(true);
	}
	
	public void At_Left_KiIck_UC()
	{
		TutAt = 7;
		AtTutState = TutStates.Kick_L_UC;
		Swipe_Left_UC.gameObject.SetActive(true);
	}
	
	
	public void At_UpperCut_L()
    {
        TutAt = 11;
		AtTutState = TutStates.UpperCut_L;
		Swipe_UP_L.gameObject.SetActive(true);
    }
	
	public void At_MidUpperCut_L()
    {
        TutAt = 12;
		AtTutState = TutStates.MidUpperCut_L;
		Swipe_Down_L.gameObject.SetActive(true);
    }
	
	public void At_Left_KiIck_DC()
	{
		TutAt = 8;
		AtTutState = TutStates.Kick_L_DC;
		Swipe_Left_DC.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Each call tests the step blocks in sequence. The next step is scheduled with a 0.5 second
	/// Invoke instead of being set here, so TutAt does not change during the call and at most one
	/// block acts. For example, at step 3 a Kick_HighR1 state hides Swipe_Right_UC, and 0.5 s later
	/// At_UpperCut_R sets TutAt to 9.
	/// </summary>
	public void Check_Tut()
	{
		if(TutAt == 1)
		{
			// Either punch animation state completes this step.
			if(FightPlayerController.myScript.PlayerState == FightPlayerController.PlayerAnimStates.Puch_R1 || FightPlayerController.myScript.PlayerState == FightPlayerController.PlayerAnimStates.Puch_L1)
			{
				Tap_Right.gameObject.SetActive(false);
				Invoke("At_Right_KiIckMid",0.5f);
			}
		}
		
		if(TutAt == 2)
		{
			if(FightPlayerController.myScript.PlayerState == FightPlayerController.PlayerAnimStates.Kick_MidR1)
			{
				Swipe_Right.gameObject.SetActive(false);
				Invoke("At_Right_KiIck_UC",0.5f);
			}
		}
		
		if(TutAt == 3)
		{
			if(FightPlayerController.myScript.PlayerState == FightPlayerController.PlayerAnimStates.Kick_HighR1)
			{
				Swipe_Right_UC.gameObject.SetActive(false);
				Invoke("At_UpperCut_R",0.5f);
			}
		}
		
		if(TutAt == 9)
		{
			if(FightPlayerController.myScript.PlayerState == FightPlayerController.PlayerAnimStates.UpperCut_R)
			{
				Swipe_UP_R.gameObject.SetActive(false);
				Invoke("At_MidUpperCut_R",0.5f);
			}
		}
		
		if(TutAt == 10)
		{
			if(FightPlayerController.myScript.PlayerState == FightPlayerController.PlayerAnimStates.MidUpperCut_R)
			{
				Swipe_Down_R.gameObject.SetActive(false);
				Invoke("At_Right_KiIck_DC",0.5f);
			}
		}
		
		if(TutAt == 4)
		{
			if(FightPlayerController.myScript.PlayerState == FightPlayerController.PlayerAnimStates.LowKickRound_R1)
			{
				Swipe_Right_DC.gameObject.SetActive(false);
				Invoke("At_Left_Punch",0.5f);
			}
		}
		
		if(TutAt == 5)
		{
			if(FightPlayerController.myScript.PlayerState == FightPlayerController.PlayerAnimStates.Puch_R1 || FightPlayerController.myScript.PlayerState == FightPlayerController.PlayerAnimStates.Puch_L1)
			{
				Tap_Left.gameObject.SetActive(false);
				Invoke("At_Left_KiIckMid",0.5f);
			}
		}
		
		if(TutAt == 6)
		{
			if(FightPlayerController.myScript.PlayerState == FightPlayerController.PlayerAnimStates.Kick_MidR1)
			{
				Swipe_Left.gameObject.SetActive(false);
				Invoke("At_Left_KiIck_UC",0.5f);
			}
		}
		
		if(TutAt == 7)
		{
			if(FightPlayerController.myScript.PlayerState == FightPlayerController.PlayerAnimStates.Kick_HighL1)
			{
				Swipe_Left_UC.gameObject.SetActive(false);
				Invoke("At_UpperCut_L",0.5f);
			}
		}
		
		
		if(TutAt == 11)
		{
			if(FightPlayerController.myScript.PlayerState == FightPlayerController.PlayerAnimStates.UpperCut_L)
			{
				Swipe_UP_L.gameObject.SetActive(false);
				Invoke("At_MidUpperCut_L",0.5f);
			}
		}
		
		if(TutAt == 12)
		{
			if(FightPlayerController.myScript.PlayerState == FightPlayerController.PlayerAnimStates.MidUpperCut_L)
			{
				Swipe_Down_L.gameObject.SetActive(false);
				Invoke("At_Left_KiIck_DC",0.5f);
			}
		}
		
		// This last step only hides its prompt and schedules nothing, so TutAt stays 8 and the
		// chain ends here.
		if(TutAt == 8)
		{
			if(FightPlayerController.myScript.PlayerState == FightPlayerController.PlayerAnimStates.LowKickRound_R1)
			{
				Swipe_Left_DC.gameObject.SetActive(false);
			}
		}
	}
}
