/*
 * Drives a wheeled vehicle with WheelColliders from keyboard or on-screen input, and copies each
 * wheel's pose to its mesh. Trigger tags then stage the crash sequence. "CameraTrigger" starts the
 * pitch easing and makes the collider solid. "Ground" or "OnlyRag" replace the driver with a
 * ragdoll. Outside levels 3 and 4, the "Ground" path is followed by a stand-up character that is
 * handed to AfterRamp before this object switches off. StopAllPhysicsCal halts driving input.
 */
using UnityEngine;

public class PlayerMove : MonoBehaviour
{
    #region Default_Setup
    public WheelCollider[] wheels;
    public Transform[] Meshes;
    public float RotatePlayerVal;
    /// <summary>
    /// Both drive inputs are multiplied by this value, so -1 reverses forward and back, and 0
    /// cancels drive.
    /// </summary>
    public int OneRMinusOne;
    public bool CanRotate,Nophysics,IfTrain;
    /// <summary>
    /// This is set in Start, so it points at the most recently started vehicle.
    /// </summary>
    public static PlayerMove instance;
    public GameObject RagdollPrefab,MainChar,StandUp,RagDollHead;
    /// <summary>
    /// This flag lets only the first "Ground" or "OnlyRag" contact create a ragdoll.
    /// </summary>
    public bool Once = true;
    GameObject ObjStandUp;
    public bool ZoomOut;
    GameObject Rag;
    public GameObject RagHead;
    public bool FinalCamPanning;
    public bool RagDollOnce;
    public bool CanCamZoomOut;
    #endregion


    /// <summary>
    /// Default Input varaibles
    /// </summary>
    private int[] RN = new int[] { 0, 1, -1 };

    // Use this for initialization
    void Start()
    {
        instance = this;
        Audio.instance.MenuGamePlay.mute = false;


    }

    // Update is called once per frame
    void Update()
    {
        UpdateTyreMeshes();
        // Eases the pitch toward RotatePlayerVal the short way round, as Euler angles wrap past 360.
        if (CanRotate && !Nophysics)
        {
            this.gameObject.transform.eulerAngles = new Vector3(Mathf.LerpAngle(this.gameObject.transform.eulerAngles.x, RotatePlayerVal, 3 * Time.deltaTime),
                                                                    this.gameObject.transform.eulerAngles.y,
                                                                    this.gameObject.transform.eulerAngles.z);
            
        }
       
    }
    public void StopAllPhysicsCal()
    {
        Nophysics = true;
    }
   
    void FixedUpdate()
    {
       
        // With no physics, torque and steering keep their last values. They are not zeroed.
        if (Nophysics)
        {
            return;
        }

        #region Input_Calculation
        float v = Input.GetAxis("Vertical") * OneRMinusOne;
        float mobileInput = MobileControls.instance.val * OneRMinusOne;
        float h = Input.GetAxis("Horizontal");
        #endregion


        #region UpdateTorgue
        for (int i = 0; i < wheels.Length; i++)
        {
            // On-screen drive uses 50 torque per unit of input, and the keyboard uses 100. With
            // mobile input at 1 and OneRMinusOne at 1, each wheel gets a motor torque of 50.
            if (MobileControls.instance.MobileControlsOn)
                wheels[i].motorTorque = mobileInput * 50;
            else
                wheels[i].motorTorque = v * 100;
        }
        #endregion

        #region UpdateSteer

        // With no steer button held after the camera trigger, each wheel gets a random angle of 0,
        // 1 or -1 degrees from RN.
        if (MobileControls.instance.LeftButtonPressed == false && MobileControls.instance.RightButtonPressed == false && CameraShift && MobileControls.instance.MobileControlsOn)
        {
            wheels[0].steerAngle = RN[Random.Range(0, RN.Length)];
            wheels[1].steerAngle = RN[Random.Range(0, RN.Length)];
            wheels[2].steerAngle = RN[Random.Range(0, RN.Length)];
            wheels[3].steerAngle = RN[Random.Range(0, RN.Length)];
        }
        else if (MobileControls.instance.MobileControlsOn)
        {
            // On-screen steering maps SteerVal to 12 degrees per unit. The keyboard below maps the
            // horizontal axis to 10 degrees per unit, so h = 0.5 gives 5 degrees.
            wheels[0].steerAngle = MobileControls.instance.SteerVal * 12;
            wheels[1].steerAngle = MobileControls.instance.SteerVal * 12;
            wheels[2].steerAngle = MobileControls.instance.SteerVal * 12;
            wheels[3].steerAngle = MobileControls.instance.SteerVal * 12;
        }
        else
        {
            wheels[0].steerAngle = h * 10;
            wheels[1].steerAngle = h * 10;
            wheels[2].steerAngle = h * 10;
            wheels[3].steerAngle = h * 10;
        }
        #endregion

    }
    /// <summary>
    /// This is static, so once a camera trigger sets it, every PlayerMove instance sees it.
    /// </summary>
    public static bool CameraShift = false;
    // We can also read all cachedWheelTransform's and Override location and rotation per frame

