using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ParticleTest : MonoBehaviour
{
	public ParticleSystem PS;

	// Use this for initialization
	void Start ()
	{

	}

	// Update is called once per frame
	void Update ()
	{
		// Pressing Q replays PS, for checking the effect in the editor.
		if (Input.GetKeyDown (KeyCode.Q)) {
			PS.Play ();
		}
	}
}
