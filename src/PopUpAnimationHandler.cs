/*
 * Runs a general popup entrance as a coroutine. It resets the popup, base image, optional top and
 * bottom bars and buttons to hidden or offset states, then waits delayTime. It brings the popup in
 * by slide or scale, fills the base while the lower bar slides into place, returns the bars, pops
 * the buttons in and finally sets the game state. onExitAnimation deactivates the object after a
 * delay.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PopUpAnimationHandler : MonoBehaviour {

    public GameObject obj_PopUpParent;
    public GameObject obj_TopPopUpBar;
    public GameObject obj_DownPopUpBar;
    public Image img_PopUpBase;

    public GameObject obj_TopBar;
    public GameObject obj_BottomBar;
    public GameObject[] obj_ScalingButtons;

    public GameObject obj_BottomBarFinalRefPos;
    public GameObject obj_BottomBarStartRefPos;

    public bool isScale;

    public IEnumerator OnEntryAnimation(eGameState mState,float delayTime = 0)
    {
        if (!isScale)
        {
            obj_PopUpParent.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -1000);
        }
        else
        {
            obj_PopUpParent.GetComponent<RectTransform>().localScale = Vector3.one * 5;
            obj_PopUpParent.SetActive(false);
        }
        img_PopUpBase.fillAmount = 0;

        // The top and bottom bars are optional. Each null check here has a matching check at the
        // end, so a bar offset by 150 here is moved back by 150 later.
        if (obj_TopBar)
        {
            obj_TopBar.SetActive(true);
            obj_TopBar.GetComponent<RectTransform>().localPosition = new Vector3(obj_TopBar.GetComponent<RectTransform>().localPosition.x, obj_TopBar.GetComponent<RectTransform>().localPosition.y + 150, obj_TopBar.GetComponent<RectTransform>().localPosition.z);
        }

        if (obj_BottomBar)
        {
            obj_BottomBar.GetComponent<RectTransform>().localPosition = new Vector3(obj_BottomBar.GetComponent<RectTransform>().localPosition.x, obj_BottomBar.GetComponent<RectTransform>().localPosition.y - 150, obj_BottomBar.GetComponent<RectTransform>().localPosition.z);
        }
        obj_DownPopUpBar.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, obj_BottomBarStartRefPos.GetComponent<RectTransform>().anchoredPosition.y);
        foreach (GameObject _btns in obj_ScalingButtons) { _btns.transform.localScale = Vector3.zero; }

        // Everything stays in its hidden state for delayTime seconds before anything moves.
        yield return new WaitForSeconds(delayTime);

        if (!isScale)
        {
            iTween.MoveTo(obj_PopUpParent, iTween.Hash("y", 0, "time", 1.0f, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
            // The wait runs slightly longer than the 1 s slide (0.55 s for the 0.5 s scale), so
            // the next step starts after the popup settles.
            yield return new WaitForSeconds(1.1f);
        }
        else
        {
            obj_PopUpParent.SetActive(true);
            iTween.ScaleTo(obj_PopUpParent, iTween.Hash("scale", Vector3.one, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
            yield return new WaitForSeconds(0.55f);
        }
        iTween.MoveTo(obj_DownPopUpBar, iTween.Hash("y", obj_BottomBarFinalRefPos.GetComponent<RectTransform>().anchoredPosition.y, "time", 0.35f, "easetype", iTween.EaseType.linear, "islocal", true));
        // The base fills from 0 to 1 over 0.35 s through FillAmountForPopUpBase while the lower
        // bar travels.
        iTween.ValueTo(gameObject, iTween.Hash("from", 0f, "to", 1.0f, "time", 0.35f, "onupdate", "FillAmountForPopUpBase", "onupdatetarget", gameObject,"easetype",iTween.EaseType.linear));
        
        yield return new WaitForSeconds(0.4f);

        if (obj_TopBar)
        {
            Vector3 topPos = obj_TopBar.GetComponent<RectTransform>().localPosition;
            iTween.MoveTo(obj_TopBar, iTween.Hash("y", topPos.y - 150, "time", 0.35f, "easetype", iTween.EaseType.easeOutExpo, "islocal", true));
            yield return new WaitForSeconds(0.2f);
        }

        if (obj_BottomBar)
        {
            Vector3 topPos = obj_BottomBar.GetComponent<RectTransform>().localPosition;
            iTween.MoveTo(obj_BottomBar, iTween.Hash("y", topPos.y + 150, "time", 0.35f, "easetype", iTween.EaseType.easeOutExpo, "islocal", true));
            yield return new WaitForSeconds(0.2f);
        }

        foreach (GameObject _btns in obj_ScalingButtons)
        {
            // Each button grows to full size, starting 0.1 s after the previous one.
            iTween.ScaleTo(_btns, iTween.Hash("scale", Vector3.one, "time", 0.25f, "easetype", iTween.EaseType.easeOutBack));
            yield return new WaitForSeconds(0.1f);
        }
        yield return new WaitForSeconds(0.2f);

        // eGameState.Zero leaves the current game state unchanged.
        if (mState != eGameState.Zero)
            StaticVariables.mGameState = mState;
    }

    
    #region Method Calls
    /// <summary>
    /// iTween onupdate target, called by name from the ValueTo above.
    /// </summary>
    public void FillAmountForPopUpBase(float val)
    {
        img_PopUpBase.fillAmount = val;
    }
    #endregion

    /// <summary>
    /// Deactivating after delayTime gives any exit tween that long to play. The object is only
    /// hidden, not destroyed.
    /// </summary>
    public IEnumerator onExitAnimation(float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        gameObject.SetActive(false);
    }
}
