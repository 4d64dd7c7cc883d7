using UnityEngine;

/// <summary>
/// Marks its object on the mini-map while isActive; a mission's marker is turned off when the
/// mission is done.
/// </summary>
public class MapMarker : MonoBehaviour
{
    public bool isActive = true;
}
