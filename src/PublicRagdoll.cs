/*
 * Pedestrian that walks forward at one unit per second when CanWalk is set and turns on triggers
 * named Left and Right. When a Player-tagged collider touches it, it loses its collider and
 * animator and is destroyed 1.5 seconds later.
 */
using UnityEngine;

public class PublicRagdoll : MonoBehaviour {

	public bool CanWalk;
	bool dead;

	void Start () {
		
	}

	void OnTriggerEnter(Collider Col){
		if (Col.gameObject.tag == "Player") {
			// Setting dead stops the walking in Update during the 1.5 seconds before destruction.
			dead = true;
			gameObject.GetComponent<CapsuleCollider> ().enabled = false;
			gameObject.GetComponent<Animator> ().enabled = false;
			Destroy (gameObject, 1.5f);
		}
		if (CanWalk && Col.gameObject.name == "Left") {
			gameObject.transform.rotation = new Quaternion (gameObject.transform.rotation.x, 0f, gameObject.transform.rotation.z, gameObject.transform.rotation.w);	
		}
		if (CanWalk && Col.gameObject.name == "Right") {
			gameObject.transform.rotation = new Quaternion (gameObject.transform.rotation.x,-180f, gameObject.transform.rotation.z, gameObject.transform.rotation.w);
		}
	}

	void Update () {
		if (CanWalk && !dead)
		transform.Translate (Vector3.forward * Time.deltaTime);	
	}
}
