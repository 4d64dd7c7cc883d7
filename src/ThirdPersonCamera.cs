using UnityEngine;

/// <summary>
/// The camera that follows the character on foot, keeping its offset behind the target.
/// </summary>
public class ThirdPersonCamera : MonoBehaviour
{
    public static ThirdPersonCamera instance;
    public GameObject Target;
    public Vector3 Offset = new Vector3(0, 2, -4);

    void Awake()
    {
        instance = this;
    }

    void LateUpdate()
    {
        if (Target)
        {
            transform.position = Target.transform.position + Target.transform.rotation * Offset;
            transform.LookAt(Target.transform);
        }
    }
}
