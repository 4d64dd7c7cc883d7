using UnityEngine;

/// <summary>
/// An obstacle that counts the player car's hits; the result screens reset the count.
/// </summary>
public class CollisionObj : MonoBehaviour
{
    public static int DamageCount;

    void OnCollisionEnter(Collision col)
    {
        if (col.transform.root.tag == "Player")
        {
            DamageCount++;
        }
    }
}
