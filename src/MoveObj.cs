/*
 * On enable, moves the object along local x between its start and 100 units to the right, 0.5 s
 * each way at linear speed, on an endless ping-pong.
 */
using UnityEngine;

public class MoveObj : MonoBehaviour {

    void OnEnable()
    {
        iTween.MoveTo(gameObject, iTween.Hash("x", transform.localPosition.x + 100, "time", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
    }

	// Update is called once per frame
	void Update () {
	
	}
}
