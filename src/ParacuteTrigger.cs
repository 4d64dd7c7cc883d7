/*
 * Swaps the vehicle for a falling parachute the first time the object named "Collider" enters. It
 * hands the main camera's position and rotation to the parachute camera.
 */
using UnityEngine;

public class ParacuteTrigger : MonoBehaviour {
    public GameObject MainCamera, ParachutePrefab,ParachuteCameraObj;
    Vector3 InstPos;
    bool OnlyOnce;
    GameObject ColObj;
    void Start () 
	{
		
	}

    // Update is called once per frame
    void Update()
    {
       
    }
    void OnTriggerEnter(Collider Co)
    {
        // OnlyOnce stops a second overlap from spawning another parachute.
        if (Co.gameObject.name == "Collider" && !OnlyOnce)
        {
            ColObj = Co.gameObject;
            OnlyOnce = true;
            InstPos = Co.gameObject.transform.position;
            // The root's first child is detached before the root is disabled, so it stays active
            // and can fall with its new Rigidbody.
            GameObject Anim = Co.gameObject.transform.root.GetChild(0).gameObject;
            Anim.transform.parent = null;
            Co.gameObject.transform.root.gameObject.SetActive(false);
            Anim.AddComponent<Rigidbody>().AddForceAtPosition((-Vector3.forward), Anim.transform.position);
            // The main camera's pose is read before that camera is disabled. The parachute camera
            // then starts from the same view.
            Vector3 CamPos = MainCamera.transform.position;
            Quaternion CamRot = MainCamera.transform.rotation;
            MainCamera.SetActive(false);

            GameObject ObjP = Instantiate(ParachutePrefab, InstPos, Quaternion.identity);
            // This name lets ParacuteCamera find the spawned parachute with GameObject.Find.
            ObjP.name = "Parachute";
            ParachuteCameraObj.SetActive(true);
            ParachuteCameraObj.transform.position = CamPos;
            ParachuteCameraObj.transform.rotation = CamRot;

        }
	}
}
