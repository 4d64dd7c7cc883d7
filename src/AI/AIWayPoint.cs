/*
 * Passes a pedestrian on to the next waypoint: when a non-trigger collider tagged CityAI with an
 * AIController enters, its target becomes this waypoint's target.
 */
using UnityEngine;

namespace AI
{
    public class AIWayPoint : MonoBehaviour
    {
        [SerializeField]
        private Transform _targetTransform;

        protected internal bool used;

        public Transform TargetTransform
        {
            get { return _targetTransform; }
        }

        private void OnTriggerEnter(Collider other)
        {
            if (other.isTrigger) return;

            {
                // Pedestrians following a dynamic waypoint are skipped so their detour is not
                // overridden.
                if (other.CompareTag("CityAI") && other.GetComponent<AIController>() && other.GetComponent<AIController>().dynamicWaypoint == null)
                {
                    other.GetComponent<AIController>().targetTransform = _targetTransform;
                    other.GetComponent<AIController>().RotateTowardsTarget();
                }
            }
        }
    }
}
