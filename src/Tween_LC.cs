/*
 * Drives a level-end screen. Tween_In fades in two backdrops, pops the buttons in one after
 * another, plays the LC sound and may award a trophy. Tween_Out fades the first backdrop and
 * shrinks the buttons. ShowCharacter moves a 3D object into place and shows one of three player
 * models, chosen by the selected level.
 */
using UnityEngine;


public class Tween_LC : MonoBehaviour
{
    public static Tween_LC myScript;

    public GameObject[] Btns;
	public GameObject BlackAlpha;
	public GameObject BlackAlpha2;
	public GameObject Obj3d;
    
	public GameObject[] Players;

    void Awake()
    {
        myScript = this;
    }

    public void Tween_In()
    {
        AlphaScript.AlphFade(BlackAlpha, 1f, 0.2f, 0, iTween.EaseType.linear, true);
		AlphaScript.AlphFade(BlackAlpha2, 1f, 0.2f, 0, iTween.EaseType.linear, true);
        for (int i = 0; i < Btns.Length; i++)
        {
            // A delay of (i + 0.1) / 10 staggers the buttons: button 0 starts at 0.01 s and button
            // 2 at 0.21 s.
            iTween.ScaleTo(Btns[i].gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.2f, "delay", (i + 0.1) / 10f, "easeType", iTween.EaseType.linear, "islocal", true));
        }
		if(SoundsManager.myScript!=null)
		{
			SoundsManager.myScript.StopAllSounds();
			SoundsManager.myScript.PlaySound(SoundsManager.Sounds.LC,false);
		}
		// Every fifth level (5, 10, 15…) adds one trophy while the count is at most 12, so the
		// count can reach 13. Level 0, which GetInt returns when the key is absent, also passes
		// this test.
		if( PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) % 5 == 0  && AdsManager._PlayerprogressRef.TrophyCount <= 12)
		{
			AdsManager._PlayerprogressRef.TrophyCount++;
			AdsManager.SaveData();
		}
    }

    public void Tween_Out()
    {
        AlphaScript.AlphFade(BlackAlpha, 0f, 0.2f, 0, iTween.EaseType.linear, false);
        for (int i = 0; i < Btns.Length; i++)
        {
            // (i + 1) / 10 is integer division, so buttons 0 to 8 get no delay and a tenth button
            // would wait 1 s.
            iTween.ScaleTo(Btns[i].gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.1f, "delay", (i + 1) / 10, "easeType", iTween.EaseType.linear, "islocal", true));
        }
    }
	
	public void ShowCharacter()
	{
		CameraSlideFollow.myScript.MyCamera.GetComponent<Camera>().farClipPlane = 15f;
		iTween.MoveTo(Obj3d.gameObject,iTween.Hash("x",0,"y",0,"time",0.25f,"delay",0,"easeType",iTween.EaseType.linear, "islocal", true));
		
		// The checks run in order, so a level in both lists shows Players[1], and a level in
		// neither list shows Players[2].
		if(MyGamePrefs.LaraLevels.Contains(PlayerPrefs.GetInt(MyGamePrefs.Selected_Level)))
		{
			Players[0].gameObject.SetActive(false);
			Players[1].gameObject.SetActive(true);
			Players[2].gameObject.SetActive(false);
		}
		else if(MyGamePrefs.Male1Levels.Contains(PlayerPrefs.GetInt(MyGamePrefs.Selected_Level)))
		{
			Players[0].gameObject.SetActive(true);
			Players[1].gameObject.SetActive(false);
			Players[2].gameObject.SetActive(false);
		}
		else
		{
			Players[1].gameObject.SetActive(false);
			Players[0].gameObject.SetActive(false);
			Players[2].gameObject.SetActive(true);
		}
	}
}
