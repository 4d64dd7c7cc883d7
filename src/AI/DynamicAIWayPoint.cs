/*
 * Acts as a single-use destination for a rerouted AI human. When the controller that owns this
 * waypoint walks in, it receives the stored target, turns toward it and is released, and the
 * waypoint then deactivates.
 */
using UnityEngine;

namespace AI
{
    public class DynamicAIWayPoint : MonoBehaviour
    {
        [SerializeField] protected internal Transform targetTransform;

        private AIController characterParent;
        protected internal bool used = false;
        
        private void OnTriggerEnter(Collider other)
        {
            if (other.isTrigger) return;
            

            if (other.CompareTag("CityAI"))
            {
                characterParent = other.GetComponent<AIController>();
                if (!characterParent) characterParent = other.GetComponentInParent<AIController>();
                if (!characterParent) return;
                // Other humans passing through are ignored. Clearing dynamicWaypoint lets
                // ChangePath reroute this human again.
                if (characterParent && characterParent.dynamicWaypoint && characterParent.dynamicWaypoint == gameObject)
                {
                    characterParent.targetTransform = targetTransform;
                    characterParent.RotateTowardsTarget();
                    characterParent.dynamicWaypoint = null;
                    
                    
                    gameObject.SetActive(false);
                }
            }
        }
    }
}
