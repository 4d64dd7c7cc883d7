/*
 * Animates the attached Image fill from 0 to 1 over two seconds when enabled and back to 0 when
 * disabled, swapping SavingPointTrigger's saving and saved labels.
 */
using UnityEngine;
using UnityEngine.UI;
public class ValMove : MonoBehaviour {

	// Use this for initialization
	void OnEnable () {
		SavingPointTrigger.instance.SavingText.SetActive (true);
		SavingPointTrigger.instance.SavedText.SetActive (false);
		iTween.ValueTo (gameObject, iTween.Hash ("from", 0, "to", 1, "time", 2, "onupdate", "ProgressBarFill"));
	}
	void OnDisable()
	{
		SavingPointTrigger.instance.SavingText.SetActive (false);
		SavingPointTrigger.instance.SavedText.SetActive (true);
		iTween.ValueTo (gameObject, iTween.Hash ("from",1, "to", 0, "time", 2, "onupdate", "ProgressBarFill"));
	}

	void Start () {
	
	}

	/// <summary>
	/// iTween calls this by name through "onupdate", so renaming it breaks the fill animation.
	/// </summary>
	public void ProgressBarFill(float Val)
	{
		gameObject.GetComponent<Image> ().fillAmount = Val;
	}
}
