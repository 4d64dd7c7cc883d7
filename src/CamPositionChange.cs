/*
 * Publishes the most recently started instance through a static field. Any collider entering its
 * trigger sets CamChangePosTrigger to true, and nothing here sets it back.
 */
using UnityEngine;

public class CamPositionChange : MonoBehaviour {
    public bool CamChangePosTrigger=false;
    public static CamPositionChange instance;

    void Start()
    {
        instance = this;
    }
	// Update is called once per frame
	void Update () {
	
	}


    void OnTriggerEnter(Collider Co)
    {
        CamChangePosTrigger = true;
    }
}
