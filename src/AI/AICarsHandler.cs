/*
 * Spawns pooled AI cars on random child waypoints when the player comes within range, and
 * deactivates them when the player leaves. Awake gathers the waypoints and Start caps the car
 * count. Update tracks the player's distance: on entry it registers with GameAIHandler and calls
 * GenerateAI, and on exit it unregisters and despawns the cars. Spawned cars are recorded both
 * locally and in GameAIHandler.allAICars, and leaving range clears both.
 */
using System.Collections.Generic;
using Pooling;
using UnityEngine;

namespace AI
{
    public class AICarsHandler : MonoBehaviour
    {
        [SerializeField]
        private float minDistance = 50.0F;
        [SerializeField]
        private int maxCarsCount;

        /// <summary>
        /// Prefab indices already used in the current InitAI pass, so no prefab appears twice in
        /// one batch.
        /// </summary>
        private List<int> prefabsInstantiated = new List<int>();

        private CarAIWayPoint[] _carAIWayPoints;

        private List<GameObject> instantiatedAIObjects = new List<GameObject>();

        private int wayPointIndex, prefabIndex;

        private Vector3 direction;

        private float sqrDistance;
        private bool isInitializing;
        private bool isInitialized;

        private void Awake()
        {
            _carAIWayPoints = GetComponentsInChildren<CarAIWayPoint>();
        }

        private void Start()
        {
            // Capping at both the waypoint count and the pool's prefab count leaves a free
            // waypoint and prefab for each spawn, which the retry loops in InitAI rely on.
            // Example: 8 waypoints, 5 prefabs and maxCarsCount 10 give 5.
            if(maxCarsCount > _carAIWayPoints.Length)
            {
                maxCarsCount = _carAIWayPoints.Length;
            }
            
            if(maxCarsCount > PoolManager.Instance.PrefabsAICar.Length)
            {
                maxCarsCount = PoolManager.Instance.PrefabsAICar.Length;
            }
        }
        
        public void InitAI()
        {
            // Calls are ignored while a batch is being placed or is already placed; Update clears
            // isInitialized when the player leaves.
            if (isInitializing || isInitialized) return;
            isInitializing = true;

            for (int i = 0; i < _carAIWayPoints.Length; i++)
            {
                _carAIWayPoints[i].used = false;
            }

            prefabsInstantiated.Clear();
            for (int i = 0; i < maxCarsCount; i++)
            {   //To ensure that all the wayPoints are not setup at same time
                do
                {
                    // Retries until it hits an unused waypoint; with 6 waypoints and 2 taken, each
                    // try succeeds with probability 4/6.
                    wayPointIndex = Random.Range(0, _carAIWayPoints.Length);
                } while (_carAIWayPoints[wayPointIndex].used);

                _carAIWayPoints[wayPointIndex].used = true;

                //To randomize the prefab that end up spawned at the given wayPoint
                do
                {
                    prefabIndex = Random.Range(0, PoolManager.Instance.PrefabsAICar.Length);
                } while (prefabsInstantiated.Contains(prefabIndex));

                prefabsInstantiated.Add(prefabIndex);

                GameObject t_AI = PoolManager.Instance.InstantiateCarAI(prefabIndex);

                t_AI.transform.position = _carAIWayPoints[wayPointIndex].transform.position;
                t_AI.transform.rotation = Quaternion.identity;
                t_AI.SetActive(true);
                t_AI.GetComponent<AICarController>().target = _carAIWayPoints[wayPointIndex].TargetTransform;
                t_AI.GetComponent<AICarController>().RotateTowardsTarget();
                // A car reused from the pool may still have brake set from its last run, so it is
                // cleared before startMoving.
                t_AI.GetComponent<AICarController>().brake = false;
                t_AI.GetComponent<AICarController>().startMoving = true;

                instantiatedAIObjects.Add(t_AI);
                GameAIHandler.Instance.allAICars.Add(t_AI.GetComponent<AICarController>());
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

            // Comparing squared values avoids a square root: with minDistance 50 the player must
            // be under 2500 squared units away.
            if (sqrDistance < minDistance * minDistance)
            {
                // Registration happens only on the frame the player enters range, so GenerateAI
                // runs once per approach.
                if (!GameAIHandler.Instance.playerNearestAreaAICars.Contains(this))
                {
                    GameAIHandler.Instance.playerNearestAreaAICars.Add(this);
                    GameAIHandler.Instance.GenerateAI();
                }
            }
            else
            {
                if (GameAIHandler.Instance.playerNearestAreaAICars.Contains(this))
                {
                    GameAIHandler.Instance.playerNearestAreaAICars.Remove(this);
                    // Each car leaves allAICars and is deactivated, and startMoving is cleared so
                    // it stays still if reactivated before InitAI sets it.
                    for (int i = 0; i < instantiatedAIObjects.Count; i++)
                    {
                        GameAIHandler.Instance.allAICars.Remove(instantiatedAIObjects[i].GetComponent<AICarController>());
                        instantiatedAIObjects[i].SetActive(false);
                        instantiatedAIObjects[i].GetComponent<AICarController>().startMoving = false;
                    }

                    instantiatedAIObjects.Clear();
                    isInitialized = false;
                }
            }
        }
    }
}
