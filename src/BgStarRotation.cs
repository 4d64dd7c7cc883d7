using UnityEngine;

/// <summary>
/// Spins the object about its z axis at _fSpeed degrees per second.
/// </summary>
public class BgStarRotation : MonoBehaviour {

    [SerializeField]
    public float _fSpeed = 1;

	// Update is called once per frame
	void Update () {
		// Scaling by deltaTime keeps the spin rate the same at any frame rate.
		transform.Rotate (0, 0, _fSpeed * Time.deltaTime);
	}
}
