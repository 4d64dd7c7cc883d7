/*
 * Shakes a transform by offsetting its local position randomly around the position captured on
 * enable. shakeDuration counts down at decreaseFactor times real time, and at zero the transform
 * snaps back.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour {

	public Transform camTransform;
	public float shakeDuration;
	public float shakeAmount;
	public float decreaseFactor;
	Vector3 originalPos;
	void Awake()
	{
		if (camTransform == null)
		{
			camTransform = GetComponent(typeof(Transform)) as Transform;
		}
	}
	void OnEnable()
	{
		originalPos = camTransform.localPosition;
	}
	void Update ()
	{
		if (shakeDuration > 0)
		{
			camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;
			shakeDuration -= Time.deltaTime * decreaseFactor;
		}
		else
		{
			shakeDuration = 0f;
			camTransform.localPosition = originalPos;
		}
	}
}
