using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The fight's clock: counts TimeInSec down while TimerCanRun, and at 0 ends the round as a
/// player's death does, so a continue can add time.
/// </summary>
public class TimerScript : MonoBehaviour
{
    public static TimerScript myScript;
    public float TimeInSec = 90;
    public bool TimerCanRun;
    public Text Text_Timer;

    void Awake()
    {
        myScript = this;
    }

    void Update()
    {
        if (!TimerCanRun || GameManager.myScript.m_GameState != GameManager.e_GameState.GamePlay)
        {
            return;
        }
        TimeInSec -= Time.deltaTime;
        if (TimeInSec <= 0)
        {
            TimeInSec = 0;
            GameManager.myScript.m_GameState = GameManager.e_GameState.Life;
            GameManager.myScript.Call_LF(0);
        }
        Text_Timer.text = Mathf.Floor(TimeInSec / 60).ToString("00") + ":" + Mathf.Floor(TimeInSec % 60).ToString("00");
    }
}
