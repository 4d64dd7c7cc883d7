/*
 * Drives a step-by-step tutorial overlay. SetInstruction receives a step ID, first clears the
 * text, the popup and every hint image, and then shows the text and animated hint for that step.
 * The animations use iTween: step 1 pulses a press-and-hold area through OnAlphaGroupUpdate, while
 * steps 3 to 6 slide a hint image back and forth.
 */
using UnityEngine;
using UnityEngine.UI;

public class InstructionHandler : MonoBehaviour
{

		public string str_PressHold;
		public string str_Release;
		public string str_Wind;
		public string str_Zoom;
		public string str_ScoreArea;
		public string str_ArrowCount;
		public string str_General;

		public Text txt_Ins;
		public GameObject obj_InsPopUp, obj_TapToContinue;
		public Image img_PressHoldArea, img_HandWind, img_HandZoom, img_ScoreArea, img_ArrowCount;

		public void SetInstruction (int insID)
		{ 
				// This reset runs for every ID, so only the current step's hint stays visible, and
				// IDs outside 1 to 7 leave the overlay empty.
				txt_Ins.text = string.Empty;
				obj_InsPopUp.SetActive (false);
				img_PressHoldArea.enabled = false;
				img_HandWind.enabled = false;
				img_HandZoom.enabled = false;
				img_ScoreArea.enabled = false;
				img_ArrowCount.enabled = false;

				if (insID == 1) {
						// Tweens a value from 0 to 1 and back each second, feeding it to
						// OnAlphaGroupUpdate on this object so the area fades in and out.
						iTween.ValueTo (img_PressHoldArea.gameObject, iTween.Hash (
		                          "from", 0f,
		                          "to", 1f,
								
		                          "easetype", iTween.EaseType.linear,
		                          "looptype", iTween.LoopType.pingPong,
		                          "time", 1f, "onupdate", "OnAlphaGroupUpdate", "onupdatetarget", gameObject));
						img_PressHoldArea.enabled = true;		
						txt_Ins.text = str_PressHold;
	
				} else if (insID == 2) {
						img_PressHoldArea.enabled = false;
						txt_Ins.text = str_Release;

				} else if (insID == 3) {
						// Only the wind step turns on the tap-to-continue prompt, and step 7 hides
						// it again.
						obj_TapToContinue.SetActive (true);
						img_HandWind.enabled = true;
						txt_Ins.text = str_Wind;
						// Moves the hand 20 local units left of its current spot and back every
						// 0.35 seconds, in a loop.
						iTween.MoveTo (img_HandWind.gameObject, iTween.Hash (
		                         "x", img_HandWind.GetComponent<RectTransform> ().localPosition.x - 20f,
		                         "time", 0.35f,
		                         "easetype", iTween.EaseType.linear,
		                         "looptype", iTween.LoopType.pingPong,
		                         "islocal", true));

				} else if (insID == 4) {
						img_HandZoom.enabled = true;
						txt_Ins.text = str_Zoom;
						iTween.MoveTo (img_HandZoom.gameObject, iTween.Hash (
		                         "x", img_HandZoom.GetComponent<RectTransform> ().localPosition.x - 20f,
		                         "time", 0.35f,
		                         "easetype", iTween.EaseType.linear,
		                         "looptype", iTween.LoopType.pingPong,
		                         "islocal", true));

				} else if (insID == 5) {
						img_ArrowCount.enabled = true;
						txt_Ins.text = str_ArrowCount;
						iTween.MoveTo (img_ArrowCount.gameObject, iTween.Hash (
		                         "y", img_HandWind.GetComponent<RectTransform> ().localPosition.y + 20f,
		                         "time", 0.35f,
		                         "easetype", iTween.EaseType.linear,
		                         "looptype", iTween.LoopType.pingPong,
		                         "islocal", true));

				} else if (insID == 6) {
						img_ScoreArea.enabled = true;
						txt_Ins.text = str_ScoreArea;
						iTween.MoveTo (img_ScoreArea.gameObject, iTween.Hash (
		                         "y", img_ScoreArea.GetComponent<RectTransform> ().localPosition.y + 20f,
		                         "time", 0.35f,
		                         "easetype", iTween.EaseType.linear,
		                         "looptype", iTween.LoopType.pingPong,
		                         "islocal", true));
				} else if (insID == 7) {
						obj_TapToContinue.SetActive (false);
						// The popup appears only at step 7, since every call hides it first.
						obj_InsPopUp.SetActive (true);
				}
		}

		public void OnAlphaGroupUpdate (float val)
		{
				// Requires a CanvasGroup on the press-hold image; the tween passes values between
				// 0 and 1.
				img_PressHoldArea.GetComponent<CanvasGroup> ().alpha = val;
		}
}
