/*
 * Drives AI centrally through the static Instance set in Awake. At Start it has the nearby area
 * handlers initialise their AI, then sets startMoving on each car in allAICars. Each frame it
 * moves the registered humans and cars itself. Humans switch from running to walking once they are
 * farther than 35 units from the current player. It also supplies the probe directions that
 * ChangePath uses and samples quadratic curves for parabolic paths.
 */
using System.Collections.Generic;
using UnityEngine;

namespace AI
{
    public class GameAIHandler : MonoBehaviour
    {
        [SerializeField] private Vector3[] _directions;

        public List<AIHandler> playerNearestAreaAI = new List<AIHandler>();
        public List<AICarsHandler> playerNearestAreaAICars = new List<AICarsHandler>();

        [SerializeField] protected internal List<AIController> allAIHumans = new List<AIController>();
        [SerializeField] protected internal List<AICarController> allAICars = new List<AICarController>();

        private short maxDistanceWhileShooting = 35;
        public static GameAIHandler Instance { get; private set; }

        public Vector3[] Directions => _directions;

        private void Awake()
        {
            Instance = this;
        }

        private void Start()
        {
            GenerateAI();
            foreach (var aiCarController in allAICars)
                aiCarController.startMoving = true;
        }

        public void GenerateAI()
        {
            if (playerNearestAreaAI.Count != 0)
                foreach (AIHandler aiHandler in playerNearestAreaAI)
                    aiHandler.InitAI();
            if (playerNearestAreaAICars.Count != 0)
                foreach (AICarsHandler aiCarsHandler in playerNearestAreaAICars)
                    aiCarsHandler.InitAI();
        }


        private void Update()
        {
            HumansMovement();
            CarsMovement();
        }

        private void HumansMovement()
        {
            for (int i = 0; i < allAIHumans.Count; i++)
            {
                if (allAIHumans[i] == null) continue;
                if (allAIHumans[i].isDead) continue;
                if (!allAIHumans[i].startMoving) continue;

                if (!allAIHumans[i].isWalking && AfterRamp.CurrentPlayer)
                {
                    allAIHumans[i].distanceVectorToPlayer = allAIHumans[i].transform.position - AfterRamp.CurrentPlayer.transform.position;
                    allAIHumans[i].distanceToPlayer = allAIHumans[i].distanceVectorToPlayer.sqrMagnitude;

                    // Comparing squared distance against 35 squared (1225) avoids a square root.
                    // For example, a human 40 units away gives 1600, which is more than 1225, so
                    // it starts walking.
                    if (allAIHumans[i].distanceToPlayer > maxDistanceWhileShooting * maxDistanceWhileShooting)
                        allAIHumans[i].isWalking = true;
                }

                if (allAIHumans[i].isWalking)
                {
                    // Walking moves at half moveSpeed with animator MoveSpeed 1, while the else
                    // branch runs at full speed with value 2.
                    allAIHumans[i].transform.position += allAIHumans[i].moveDirection * allAIHumans[i].moveSpeed / 2f * Time.deltaTime;
                    allAIHumans[i].Animator.SetFloat("MoveSpeed", 1);
                }
                else
                {
                    allAIHumans[i].transform.position += allAIHumans[i].moveDirection * allAIHumans[i].moveSpeed * Time.deltaTime;
                    allAIHumans[i].Animator.SetFloat("MoveSpeed", 2);
                }
            }
        }

        private void CarsMovement()
        {
            for (int i = 0; i < allAICars.Count; i++)
            {
                if (allAICars[i] == null) continue;
                if (!allAICars[i].startMoving) continue;
                if (!allAICars[i].brake)
                {
                    allAICars[i].transform.position += allAICars[i].moveDirection * allAICars[i].speed * Time.deltaTime;
                    // Rotation eases toward rotateDirection by deltaTime times 2 each frame, so a
                    // turn completes over several frames. A braking car keeps both its position
                    // and its heading.
                    allAICars[i].transform.rotation = Quaternion.Slerp(allAICars[i].transform.rotation, allAICars[i].rotateDirection, Time.deltaTime * 2);
                }
            }
        }


        /// <summary>
        /// Samples a quadratic Bezier curve with dummyMiddle as the control point at t = 0.2, 0.4
        /// and so on up to 1.0. This gives five points that leave out the start and end at
        /// dummyEnd. At t = 0.2 the weights are 0.64, 0.32 and 0.04.
        /// </summary>
        public Vector3[] FindParabolaPath(Vector3 dummyStart, Vector3 dummyMiddle, Vector3 dummyEnd)
        {
            List<Vector3> paths = new List<Vector3>();
            for (int i = 1; i <= 5; ++i)
            {
                float t = i * 0.2f;
                Vector3 B = (1 - t) * (1 - t) * dummyStart + 2 * (1 - t) * t * dummyMiddle + t * t * dummyEnd;
                paths.Add(B);
            }

            return paths.ToArray();
        }
    }
}
