using UnityEngine;

/// <summary>
/// Opens the selling pop-up when anything whose root is tagged Player or Tps enters the trigger.
/// </summary>
public class MariaTrigger : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider Col)
    {
        // The root tag is checked, so a collider on any child of the player hierarchy also counts.
        if (Col.gameObject.transform.root.tag == "Player" || Col.gameObject.transform.root.tag == "Tps")
        {
            UIHandler.instance.CallMariaDrugPopUp();
        }
    }
}
