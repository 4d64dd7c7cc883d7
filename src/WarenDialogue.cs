/*
 * Opens dialogue strip 0 through the UI handler when WarenDialogueStart is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class WarenDialogue : MonoBehaviour {

	void Start () {

	}

	public void WarenDialogueStart(){
		UIHandler.instance.DialogueStripOn (0);
	}
}
