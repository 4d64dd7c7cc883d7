/*
 * Drives a pooled pedestrian that faces and walks toward targetTransform, reacts to player
 * collisions and hits, and after dying resets itself for reuse five seconds later. Handlers set
 * targetTransform and then call RotateTowardsTarget, and InstantiatePathChanger inserts a
 * temporary waypoint in front of the current target.
 */
using Pooling;
using System.Collections.Generic;
using UnityEngine;

namespace AI
{
    public class AIController : MonoBehaviour
    {
        private float horizontalInput;
        private float verticalInput;
        public Transform targetTransform;
        protected internal bool isDead;
        /// <summary>
        /// Starts at 100 and is clamped at 0; body hits cost 30, so 100, 70, 40, 10, then 0 on the
        /// fourth hit.
        /// </summary>
        private short health = 100;
        [SerializeField]
        protected internal float moveSpeed;

        [SerializeField]
        private float rotateSpeed;
        private Vector3 tempRotation = Vector3.zero;
        protected internal float distanceToPlayer;
        protected internal Vector3 distanceVectorToPlayer;
        [SerializeField]
        protected internal bool isWalking;
        public bool Male;
        protected internal Vector3 moveDirection;

        private Animator m_animator;
        [SerializeField]
        protected internal GameObject dynamicWaypoint;

        [SerializeField]
        protected internal bool startMoving = true;

        public Animator Animator
        {
            get { return m_animator; }
        }

        private void Awake()
        {
            m_animator = GetComponent<Animator>();
        }

        public void StopMoving()
        {
            startMoving = false;
            m_animator.SetFloat("MoveSpeed", 0.0F);
        }

        public void OnCollisionEnter(Collision collision)
        {
            // The tag is read on the root, so touching any child collider of the player counts;
            // the pedestrian dies at once and its capsule is disabled so it stops colliding.
            if (collision.gameObject.transform.root.tag == "Player")
            {
                if (Male)
                {
                    Audio.instance.Shout(Audio.instance.MaleShout);
                }
                else
                {
                    Audio.instance.Shout(Audio.instance.FemaleShout);
                }
                DecreaseHealth(100);
                GetComponent<CapsuleCollider>().enabled = false;
            }

        }

        public void RotateTowardsTarget()
        {
            // LookAt can tilt toward a higher or lower target, so pitch and roll are zeroed to
            // keep only yaw; moveDirection still keeps the vertical offset.
            transform.LookAt(targetTransform);
            tempRotation = transform.localEulerAngles;
            tempRotation.x = 0F;
            tempRotation.z = 0F;
            transform.rotation = Quaternion.Euler(tempRotation);
            moveDirection = (targetTransform.position - transform.position).normalized;
        }

        public void InstantiatePathChanger(Vector3 pos)
        {
            // The pooled waypoint receives the current target before the swap, and while
            // dynamicWaypoint is set, AIWayPoint triggers leave this pedestrian's target alone.
            dynamicWaypoint = PoolManager.Instance.InstantiateHumanAIWayPoint();
            dynamicWaypoint.transform.position = pos;
            dynamicWaypoint.SetActive(true);
            dynamicWaypoint.GetComponent<DynamicAIWayPoint>().targetTransform = targetTransform;
            targetTransform = dynamicWaypoint.transform;
            RotateTowardsTarget();
            startMoving = true;
        }

        public void DecreaseHealth(string tag)
        {
            // A tag of AI_Head kills at once; any other tag costs 30 and stops walking if the
            // pedestrian survives.
            if (tag.Equals("AI_Head"))
            {
                DecreaseHealth(100);
            }
            else
            {
                DecreaseHealth(30);

               
                if (!isDead)
                {
                    isWalking = false;
                }
            }
        }

        public void DecreaseHealth(short damage)
        {
            // Ignoring damage once dead also keeps Die and the delayed DestroyThis from being
            // scheduled twice.
            if (isDead) return;

            health -= damage;
            if (health < 0)
            {
                health = 0;
            }

            if (health == 0)
            {
                isDead = true;
                m_animator.SetTrigger("Die");
                // DestroyThis is called by name five seconds later, giving the Die trigger time
                // before the object is deactivated.
                Invoke("DestroyThis", 5.0F);
            }
        }

        /// <summary>
        /// Restores health, death flag, animator and collider so the pooled object can be reused.
        /// </summary>
        private void DestroyThis()
        {
            GameAIHandler.Instance.allAIHumans.Remove(this);
            health = 100;
            isDead = false;
            m_animator.enabled = true;
            GetComponent<CapsuleCollider>().enabled = true;
            gameObject.SetActive(false);
        }
    }
}
