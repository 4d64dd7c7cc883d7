using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Places a screen marker at the projected position of Target and shows the camera-to-target
/// distance in whole metres.
/// </summary>
public class MarkerUI : MonoBehaviour {

    public GameObject Target;
    public Image TargetMarker;
    public Camera PlayerCamera;
    public Text Text_Dist;

    void Update()
    {
        if (!Target)
        {
            return;
        }

        // Screen pixel coordinates with the origin at bottom-left. The conversion below subtracts
        // half the screen, which assumes the marker is anchored at the canvas centre.
        Vector3 position = PlayerCamera.WorldToScreenPoint(Target.transform.position);

        // Each axis updates only while the target is in front of the camera and the marker fits
        // fully on screen. Otherwise it keeps its last value, which pins it at the edge. For
        // example, width 1920 and x 1200 gives an
        // anchored x of 240.
        if (position.z > 0 && position.x <= Screen.width - TargetMarker.rectTransform.sizeDelta.x / 2)
        {
            if (position.x >= TargetMarker.rectTransform.sizeDelta.x / 2)
            {
                TargetMarker.rectTransform.anchoredPosition = new Vector2(position.x - (Screen.width / 2),
                    TargetMarker.rectTransform.anchoredPosition.y);
            }
        }

        if (position.z > 0 && position.y <= Screen.height - TargetMarker.rectTransform.sizeDelta.y / 2)
        {
            if (position.y >= TargetMarker.rectTransform.sizeDelta.y / 2)
            {
                TargetMarker.rectTransform.anchoredPosition = new Vector2(
                    TargetMarker.rectTransform.anchoredPosition.x,
                    position.y - (Screen.height / 2));
            }
        }

        // The cast truncates, so 12.9 m shows as "12 m".
        int distance = (int) Vector3.Distance(PlayerCamera.transform.position, Target.transform.position);

        Text_Dist.text = distance + " m";

    }
}
