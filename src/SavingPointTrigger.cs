/*
 * Saves progress when the player stands inside this trigger for two seconds. Entering shows the
 * saving panel and starts a timed coroutine. Leaving hides the panel and stops that coroutine, so
 * a shorter stay saves nothing. After the wait, the panel switches from the saving text to the
 * saved text and a sound plays. If the help flag is set, progress fields are also updated and
 * written out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SavingPointTrigger : MonoBehaviour
{
    public GameObject SavingDetailsUI;
    public GameObject LoadingImg;
    public GameObject SavingText;
    public GameObject SavedText;
    public GameObject C7DummyCar;
    /// <summary>
    /// Set in Start, so it is available only after Start has run. A later instance's Start
    /// overwrites it.
    /// </summary>
    public static SavingPointTrigger instance;
    private Coroutine standRoutine;
    void OnEnable()
    {
        // Reset each time the object is enabled, so the panel starts with the saving text rather
        // than the saved text left from the last save.
        SavingText.SetActive(true);
        SavedText.SetActive(false);
    }
    void Start()
    {
        instance = this;
        // If task index 1 is complete, the dummy car is hidden once at startup.
        if (AdsManager._PlayerprogressRef.Tasks[1] == 1)
        {
            C7DummyCar.SetActive(false);
        }
    }
    void OnTriggerEnter(Collider col)
    {
        // A collider tagged Tps, or any collider whose root is tagged Player, counts as the
        // player.
        if (col.gameObject.tag == "Tps" || col.gameObject.transform.root.tag == "Player")
        {
            SavingDetailsUI.SetActive(true);
            // The handle is kept so that leaving the trigger stops this exact coroutine; a second
            // collider of the player entering restarts the wait.
            if (standRoutine != null)
            {
                StopCoroutine(standRoutine);
            }
            standRoutine = StartCoroutine(StandTime());
        }
    }
    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Tps" || col.gameObject.transform.root.tag == "Player")
        {
            SavingDetailsUI.SetActive(false);
            if (standRoutine != null)
            {
                StopCoroutine(standRoutine);
                standRoutine = null;
            }
        }
    }
    public IEnumerator StandTime()
    {
        yield return new WaitForSeconds(2f);
        Debug.LogError("Saved");

        CrashlyticsHandler.TrackCustomEvent("PlayerSavedGame", null);

        SavingText.SetActive(false);
        SavedText.SetActive(true);
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.SavePointClip);
        }
        // A Help value of 0, which is also the default, means no progress is written.
        if (PlayerPrefs.GetInt("Help") != 0)
        {//if help completed
            AdsManager._PlayerprogressRef.PlayerSaving = 1;
            AdsManager.SaveData();
            // This check runs before the flag is set, so the task-complete popup fires only on the
            // first save. MissionsCount advances only when it is exactly 11, and HelpCount rises
            // on every save.
            if (AdsManager._PlayerprogressRef.Tasks[0] == 0)
            {
                UIHandler.instance.CallTaskComplete();
            }
            AdsManager._PlayerprogressRef.Tasks[0] = 1;
            AdsManager.SaveData();
            if (AdsManager._PlayerprogressRef.MissionsCount == 11)
            {
                AdsManager._PlayerprogressRef.MissionsCount++;
                AdsManager.SaveData();
                UIHandler.instance.CallTaskComplete();
            }
            AdsManager._PlayerprogressRef.HelpCount++;
            AdsManager.SaveData();

        }
    }

}
