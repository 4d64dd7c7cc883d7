/*
 * Runs on the car side and moves its parent AICarController onto a parabolic path when it reaches
 * the CarAIWayPoint it is currently targeting. Any other waypoint is ignored.
 */
using UnityEngine;

namespace AI
{
    public class ParabolicPathHandler : MonoBehaviour
    {
        private AICarController aICarController;

        private void Awake()
        {
            aICarController = GetComponentInParent<AICarController>();
        }


        private void OnTriggerEnter(Collider other)
        {
            if (other.GetComponent<CarAIWayPoint>() && aICarController.target == other.transform)
            {
                aICarController.ActiveParabolaPath(other.GetComponent<CarAIWayPoint>());
            }
        }
    }
}
