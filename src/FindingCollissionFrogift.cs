/*
 * Destroys its parent object when it collides with anything tagged TargetGift.
 */
using UnityEngine;

public class FindingCollissionFrogift : MonoBehaviour {
	

	void OnCollisionEnter(Collision col){
		print("colliding ");
		if(col.gameObject.tag == "TargetGift"){

			Destroy(transform.parent.gameObject);
		}
	}
}
