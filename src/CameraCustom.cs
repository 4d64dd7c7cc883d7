/*
 * Glides the camera toward one of the Positions transforms, chosen by a CameraAngles value.
 */
using UnityEngine;

public class CameraCustom : MonoBehaviour {
    public CameraAngles _cameraangles;

    public Transform[] Positions;

    public enum CameraAngles
    {
        All,
        Face,
        Cap,
    };

    Transform currentObj;

    public static CameraCustom instance;

	// Use this for initialization
	void Start () {

        instance = this;
        currentObj = Positions[0];
	}
	
	// Update is called once per frame
	void Update () {
        // Each frame closes a share of the remaining gap equal to deltaTime times 5. The camera
        // therefore moves fast at first and slows as it nears the target.
        transform.position = Vector3.Lerp(transform.position, currentObj.position, Time.deltaTime * 5);
    }

    public void SetNewPosition(CameraAngles Angle)
    {
        // The enum value is the array index, so Positions must list All, Face and Cap in that
        // order.
        currentObj = Positions[(int)Angle];
    }
}
