/*
 * Gives a UI element a punch-scale bounce on pointer down. Running iTweens are destroyed first and
 * the scale is reset to one, so repeated presses restart from full size and do not stack.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ButtonClickAnimation : MonoBehaviour, IPointerUpHandler, IPointerDownHandler {

    CanvasGroup _BtnCanvasGroup;

    public void OnPointerDown(PointerEventData eventData)
    {
        if (GetComponent<iTween>())
        {
            iTween[] m_iTweenCollection = GetComponents<iTween>();    
            for(int i=m_iTweenCollection.Length-1;i>=0;i--)
                Destroy(m_iTweenCollection[i]);
        }
        gameObject.transform.localScale = Vector3.one;
        iTween.PunchScale(gameObject, iTween.Hash("amount", Vector3.one * 0.1f, "time", 0.5f, "delay", 0.06f, "easetype", iTween.EaseType.easeOutBounce));
    }

    public void OnPointerUp(PointerEventData eventData)
    {
    }
    
}
