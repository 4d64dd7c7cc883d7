/*
 * Runs the dino level-complete panel. On enable it animates, shows cash, schedules an ad and moves
 * the map canvas out, and disabling the panel moves the canvas back.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DinoHelpComplete : MonoBehaviour
{
public GameObject[] anims;
public Text TotalText;

void OnEnable()
{
if(Audio.instance)
{
Audio.instance.ButtonClick.clip = null;
}
float Delay = 0f;
for(int i=0;i<anims.Length;i++)

{
// Each element scales in 0.15 s after the previous one, so three elements start at 0, 0.15 and
// 0.30 s.
iTween.ScaleFrom(anims[i],iTween.Hash("scale",Vector3.zero,"time",0.5,"delay",Delay,"easeType", iTween.EaseType.easeOutBack));
Delay +=0.15f;
}
TotalText.text = CostsManager.GetAvaliableCash().ToString();
	AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelComplete,AdsManager.Instance.levelCompleteAdDelay,1);
	MapCanvasController.Instance.MoveOutScene_Cond_MapCanvas();
	
}

void OnDisable()
{
	MapCanvasController.Instance.MoveIntoScene_Cond_MapCanvas();
}
public void OnHomeClick()
{
SceneManager.LoadScene("menu");
}
public void OnNextClick()
{
AfterRamp.instance.CharJstick.SetActive(false);
Delay();
AfterRamp.instance.TeleportButton.GetComponent<Button>().interactable = true;
iTween.PunchScale(AfterRamp.instance.TeleportButton,iTween.Hash("x",0.2f,"y",0.2f,"time",1f,"looptype",iTween.LoopType.loop));

AfterRamp.instance.TeleportButton.transform.GetChild(0).gameObject.SetActive(true);
// Hiding the panel fires OnDisable, which moves the map canvas back into the scene.
gameObject.SetActive(false);
}

public void Delay()
{
// Help page 5 shows only while the stored "Help" value is 0.
if(PlayerPrefs.GetInt("Help")==0)
{
AfterRamp.instance.HelpDisplay(5);

}

}

   
   
}
