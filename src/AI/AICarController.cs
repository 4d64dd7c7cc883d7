/*
 * Steers an AI car toward a target transform. RotateTowardsTarget computes a level heading and a
 * normalized move direction toward the current target. ActiveParabolaPath turns a CarAIWayPoint
 * into a chain of pooled waypoints placed at points from GameAIHandler's parabola. It then
 * retargets the car to the first of them.
 */
namespace AI {
  using UnityEngine;

  public class AICarController : MonoBehaviour {

    #region VARIABLES

    //Target Position
    [SerializeField]
    protected internal Transform target;

    //Direction to be moved
    protected internal Vector3 moveDirection = Vector3.zero;

    //Speed of the car
    [SerializeField]
    protected internal float speed = 40f;

    //Rotation Speed
    [SerializeField]
    protected internal float rotateSpeed = 5f;

    //Direction to be rotated
    protected internal Quaternion rotateDirection;

    //Start Moving
    protected internal bool startMoving;

    //Brake
    [SerializeField]
    protected internal bool brake;

    //Rotation Target
    private Vector3 rotationTarget;

    //Parabolic Positions
    protected internal Vector3[] parabolicPositions;

    #endregion VARIABLES

    #region USER

    public void RotateTowardsTarget () {

      // LookAt is used only to read the facing angles; the saved rotation is restored afterward so
      // the car does not snap.
      rotateDirection = gameObject.transform.rotation;

      gameObject.transform.LookAt (target);
      rotationTarget = gameObject.transform.localEulerAngles;
      // Zeroing pitch and roll keeps the heading level, so a target above the car yields only a
      // yaw turn.
      rotationTarget.x = 0;
      rotationTarget.z = 0;
      gameObject.transform.rotation = rotateDirection;

      rotateDirection = Quaternion.Euler (rotationTarget);

      // Before movement starts the heading is applied at once; otherwise only rotateDirection is
      // updated.
      if (!startMoving) {
        gameObject.transform.rotation = rotateDirection;
      }

      moveDirection = (target.position - gameObject.transform.position).normalized;
    }

    /// <summary>
    /// Actives the parabola path.
    /// </summary>
    /// <param name="carAIWayPoint">Car AI way point.</param>
    public void ActiveParabolaPath (CarAIWayPoint carAIWayPoint) {

      target = carAIWayPoint.TargetTransform;
      Vector3 targetPos = carAIWayPoint.TransformPointInTargetDirection ();
      Vector3 targetCarAI = carAIWayPoint.transform.position;
      parabolicPositions = GameAIHandler.Instance.FindParabolaPath (transform.position, targetCarAI, targetPos);

      GameObject[] carAIWPs = new GameObject[parabolicPositions.Length];

      // Walking backward ensures carAIWPs[i + 1] exists when linking; the last point links to the
      // original waypoint's target.
      for (int i = parabolicPositions.Length - 1; i >= 0; i--) {
        carAIWPs[i] = Pooling.PoolManager.Instance.InstantiateCarAIWayPoint ();
        carAIWPs[i].transform.position = parabolicPositions[i];

        if (i == parabolicPositions.Length - 1) {
          carAIWPs[i].GetComponent<DynamicCarAIWayPoint> ().targetTransform = carAIWayPoint.TargetTransform;
        } else {
          carAIWPs[i].GetComponent<DynamicCarAIWayPoint> ().targetTransform = carAIWPs[i + 1].transform;
        }

        carAIWPs[i].SetActive (true);
      }

      target = carAIWPs[0].transform;

      RotateTowardsTarget ();
    }

    #endregion USER

  }
}
