/*
 * Shows the "play now" prompt only while the player, tagged "Tps", is inside this trigger.
 */
using UnityEngine;

public class PlayNowTrigger : MonoBehaviour {
    public GameObject PlayNowObj;
	// Use this for initialization
	void Start () {
        PlayNowObj.SetActive(false);
	}
    void OnTriggerEnter(Collider Col)
    {
        if(Col.gameObject.tag=="Tps")
        {
            PlayNowObj.SetActive(true);
        }
    }
    void OnTriggerExit(Collider Col)
    {
        if (Col.gameObject.tag == "Tps")
        {
            PlayNowObj.SetActive(false);
        }
    }
}
