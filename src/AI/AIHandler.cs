/*
 * Spawns pooled pedestrians on random child waypoints when the player comes within range, and
 * deactivates them when the player leaves. Awake gathers the waypoints and Start caps the count.
 * Update compares the player's distance, registering with GameAIHandler and calling GenerateAI on
 * entry, and unregistering and despawning on exit. Spawned pedestrians are recorded locally and in
 * GameAIHandler.allAIHumans, and both lists are cleared together.
 */
using System.Collections.Generic;
using Pooling;
using UnityEngine;

namespace AI
{
    public class AIHandler : MonoBehaviour
    {
        [SerializeField]
        private float minCloseDistance = 50.0F;
        [SerializeField]
        private int maxAICount;

        /// <summary>
        /// Prefab indices already used in the current InitAI pass, so no prefab appears twice in
        /// one batch.
        /// </summary>
        private List<int> prefabsInstantiated = new List<int>();

        private AIWayPoint[] _wayPoints;

        private List<GameObject> instantiatedAIObjects = new List<GameObject>();

        private int wayPointIndex, prefabIndex;

        private Vector3 direction;

        private float sqrDistance;
        private bool isInitializing;
        private bool isInitialized;

        private void Awake()
        {
            _wayPoints = GetComponentsInChildren<AIWayPoint>();
        }

        private void Start()
        {
            // Capping at both the waypoint count and the human prefab count leaves a free waypoint
            // and prefab for each spawn, which the retry loops in InitAI rely on. Example: 4
            // waypoints, 6 prefabs and maxAICount 9 give 4.
            if(maxAICount > _wayPoints.Length)
            {
                maxAICount = _wayPoints.Length;
            }


            if(maxAICount > PoolManager.Instance.PrefabsAIHuman.Length)
            {
                maxAICount = PoolManager.Instance.PrefabsAIHuman.Length;
            }


        }

        public void InitAI()
        {
            // Calls are ignored while a batch is being placed or is already placed; Update clears
            // isInitialized when the player leaves.
            if (isInitializing || isInitialized) return;
            isInitializing = true;

            for (int i = 0; i < _wayPoints.Length; i++)
            {
                _wayPoints[i].used = false;
            }

            prefabsInstantiated.Clear();
            for (int i = 0; i < maxAICount; i++)    
            {   //To ensure that all the wayPoints are not setup at same time
                do
                {
                    // Retries until it hits an unused waypoint; with 5 waypoints and 3 taken, each
                    // try succeeds with probability 2/5.
                    wayPointIndex = Random.Range(0, _wayPoints.Length);
                } while (_wayPoints[wayPointIndex].used);

                _wayPoints[wayPointIndex].used = true;

                //To randomize the prefab that end up spawned at the given wayPoint
                do
                {
                    prefabIndex = Random.Range(0, PoolManager.Instance.PrefabsAIHuman.Length);
                } while (prefabsInstantiated.Contains(prefabIndex));

                prefabsInstantiated.Add(prefabIndex);

                GameObject t_AI = PoolManager.Instance.InstantiateHumanAI(prefabIndex);

                t_AI.transform.position = _wayPoints[wayPointIndex].transform.position;
                t_AI.transform.rotation = Quaternion.identity;
                t_AI.SetActive(true);
                // targetTransform must be set first because RotateTowardsTarget looks at it and
                // measures toward it.
                t_AI.GetComponent<AIController>().targetTransform = _wayPoints[wayPointIndex].TargetTransform;
                t_AI.GetComponent<AIController>().RotateTowardsTarget();
                t_AI.GetComponent<AIController>().startMoving = true;
                instantiatedAIObjects.Add(t_AI);
                GameAIHandler.Instance.allAIHumans.Add(t_AI.GetComponent<AIController>());
            }
            isInitializing = false;
            isInitialized = true;
        }

        private void Update()
        {
            if (AfterRamp.CurrentPlayer == null)
            {
                return;
            }

            direction = AfterRamp.CurrentPlayer.transform.position - transform.position;
            sqrDistance = direction.sqrMagnitude;

            // Comparing squared values avoids a square root: with minCloseDistance 50 the player
            // must be under 2500 squared units away.
            if (sqrDistance < minCloseDistance * minCloseDistance)
            {
                // Registration happens only on the frame the player enters range, so GenerateAI
                // runs once per approach.
                if (!GameAIHandler.Instance.playerNearestAreaAI.Contains(this))
                {
                    GameAIHandler.Instance.playerNearestAreaAI.Add(this);
                    GameAIHandler.Instance.GenerateAI();
                }
            }
            else
            {
                if (GameAIHandler.Instance.playerNearestAreaAI.Contains(this))
                {
                    GameAIHandler.Instance.playerNearestAreaAI.Remove(this);
                    // Each pedestrian leaves allAIHumans and is deactivated, and startMoving is
                    // cleared so it stays still if reactivated before InitAI sets it.
                    for (int i = 0; i < instantiatedAIObjects.Count; i++)
                    {
                        GameAIHandler.Instance.allAIHumans.Remove(instantiatedAIObjects[i].GetComponent<AIController>());
                        instantiatedAIObjects[i].SetActive(false);
                        instantiatedAIObjects[i].GetComponent<AIController>().startMoving = false;
                    }

                    instantiatedAIObjects.Clear();
                    isInitialized = false;
                }
            }
        }

        /// <summary>
        /// Picks any child waypoint with equal chance, whether or not InitAI marked it used.
        /// </summary>
        public AIWayPoint GetRandomPoint()
        {
            return _wayPoints[Random.Range(0, _wayPoints.Length)];
        }
    }
}
