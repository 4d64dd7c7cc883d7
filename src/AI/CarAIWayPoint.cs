/*
 * Moves AI cars along a chain of waypoints and gives callers a point just ahead along the path.
 */
using UnityEngine;

namespace AI
{
    public class CarAIWayPoint : MonoBehaviour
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
                // Only a car currently aimed at this waypoint is redirected, so cars crossing its
                // trigger on another route keep their target.
                if (other.CompareTag("CityAI") && other.GetComponent<AICarController>()
                    && other.GetComponent<AICarController>().target == transform)
                {
                    other.GetComponent<AICarController>().target = _targetTransform;
                    other.GetComponent<AICarController>().RotateTowardsTarget();
                }
            }
        }

        public Vector3 TransformPointInTargetDirection()
        {
            Vector3 direction = (_targetTransform.position - transform.position).normalized;
            // Example: a waypoint at (0,0,0) with its target at (0,0,20) gives (0,0,5).
            return transform.position + direction * 5F;
        }
    }
}
