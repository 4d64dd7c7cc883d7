/*
 * Stores the anchored position at Awake. Whenever the object is disabled, it removes an iTween and
 * snaps back to that position.
 */
using UnityEngine;

public class PositionResetter : MonoBehaviour 
{
    Vector2 stPos;
    void Awake()
    {
        stPos = GetComponent<RectTransform>().anchoredPosition;
    }

	void OnDisable()
    {
        if (gameObject.GetComponent<iTween>())
        {
            Destroy(GetComponent<iTween>());
        }
        GetComponent<RectTransform>().anchoredPosition = stPos;
    }
}
