using UnityEngine;

/// <summary>
/// The camera over the mini-map: it stays above its target at its own height.
/// </summary>
public class MiniMapCamera : MonoBehaviour
{
    public static MiniMapCamera Instance;
    public Transform Target;

    void Awake()
    {
        Instance = this;
    }

    void LateUpdate()
    {
        if (Target)
        {
            transform.position = new Vector3(Target.position.x, transform.position.y, Target.position.z);
        }
    }
}
