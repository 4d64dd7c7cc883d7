/*
 * Shows the archery level list. On enable it reveals one strip for each unlocked level, counted
 * from StaticVariables.iUnlockLevels. While the archery zone is locked, it marks the newest strip
 * as waiting and refreshes its timer every 30 seconds. CheckTime asks ZoneLockHandler for the
 * remaining time, then copies _Time into that strip's text, so the value is expected to be set
 * during that call. Choosing a level stores its number, shifts the map, swaps the character for
 * the archery setup and closes the popup.
 */
using UnityEngine;
using LockSystem;

public class ArcheryLevelsPopupHandler : MonoBehaviour
{
    public static ArcheryLevelsPopupHandler Instance;
    public GameObject[] LevelStrips;
	public UnityEngine.UI.Button[] FightNowButtons;
	public UnityEngine.UI.Text[] TimerTexts;
	public GameObject[] TimerObject;
	public GameObject Loading;
    /// <summary>
    /// Written from outside this class; CheckTime only reads it.
    /// </summary>
    [HideInInspector]public string _Time;
    private int UnlockedLevels;
	
    public void Awake()
    {
      Instance=this;
    }
    
    void CheckTime()
	{
		ZoneLockHandler.Instance.RemainingTimeToUnlock(ZoneType.Archery);
		// This uses UnlockedLevels-1, so at least one level must be unlocked.
		TimerTexts[UnlockedLevels-1].text =_Time;
	}
	
	
	void OnDisable()
	{
		// Stops the repeat started in OnEnable, so the timer does not tick while the popup is
		// hidden.
		CancelInvoke("CheckTime");
	}
	
	public void OnCloseClick()
    {
		AfterRamp.instance.SetMapPoS(0);
     gameObject.SetActive(false);
	}
	
	 void OnEnable()
    {
            UnlockedLevels=StaticVariables.iUnlockLevels;
           // Moves the map to x = -200 and keeps its current y.
           ArcheryTrigger.Instance.MapObj.GetComponent<RectTransform>().anchoredPosition=new Vector2(-200,ArcheryTrigger.Instance.MapObj.GetComponent<RectTransform>().anchoredPosition.y);
		   Debug.Log("Unlocked Level "+UnlockedLevels);
           // Strips 0..UnlockedLevels-1 are shown; every timer starts hidden and every button
           // playable. TimerObject must be at least as long as LevelStrips.
           for(int i=0;i<LevelStrips.Length;i++)
           {
               if(i<UnlockedLevels)
               {
                 LevelStrips[i].SetActive(true);
               }
               else 
               LevelStrips[i].SetActive(false);
			   
			   TimerObject[i].SetActive(false);
			   FightNowButtons[i].interactable = true;
           }

		   if(ZoneLockHandler.Instance && !ZoneLockHandler.Instance.IsZoneUnlocked(ZoneType.Archery))
		   {
			   Debug.Log("Zone Locked ");

			   // Only counts from 2 to 59 lock the newest level. For example, with 4 unlocked,
			   // strip index 3 shows its timer and its button is disabled.
			   if(UnlockedLevels < 60 && UnlockedLevels != 1)
			   {
				   Debug.Log("Check this Please ");

				   LevelStrips[UnlockedLevels-1].SetActive(true);
				   TimerObject[UnlockedLevels-1].SetActive(true);
				   FightNowButtons[UnlockedLevels-1].interactable = false;
				   // The first call runs at once (delay 0), then again every 30 seconds until the
				   // popup is disabled.
				   InvokeRepeating("CheckTime",0,30);
			   }
		   }
		   
	}
	
	 public void OnPlayClick(int _levelNumber)
    {
        // The chosen level number is stored in a static for the archery setup to read.
        StaticVariables.iCurrentLevel=_levelNumber;
        ArcheryTrigger.Instance.MapObj.GetComponent<RectTransform>().anchoredPosition=new Vector2(-200,ArcheryTrigger.Instance.MapObj.GetComponent<RectTransform>().anchoredPosition.y);
        AfterRamp.instance.FadeInOutObj.SetActive(true);
          AfterRamp.instance.CharParent.SetActive(false);
          ArcheryTrigger.Instance.ArcherySetUp.SetActive(true);
          AfterRamp.instance.TeleportButton.GetComponent<UnityEngine.UI.Button>().interactable=false;
        AfterRamp.instance.ObjButton.SetActive(false);
				AfterRamp.instance.TeleportButton.SetActive(false);
				gameObject.SetActive(false);
	}
}
