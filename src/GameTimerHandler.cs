/*
 * Runs a level countdown, shown as whole seconds in a Text and, when one is assigned, as a fill
 * bar. UpdateTime sets the full and remaining time, SetTimerUpdateValues starts or pauses the
 * countdown, and Update ticks it only during eGameState.GamePlay. When time runs out, it asks
 * ArcheryUIHandler for the resume pop-up once. In the final five seconds, the text blinks between
 * two colors.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameTimerHandler : MonoBehaviour {
		private static GameTimerHandler _instance = null;
				[SerializeField]
				public Text txt_TimerText;
				private float mf_LevelCompleteTimer;
				private bool isTimerUpdate;
				private bool isColorChange;
				private int colorVal;
			public Image img_TimerProgressbar;
		[HideInInspector]
		public float iLevelTime;
		int min ;
		int sec;
		float _fulltime;
		float _fColorChangeTime = 1;
		float _fColorChangeTimeCu = 1;
		[SerializeField] private Color BaseColor = Color.white;
		[SerializeField] private Color AlertColor = Color.red;
		/// <summary>
		/// Falls back to searching the scene on first use when nothing has assigned the instance.
		/// </summary>
		public static GameTimerHandler Instance {
				get {
						if (_instance == null) {
								_instance = GameObject.FindObjectOfType (typeof(GameTimerHandler)) as GameTimerHandler;
						}
						return _instance;
				}
				set {
						_instance = value;
				}
		}
		//Use this for initialization
		void Start ()
		{
				if (mf_LevelCompleteTimer == 0) {
						mf_LevelCompleteTimer = 0;
				}
				txt_TimerText.text = Mathf.CeilToInt (mf_LevelCompleteTimer).ToString ();
				txt_TimerText.color = BaseColor;
		}

		void CallLevelFailed ()
		{
			ArcheryUIHandler.Instance.CheckForResumePopUp ();
		}

		public void SetTimerUpdateValues (bool timerState)
		{
				isTimerUpdate = timerState;
		}

		public void UpdateTime (int timeToChange)
		{
				_fulltime = timeToChange;
				Debug.Log ("TIME ::" +_fulltime);
				mf_LevelCompleteTimer = timeToChange;
				// E.g. 125 seconds gives min 2 and sec 5.
				min = Mathf.CeilToInt (mf_LevelCompleteTimer) / 60;
				sec = Mathf.CeilToInt (mf_LevelCompleteTimer) % 60;
				txt_TimerText.text = Mathf.CeilToInt (mf_LevelCompleteTimer).ToString ();
				txt_TimerText.color = BaseColor;
		}

		// Update is called once per frame
		void Update ()
		{
				if (isTimerUpdate && StaticVariables.mGameState == eGameState.GamePlay) {
						iLevelTime += Time.deltaTime;
						mf_LevelCompleteTimer -= Time.deltaTime;
						// Stopping the update right after this keeps the pop-up request from
						// repeating on later frames.
						if (mf_LevelCompleteTimer < 0) {

								CallLevelFailed ();
								isTimerUpdate = false;
						}
						if (mf_LevelCompleteTimer <= 5 && !isColorChange) {
								isColorChange = true;
						} else if (isColorChange && mf_LevelCompleteTimer > 5) {
								isColorChange = false;
								txt_TimerText.color = BaseColor;
						}

						if (isColorChange) {
								_fColorChangeTimeCu += Time.deltaTime;
								// Since _fColorChangeTimeCu starts at 1, the first alert frame
								// toggles at once; after that the color toggles every second.
								if (_fColorChangeTimeCu >= _fColorChangeTime) {
										if (colorVal == 0) {
												txt_TimerText.color = AlertColor;
										} else {
												txt_TimerText.color = BaseColor;
										}
										colorVal++;
										if (colorVal > 1) {
												colorVal = 0;
										}
										_fColorChangeTimeCu = 0;
								}
						}
						// Shows the ceiling, so 4.2 seconds left reads 5.
						txt_TimerText.text = Mathf.CeilToInt (mf_LevelCompleteTimer).ToString ();
						if (img_TimerProgressbar) {
								// E.g. 15 of 30 seconds left fills half the bar.
								img_TimerProgressbar.fillAmount = mf_LevelCompleteTimer / _fulltime;
						}
				}
		}
}
