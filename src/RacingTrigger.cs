/*
 * Activates the racing objects when a collider tagged Tps, or one whose root is tagged Player,
 * enters the trigger.
 */
using UnityEngine;

public class RacingTrigger : MonoBehaviour
{
    public GameObject RacingObjects;
    private void OnTriggerEnter(Collider Col)
    {
        if (Col.gameObject.tag == "Tps" || Col.gameObject.transform.root.tag == "Player")
        {
            RacingObjects.SetActive(true);
        }
    }
}
