/*
 * When the player touches this dinosaur leg, it turns on the fade object and puts the player back
 * at the dino starting point, with both its position and its rotation.
 */
using UnityEngine;

public class DinoLegCollisionCheck : MonoBehaviour
{
    
	// Use this for initialization
	void Start ()
      {
	
      }
	
	// Update is called once per frame
	void Update ()
      {	
      }
      void OnCollisionEnter(Collision C)
      {
	
        if(C.gameObject.transform.root.tag == "Player" || C.gameObject.transform.tag == "Tps")
        {
                   AfterRamp.instance.FadeInOutObj.SetActive(true);
                   C.gameObject.transform.position = AfterRamp.instance.DinoStartingPoint.transform.position;
                   C.gameObject.transform.rotation = AfterRamp.instance.DinoStartingPoint.transform.rotation;
        }
      }
    
}