    public void UpdateTyreMeshes()
    {
        Quaternion quat;
        Vector3 pos;
        // The loop bound comes from Meshes while wheels is indexed with it, so wheels needs at
        // least as many entries as Meshes.
        for (int i = 0; i < Meshes.Length; i++)
        {
            wheels[i].GetWorldPose(out pos, out quat);
            Meshes[i].transform.position = pos;
            Meshes[i].transform.rotation = quat;

        }

    }
    /// <summary>
    /// OnTriggerEnterEvent
    /// </summary>
    void OnTriggerEnter(Collider C)
    {
        // After the camera trigger, pitch easing starts after 1 second and the child box collider
        // stops being a trigger after 3 seconds.
        if (C.gameObject.tag == "CameraTrigger")
        {
            CameraShift = true;
            Invoke("ColliderDelay", 1f);
            Invoke("ColliderChange", 3);
        }
        // The first ground contact frees all rotation. The ragdoll and stand-up steps follow half
        // a second later in FinalSetup.
        if(C.gameObject.tag=="Ground" && Once == true)
        {
            Once = false;
            Rigidbody R = this.gameObject.GetComponent<Rigidbody>();
            R.constraints = RigidbodyConstraints.None;
            Invoke("FinalSetup", 0.5f);
        }
        // This path creates the ragdoll at once and never schedules the stand-up.
        if(C.gameObject.tag == "OnlyRag" && Once == true)
        {
            Once = false;
            Rigidbody R = this.gameObject.GetComponent<Rigidbody>();
            R.constraints = RigidbodyConstraints.None;
            CreateRageDoll();
        }
       
    }
    public void FinalSetup()
        {
        Rigidbody R = this.gameObject.GetComponent<Rigidbody>();
        // Rotation is frozen again before the ragdoll spawns.
        R.constraints = RigidbodyConstraints.FreezeRotation;
        CreateRageDoll();
        // Levels 3 and 4 end at the ragdoll. Other levels look up "RagHead" and stand the
        // character up after 1.5 seconds.
        if (ThirdPersonController.LevelNum != 3 && ThirdPersonController.LevelNum != 4)
        {
            RagHead = GameObject.Find("RagHead");
            Invoke("StandUpAnimDelay", 1.5f);
        }
    }
    public void StandUpAnimDelay()
    {
        if(Audio.instance)
        {
            Audio.instance.BGMusic(Audio.instance.CityAmigence);
        }
        Rag.SetActive(false);
        float tmpAngle = Vector3.Angle(Rag.transform.GetChild(0).transform.position, RagHead.transform.position) * Mathf.Rad2Deg;
        Quaternion rot = Quaternion.Euler(0f, tmpAngle, 0f);
        // The stand-up character spawns at the ragdoll's first child, after the ragdoll is hidden,
        // and the camera switches to follow it.
        ObjStandUp = Instantiate(StandUp, Rag.transform.GetChild(0).transform.position, Quaternion.identity);
        SmoothFollow.instance.CameraTarget(ObjStandUp.transform);
        ObjStandUp.name = "MainStandUp";
        FinalCamPanning = true;
        // The voice line plays at 0.9 seconds, and control passes to AfterRamp at 3.7 seconds.
        Invoke("IJustGotSound", 0.9f);
        Invoke("DelayPlayerStartAfterRamp", 3.7f);
    }
    void IJustGotSound()
    {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.IJustGot);
        }
    }
    public void DelayPlayerStartAfterRamp()
    {
        // AfterRamp receives the stand-up object before it is hidden.
        AfterRamp.instance.SetCharPosition(ObjStandUp);
        if(ObjStandUp)
        {
            ObjStandUp.SetActive(false);
        }
        // Disabling this component stops Update and FixedUpdate. The whole object is switched off
        // one second later.
        this.gameObject.GetComponent<PlayerMove>().enabled = false;
        Invoke("OFFTheObject", 1f);
    }
    public void OFFTheObject()
    {
            this.gameObject.SetActive(false);
    }
   
    public void DelayLevelComplete()
    {
        UIHandler.instance.CallLevelCompleteBg();
    }
    public void CreateRageDoll()
    {
        // The ragdoll spawns at the vehicle's position and rotation, and the camera follows it.
        Rag = Instantiate(RagdollPrefab, this.gameObject.transform.position, this.gameObject.transform.rotation);
        SmoothFollow.instance.CameraTarget(Rag.transform);
        Rag.name = "MainRagdoll";
        MainChar.gameObject.SetActive(false);
        RagDollOnce = true;
        // One second after the ragdoll, Freeze replaces the constraints with a lock on X position
        // only. This drops the rotation freeze set in FinalSetup.
        Invoke("Freeze", 1f);
    }
    public void Freeze()
    {
        Rigidbody R = this.gameObject.GetComponent<Rigidbody>();
        R.constraints = RigidbodyConstraints.FreezePositionX;
    }

    public void ColliderChange()
    {
        this.gameObject.GetComponentInChildren<BoxCollider>().isTrigger = false;
    }
    public void ColliderDelay()
    {
        CanRotate = true;
    }
    void OnCollisionEnter(Collision Col)
    {
        // This logs only for a collider named "Ground" that is hit before any ragdoll exists.
        if (Col.gameObject.name == "Ground" && RagDollOnce==false)
        {
            Debug.LogError("Ground");
        }
    }
}
