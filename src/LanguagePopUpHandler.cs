/*
 * Language picker that hides the dropdown while open and pops its items in with scale animations.
 * Choosing one sets the language index and closes the picker.
 */
using UnityEngine;

public class LanguagePopUpHandler : MonoBehaviour {

	public GameObject[] anims;
	public GameObject DropBox;

	void OnEnable(){
		DropBox.SetActive (false);
		float delay = 0.0f;
		for (int i = 0; i < anims.Length; i++) {
			iTween.ScaleFrom (anims [i], iTween.Hash ("scale", Vector3.zero, "time", 0.5, "delay", delay, "easeType", iTween.EaseType.easeOutBack));
			// Each item starts 0.05 seconds after the previous one, so the fourth starts at 0.15
			// seconds.
			delay += 0.05f;
		}
	}

	void OnDisable(){
		DropBox.SetActive (true);
	}

	public void OnCloseClick(){
		gameObject.SetActive (false);
	}

	public void OnLanguageClick(int num){
		LanguageHandler.Instance.SetLanguageIndex (num);
		OnCloseClick ();
	}
}
