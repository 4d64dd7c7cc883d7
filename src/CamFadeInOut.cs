/*
 * Turns on the assigned fade object when Create is called.
 */
using UnityEngine;

public class CamFadeInOut : MonoBehaviour {
    public GameObject FadeInObj;
	// Use this for initialization
	void Start () {
      
	}
    public void Create()
    {
        FadeInObj.SetActive(true);
    }
}
