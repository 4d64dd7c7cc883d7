/*
 * Charges one special power over PowerFillTime seconds, animating the red fill and fading in the
 * icon, then raises the ready flag that matches CurrentPower. RefillPower clears a flag and
 * restarts the charge. Start begins the first charge, and PlayArea_Controller reads one object per
 * special attack.
 */
using UnityEngine;
using UnityEngine.UI;

public class SuperPower : MonoBehaviour
{

	/// <summary>
	/// When several instances exist, this holds whichever woke last.
	/// </summary>
	public static SuperPower myScript;

	public float PowerFillTime;
	public Image FillRed;
	public Image Icon;

	public enum Powers
	{
		None,
		PowerPunch,
		AxeKick,
		FootBazo
	}

	public Powers CurrentPower;

	public bool Is_PowerPuch;
	public bool Is_AxeKick;
	public bool Is_FootBazo;

	void Awake ()
	{
		myScript = this;
	}

	// Use this for initialization
	void Start ()
	{
		FillPower ();
	}

	public void FillPower ()
	{

		ValueTo.SetValueTo (FillRed.gameObject, 0.0f, 1.0f, PowerFillTime, 0.0f, iTween.EaseType.linear);
		AlphaScript.AlphFade (Icon.gameObject, 1.0f, PowerFillTime, 0.0f, iTween.EaseType.linear, true);

		// The ready flag is raised only after the full fill time.
		Invoke ("PowerFilled", PowerFillTime);


	}

	public void PowerFilled ()
	{

		// Only CurrentPower's flag is set, so with CurrentPower None no power ever becomes ready.
		if (CurrentPower == Powers.PowerPunch) {
			Is_PowerPuch = true;
		}
		if (CurrentPower == Powers.AxeKick) {
			Is_AxeKick = true;
		}
		if (CurrentPower == Powers.FootBazo) {
			Is_FootBazo = true;
		}

	}

	public void RefillPower (Powers _powers)
	{
		// The flag for the spent power is cleared, but the restarted fill raises only
		// CurrentPower's flag.
		if (_powers == Powers.PowerPunch) {
			Is_PowerPuch = false;
			FillPower ();
		}
		if (_powers == Powers.AxeKick) {
			Is_AxeKick = false;
			FillPower ();
		}
		if (_powers == Powers.FootBazo) {
			Is_FootBazo = false;
			FillPower ();
		}
	}

}
