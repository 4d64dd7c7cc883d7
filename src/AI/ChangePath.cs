/*
 * Reroutes an AI human when its trigger meets a solid obstacle. It halts the parent AIController
 * and probes the GameAIHandler directions with short raycasts. It then asks the controller to
 * spawn a path changer in the first open direction. The controller's dynamicWaypoint works as a
 * busy flag, which DynamicAIWayPoint clears on arrival.
 */
using UnityEngine;

namespace AI
{
    public class ChangePath : MonoBehaviour
    {
        private AIController m_AIController;
        private int layerMask;

        public bool enableDebug;

        private void Awake()
        {
            m_AIController = GetComponentInParent<AIController>();
        }

        private void Start()
        {
            // This masks the two AI layers and is inverted on the next line, so the probes hit
            // everything except humans and their waypoints.
            layerMask = 1 << LayerMask.NameToLayer("AIHuman") | 1 << LayerMask.NameToLayer("AIHumanWaypoint");
            layerMask = ~layerMask;
        }

        private void OnTriggerEnter(Collider other)
        {
            if (other.isTrigger) return;            

            if (other.gameObject.layer == LayerMask.NameToLayer("AIHumanWaypoint") || other.gameObject.layer == LayerMask.NameToLayer("AIHuman"))
                return;

            //He is already moving
            if (m_AIController.dynamicWaypoint != null)
                return;
            if (enableDebug)
                Debug.LogError(other.gameObject.layer+" :: "+other.gameObject.name + " :: "+gameObject.layer);

            //We will stop him and change his path
            m_AIController.StopMoving();

            RaycastHit hit;
            for (int i = 0; i < GameAIHandler.Instance.Directions.Length; i++)
            {
                // Each direction is rotated into this object's frame. A ray from 0.2 above the
                // feet that finds nothing within 4 units marks a free lane, and the new target
                // sits 4 units along it.
                if (!Physics.Raycast(m_AIController.transform.position + Vector3.up * 0.2f, transform.TransformDirection(GameAIHandler.Instance.Directions[i]), out hit, 4f, layerMask))
                {
                    m_AIController.InstantiatePathChanger(m_AIController.transform.position + transform.TransformDirection(GameAIHandler.Instance.Directions[i]) * 4f);
                    return;
                }
            }
        }
    }
}
