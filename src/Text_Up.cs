/*
 * Spawns short-lived floating text on a UI canvas. Each method clones one of three template
 * objects, parents it to GameCanvas, sets its Text, hands it to AlphaScript fades and iTween scale
 * and move tweens, and schedules its destruction. The methods differ only in the template and the
 * motion. Instantiate_Text rises 250 toward x 0 and lives 2 seconds; the other two rise 150 while
 * moving toward x -500 and live 1.5 seconds.
 */
using UnityEngine;
using UnityEngine.UI;
public class Text_Up : MonoBehaviour {

	public static Text_Up myScript;
	public GameObject GameCanvas;
	public GameObject MainText;
	public GameObject MainText2;
	public GameObject MainText3;
	[HideInInspector]
	public GameObject Clone;
	
	// Use this for initialization
	void Awake () {
		myScript = this;
	}

	public void Instantiate_Text(string String_ToShow, float TempValue)
	{
		// The spawn position is overridden below: after SetParent, the local scale and position
		// are set directly, so the clone starts at (TempValue, 110) in canvas space at 0.8 scale.
		Clone = Instantiate(MainText, new Vector3(0,110,0), Quaternion.identity);
		Clone.gameObject.transform.SetParent (GameCanvas.transform);
		Clone.gameObject.SetActive(true);
		Clone.gameObject.transform.localScale  = new Vector3(0.8f, 0.8f, 0.8f);
		Clone.gameObject.transform.localPosition = new Vector3(TempValue, 110, 0);
		Clone.GetComponent<Text>().text = "" +String_ToShow;
		
		AlphaScript.AlphFade(Clone.gameObject, 1, 0.5f, 0, iTween.EaseType.linear, true);
		AlphaScript.AlphFade(Clone.gameObject, 0, 0.5f, 0.5f, iTween.EaseType.linear, true);	
		
		// Scale grows from 0.8 to 1 on x and y after a 0.07 s delay, with an elastic overshoot.
		iTween.ScaleTo(Clone.gameObject, iTween.Hash
		               ("x", 1,  "y", 1, "time", 0.8, "islocal", true, "delay", 0.07, "easetype", iTween.EaseType.easeOutElastic));
		
		// The y target is read when this call is made, so it is 110 + 250 = 360 in local space.
		iTween.MoveTo(Clone.gameObject, iTween.Hash
		              ("x", 0,  "y",Clone.transform.localPosition.y + 250,  "time", 1.5, "islocal", true, "delay", 0.01, "easetype", iTween.EaseType.easeInOutSine));
		
		// Clone holds only the latest spawn, but this timed Destroy still removes every clone.
		Destroy(Clone, 2);
	}
    
	public void Instantiate_Text2(string String_ToShow, float TempValue)
	{
		Clone = Instantiate(MainText2, new Vector3(0,110,0), Quaternion.identity);
		Clone.gameObject.transform.SetParent (GameCanvas.transform);
		Clone.gameObject.SetActive(true);
		Clone.gameObject.transform.localScale  = new Vector3(0.8f, 0.8f, 0.8f);
		Clone.gameObject.transform.localPosition = new Vector3(TempValue, 110, 0);
		Clone.GetComponent<Text>().text = "" +String_ToShow;
		
		AlphaScript.AlphFade(Clone.gameObject, 1, 0.5f, 0, iTween.EaseType.linear, true);
		AlphaScript.AlphFade(Clone.gameObject, 0, 0.5f, 0.5f, iTween.EaseType.linear, true);	
		
		iTween.ScaleTo(Clone.gameObject, iTween.Hash
		               ("x", 1,  "y", 1, "time", 0.8, "islocal", true, "delay", 0.07, "easetype", iTween.EaseType.easeOutElastic));
		
		iTween.MoveTo(Clone.gameObject, iTween.Hash
		              ("x", -500,  "y", Clone.transform.localPosition.y + 150,"time", 1.5, "islocal", true, "delay", 0.01, "easetype", iTween.EaseType.linear));
		
		Destroy(Clone, 1.5f);
	}
	/// <summary>
	/// Same as Instantiate_Text2 but spawned from MainText3.
	/// </summary>
	public void Instantiate_Text3(string String_ToShow, float TempValue)
	{
		Clone = Instantiate(MainText3, new Vector3(0,110,0), Quaternion.identity);
		Clone.gameObject.transform.SetParent (GameCanvas.transform);
		Clone.gameObject.SetActive(true);
		Clone.gameObject.transform.localScale  = new Vector3(0.8f, 0.8f, 0.8f);
		Clone.gameObject.transform.localPosition = new Vector3(TempValue, 110, 0);
		Clone.GetComponent<Text>().text = "" +String_ToShow;
		
		AlphaScript.AlphFade(Clone.gameObject, 1, 0.5f, 0, iTween.EaseType.linear, true);
		AlphaScript.AlphFade(Clone.gameObject, 0, 0.5f, 0.5f, iTween.EaseType.linear, true);	
		
		iTween.ScaleTo(Clone.gameObject, iTween.Hash
		               ("x", 1,  "y", 1, "time", 0.8, "islocal", true, "delay", 0.07, "easetype", iTween.EaseType.easeOutElastic));
		
		iTween.MoveTo(Clone.gameObject, iTween.Hash
		              ("x", -500,  "y", Clone.transform.localPosition.y + 150,"time", 1.5, "islocal", true, "delay", 0.01, "easetype", iTween.EaseType.linear));
		
		Destroy(Clone, 1.5f);
	}
}
