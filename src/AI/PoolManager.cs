using System.Collections.Generic;
using AI;
using UnityEngine;

namespace Pooling
{
    /// <summary>
    /// Hands out pooled city AI objects. Each call returns an inactive object carrying the component
    /// its caller uses; the caller positions it and activates it, and deactivating it gives it back.
    /// </summary>
    public class PoolManager : MonoBehaviour
    {
        public GameObject[] PrefabsAICar;
        public GameObject[] PrefabsAIHuman;
        public GameObject PrefabCarAIWayPoint;
        public GameObject PrefabHumanAIWayPoint;

        private readonly Dictionary<GameObject, List<GameObject>> pools = new Dictionary<GameObject, List<GameObject>>();
        public static PoolManager Instance { get; private set; }

        private void Awake()
        {
            Instance = this;
        }

        public GameObject InstantiateCarAI(int prefabIndex) => Take<AICarController>(PrefabsAICar[prefabIndex]);

        public GameObject InstantiateHumanAI(int prefabIndex) => Take<AIController>(PrefabsAIHuman[prefabIndex]);

        public GameObject InstantiateCarAIWayPoint() => Take<DynamicCarAIWayPoint>(PrefabCarAIWayPoint);

        public GameObject InstantiateHumanAIWayPoint() => Take<DynamicAIWayPoint>(PrefabHumanAIWayPoint);

        // An object is free while it is inactive; a new one is made only when every copy is in use.
        private GameObject Take<T>(GameObject prefab) where T : Component
        {
            if (!pools.TryGetValue(prefab, out List<GameObject> pool))
                pools[prefab] = pool = new List<GameObject>();
            pool.RemoveAll(pooled => pooled == null);
            GameObject free = pool.Find(pooled => !pooled.activeSelf);
            if (free != null) return free;

            free = Instantiate(prefab, transform);
            if (!free.GetComponent<T>()) free.AddComponent<T>();
            free.SetActive(false);
            pool.Add(free);
            return free;
        }
    }
}
