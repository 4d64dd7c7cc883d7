using UnityEngine;

/// <summary>
/// The mini-map canvas. It follows the current player or car, and moves out of view while a pop-up
/// is open.
/// </summary>
public class MapCanvasController : MonoBehaviour
{
    public static MapCanvasController Instance;
    public Transform playerTransform;
    public GameObject MapPanel;

    void Awake()
    {
        Instance = this;
    }

    public void MoveOutScene_Cond_MapCanvas()
    {
        MapPanel.SetActive(false);
    }

    public void MoveIntoScene_Cond_MapCanvas()
    {
        MapPanel.SetActive(true);
    }
}
