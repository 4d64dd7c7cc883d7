/*
 * Keeps a camera at a fixed offset from the object named "Parachute", and aims at it in levels 3
 * and 4.
 */
using UnityEngine;

public class ParacuteCamera : MonoBehaviour {
    public Transform ParacutePlayer;
    public Vector3 Distance;
    // Use this for initialization
    void Start () {
        ParacutePlayer = GameObject.Find("Parachute").transform;
    }
	
	// Update is called once per frame
	void FixedUpdate () {
        if (ThirdPersonController.LevelNum == 3 || ThirdPersonController.LevelNum == 4)
        {
            if (ParacutePlayer != null)
            {
                transform.LookAt(ParacutePlayer);
            }
        }
        // The lerp factor 30 * deltaTime is about 0.6 at 50 physics steps per second. The camera
        // therefore closes most of the gap to the offset point on each step. This line runs in
        // every level, whether or not the camera looks at the target.
        transform.position = Vector3.Lerp(transform.position, ParacutePlayer.position + Distance, 30 * Time.deltaTime);
    }
}
