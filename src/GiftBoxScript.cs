/*
 * Shows a particle effect one unit below a hit gift box. After 1.24 seconds it destroys the box,
 * or hides its parent if it has one, and then removes the effect.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GiftBoxScript : MonoBehaviour {

	public static GiftBoxScript Instance;
	public GameObject _ParticleEffet;

	void OnEnable()
	{
		Instance = this;
	}

	public IEnumerator GiftBoxCollission(GameObject Obj){

		GameObject particle = Instantiate (_ParticleEffet);
		particle.transform.position = Obj.transform.position + new Vector3(0,-1,0);
		yield return new WaitForSeconds(1.24f);
		if (Obj.transform.parent == null)
		{
			Destroy (Obj);
		}
		else
		{
			Obj.transform.parent.gameObject.SetActive (false);
		}
		Destroy (particle);
	}
}
