/*
 * Acts as a single-use redirect for AI cars: the first solid CityAI collider with an
 * AICarController gets this target and turns toward it, and the waypoint then deactivates.
 */
using UnityEngine;

namespace AI
{
    public class DynamicCarAIWayPoint : MonoBehaviour
    {
        [SerializeField] protected internal Transform targetTransform;

        private void OnTriggerEnter(Collider other)
        {
            if (other.isTrigger) return;

            if (other.CompareTag("CityAI"))
                if (other.GetComponent<AICarController>())
                {
                    other.GetComponent<AICarController>().target = targetTransform;
                    other.GetComponent<AICarController>().RotateTowardsTarget();
                    gameObject.SetActive(false);
                }
        }
    }
}
