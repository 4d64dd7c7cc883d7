/*
 * Shows one randomly chosen dash object on start and, except on levels 0, 2, 3 and 4, also
 * activates one random location; Random.Range with integers excludes its upper bound.
 */
using UnityEngine;

public class DashingObjects : MonoBehaviour
{

    public GameObject[] DashObjs;
    public GameObject[] Locations;
    GameObject RandomObj;
    GameObject RandomLocation;
	
    // Use this for initialization
    void Start()
    {

        Debug.LogError(ThirdPersonController.LevelNum);
        RandomObj = DashObjs[Random.Range(0, DashObjs.Length)];
        RandomObj.SetActive(true);

        // On these levels the method stops here, so no location object is activated.
        if (ThirdPersonController.LevelNum == 0 || ThirdPersonController.LevelNum == 2 || ThirdPersonController.LevelNum == 3 || ThirdPersonController.LevelNum == 4)
        {
            return;
        }
       
        
        RandomLocation = Locations[Random.Range(0, Locations.Length)];
        RandomLocation.SetActive(true);
    }
}
