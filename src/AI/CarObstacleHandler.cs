/*
 * Counts the solid colliders inside a car's sensor trigger and keeps the parent AICarController
 * braking while any remain.
 */
using UnityEngine;

namespace AI
{
    public class CarObstacleHandler : MonoBehaviour
    {
        private AICarController m_aicarcontroller;
        private int m_obstacles;

        private void Awake()
        {
            m_aicarcontroller = GetComponentInParent<AICarController>();
        }

        private void OnTriggerEnter(Collider other)
        {
            if (other.isTrigger) return;
            // Waypoint triggers and the car's own collider are not obstacles; exits apply the same
            // filters so the count stays balanced.
            if (other.gameObject.layer == LayerMask.NameToLayer("AICarWayPoint")) return;
            if (other.gameObject == m_aicarcontroller.gameObject) return;
            m_obstacles++;
            m_aicarcontroller.brake = true;
        }

        private void OnTriggerExit(Collider other)
        {
            if (other.isTrigger) return;
            if (other.gameObject.layer == LayerMask.NameToLayer("AICarWayPoint")) return;
            if (other.gameObject == m_aicarcontroller.gameObject) return;
            m_obstacles--;
            // Example: two entries make 2; the first exit leaves 1 and the car keeps braking; the
            // second exit releases it.
            m_aicarcontroller.brake = m_obstacles > 0;
        }

        // A pooled car is switched off with no exit calls, so it comes back with nothing inside.
        private void OnDisable()
        {
            m_obstacles = 0;
        }
    }
}
