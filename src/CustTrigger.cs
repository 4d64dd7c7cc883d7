using UnityEngine;

/// <summary>
/// The outfit store's door: the objects that are not part of the customization scene-let.
/// </summary>
public class CustTrigger : MonoBehaviour
{
    public static CustTrigger Instance;
    public GameObject[] AllNonCustObjects;

    void Awake()
    {
        Instance = this;
    }
}
