using UnityEngine;

/// <summary>
/// A slot where an enemy waits for its turn to attack.
/// </summary>
public class WaitPos : MonoBehaviour
{
    public enum SlotStatus
    {
        Free,
        Occupied
    }

    public SlotStatus Slot_Status;
    public GameObject CurrentObj;
}
