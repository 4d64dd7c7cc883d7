/*
 * Moves the camera after a target every physics step, choosing one behaviour from shared flags
 * owned by other objects. The final panning flag slides the camera along x. In final mode, it
 * either drifts up and back while rotating to 45 degrees, or holds a fixed offset while looking at
 * the target. Otherwise it follows at DistanceV, or at a steeper fixed angle when the camera-shift
 * flag is set.
 */
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
    public Transform target;
    public float distance;
    public float height;
    public float Damping;
    public Vector3 DistanceV;
    public float DistanceV_Xpos;
    public static SmoothFollow instance;
    float from, to;
    public GameObject Temp;
    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        // In saved, hero-room or fight-club starts, from and to stay at 0.
        if (AdsManager._PlayerprogressRef.PlayerSaving == 1 || VehicleInst.IsPlayerInsideSuperHeroRoom || VehicleInst.IsPlayerInsideTheFightClub)
        {
            return;
        }

        from = DistanceV.y;
        to = DistanceV.y + 5;
    }
    public void CameraTarget(Transform CamTar)
    {
        target = CamTar;
    }



    void FixedUpdate()
    {
        // With no target, the camera stays put. CameraTarget sets the target.
        if (target == null) return;
        if (PlayerMove.instance.FinalCamPanning)
        {
            // Lerping from x to x + 1 by deltaTime adds deltaTime to x, for example 0.02 units per
            // step at a 0.02 s physics step.
            gameObject.transform.position = new Vector3(Mathf.Lerp(gameObject.transform.position.x, gameObject.transform.position.x + 1f, Time.deltaTime), gameObject.transform.position.y, gameObject.transform.position.z);
            return;
        }
        if (FinalCameraAngle.instance.FinalModeOn)
        {
            if (PlayerMove.instance.CanCamZoomOut)
            {
                // Each step moves the camera by 2 * deltaTime of a fixed (-3.2, 3.2, 0) offset. At
                // a 0.02 s step, that is (-0.128, 0.128, 0).
                transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x - 3.2f, transform.position.y + 3.2f, transform.position.z), 2f * Time.deltaTime);
                iTween.RotateTo(gameObject, iTween.Hash("x", 45, "delay", 2, "time", 8));
            }
            else
            {
                // A factor of 30 * deltaTime closes 60% of the gap per step at a 0.02 s step, so
                // the camera sits almost on the offset.
                transform.position = Vector3.Lerp(transform.position, target.transform.position + new Vector3(-10, DistanceV.y, DistanceV.z), 30 * Time.deltaTime);
                transform.LookAt(target.transform);
            }
        }
        else
        {
            if (CamPositionChange.instance.CamChangePosTrigger)
            {
                PlayerMove.CameraShift = false;
                transform.eulerAngles = new Vector3(Mathf.Lerp(transform.eulerAngles.x, transform.eulerAngles.x - 5, 5f * Time.deltaTime), transform.eulerAngles.y, transform.eulerAngles.z);
                transform.position = Vector3.Lerp(transform.position, target.transform.position + new Vector3(DistanceV_Xpos - 0.3f, DistanceV.y, DistanceV.z), 30 * Time.deltaTime);
            }
            if (PlayerMove.CameraShift)
            {
                gameObject.transform.rotation = Quaternion.Euler(70, 90.18001f, 0);
                transform.position = Vector3.Lerp(transform.position, target.transform.position + new Vector3(DistanceV_Xpos, DistanceV.y, DistanceV.z), 30 * Time.deltaTime);
            }
            else
            {   
                 // Skipped when the position trigger already moved the camera above, so two follow
                 // moves do not compete in one step.
                 if(CamPositionChange.instance.CamChangePosTrigger)  return;
                transform.position = Vector3.Lerp(transform.position, target.transform.position + DistanceV, 10 * Time.deltaTime);
            }

        }

    }
}
