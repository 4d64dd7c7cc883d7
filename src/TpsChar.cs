/*
 * Third-person player character. It tracks health and revival over Photon RPCs, unlocks cars by
 * the hours passed since a stored first-run time, and detects parked vehicles by raycasting
 * forward from the chest. In multiplayer, setup and most of Update run only for the locally owned
 * view. Looking at a collider named C1 to C17 except C12, or C100, stores it in static fields and
 * shows the play button; OnLetsGo then activates that vehicle's first child.
 */
using UnityEngine;
using UnityEngine.UI;
using CoverShooter;
using System;

public class TpsChar : MonoBehaviour
{

	public GameObject Chest,PlayButton,Pet,DummyPetPos;
	/// <summary>
	/// Set by FindHitObj from the latest matching raycast hit and read by OnLetsGo, so a vehicle
	/// must have been looked at first.
	/// </summary>
	public static GameObject FinalVehName;
	public static Vector3 FinalVehTransform;
	public static Quaternion FinalVehRotation;
	public Image Img;
	public Animator Anim;
	public static TpsChar instance;
	public GameObject[] PetPoints;
	/// <summary>
	/// Hit points from 0 to 100; the health bar's x scale is this value times 0.01.
	/// </summary>
	public int HealthAmount = 100;
	public GameObject HealthBar;
	public GameObject HealthBarPivot;
	[SerializeField] TextMesh playerNameDisplay;
	private Transform playerCamera;
	/// <summary>
	/// Cached in Awake; every RPC send goes through it.
	/// </summary>
	PhotonView photonView;
	bool isDead;
	public bool CanFollow;
	GameObject Obj;
	/// <summary>
	/// Hours since the stored first-run time, read once in Start.
	/// </summary>
	double FinalHours;
	float Dis;
	RaycastHit hit;
	bool Click;

	/// <summary>
	/// True only when Photon is connected and this object has a PhotonView that the local client
	/// owns.
	/// </summary>
	public bool IsMyPlayer
	{
		get
		{
			if (PhotonNetwork.connected == false || GetComponent<PhotonView> () == false || GetComponent<PhotonView> ().isMine == false)
				return false;
			return true;
		}
	}
	void Awake()
	{
		photonView = GetComponent<PhotonView> ();
		if (MenuManager.IsMultiplayer) {
			if (!IsMyPlayer) {
				return;
			}
		}
		// Seeds the flag so that Start records the first-run time exactly once.
		if (!PlayerPrefs.HasKey ("FirstTimeCal")) {
			PlayerPrefs.SetInt ("FirstTimeCal", 0);
		}
	}
	void Start ()
	{
		playerCamera = ThirdPersonCamera.instance.transform;
		if (MenuManager.IsMultiplayer) {
			if (!IsMyPlayer) {
				return;
			}
			SetPlayerName ();
		}
		// In multiplayer this is set only for the local player, so revive calls through instance
		// reach that character.
		instance = this;
		if (PlayerPrefs.GetInt ("FirstTimeCal") == 0) {
			StartTimer ();
			PlayerPrefs.SetInt ("FirstTimeCal", 1);
		}
		FinalHours = GetTimer ();
		// After 24 hours car 2 unlocks, and car 3 needs 48 hours with car 2 already unlocked; for
		// example, 30 hours unlocks only car 2.
		if(FinalHours >= 24)
		{
			AdsManager._PlayerprogressRef.Car2Id = 1;
			AdsManager.SaveData();
		}
		if (FinalHours >= 48 && AdsManager._PlayerprogressRef.Car2Id == 1) {
			AdsManager._PlayerprogressRef.Car3Id = 1;
			AdsManager.SaveData();
		}
	}

	void Update ()
	{
		if (HealthBar != null) {
			// Every copy, remote players included, turns its health bar toward the local camera.
			HealthBar.transform.LookAt (playerCamera);
		}
		// The P and C keys are checked before the ownership return and carry their own test, so
		// they work offline or for the owner only.
		if (Input.GetKeyDown (KeyCode.P) && (!MenuManager.IsMultiplayer || IsMyPlayer)) {
			RevivePlayer ();
		}
		if (Input.GetKeyDown (KeyCode.C) && (!MenuManager.IsMultiplayer || IsMyPlayer)) {
			gameObject.GetComponent<Animator> ().SetTrigger ("TakeGun");
			Debug.LogError ("GunPickPup");
		}
		if (MenuManager.IsMultiplayer) {
			if (!IsMyPlayer) {
				return;
			}
		}
		// M unlocks car 2 and saves.
		if (Input.GetKeyDown (KeyCode.M)) {
			AdsManager._PlayerprogressRef.Car2Id = 1;
			AdsManager.SaveData ();
		}
		Debug.DrawRay (Chest.transform.position, transform.forward, Color.cyan);
		// Hits within 1.5 units ahead are matched by collider name, and a hit on an unlisted name
		// leaves the play button as it was. With no hit, the button hides and character swapping
		// is allowed again.
		if (Physics.Raycast (Chest.transform.position, transform.forward, out hit, 1.5f)) {
			FindHitObj (hit.collider.name);
		} else {
			PlayButton.SetActive (false);
			if (AfterRamp.instance) {
				AfterRamp.instance.CharSwapButtonCheck (true);
			}
		}
	}

	/// <summary>
	/// Stores the current local time as text in the current culture's format, which GetTimer parses
	/// back.
	/// </summary>
	public static void StartTimer ()
	{
		DateTime CurrTime;
		CurrTime = System.DateTime.Now;
		PlayerPrefs.SetString ("CarsCal", CurrTime.ToString ());
	}

	public void DecreaseHealth (string tag)
	{
		// A hit tagged AI_Head does 100 damage and anything else does 30, sent to all clients and
		// buffered for players who join later.
		if (tag.Equals ("AI_Head")) {
			photonView.RPC ("HealthDamage", PhotonTargets.AllBuffered, 100);	
		} else {
			photonView.RPC ("HealthDamage", PhotonTargets.AllBuffered, 30);	
		}
	}

	[PunRPC]
	public void HealthDamage (int Amount)
	{
		// Dead characters ignore further damage.
		if (!GetComponent<CharacterMotor> ().IsAlive)
			return;
		
		// Health is clamped to 0; for example, from 100, three 30-point hits leave 10 and a fourth
		// gives 0. At 0 the character is marked dead, and only the owner schedules the revive
		// popup 2 seconds later.
		if (HealthAmount > 0) {
			HealthAmount -= Amount;
			HealthAmount = Mathf.Max (0, HealthAmount);
			HealthBarPivot.transform.localScale = new Vector3 (HealthAmount * 0.01f, 1f, 1f);
		}
		if (HealthAmount == 0) {
			Debug.LogError ("PlayerDead");
			isDead = true;
			GetComponent<CharacterMotor> ().IsAlive = false;
			if (photonView.isMine) {
				Invoke ("RespawnPopUpDelay",2);
			}
		}
	}

	public void RespawnPopUpDelay(){
		UIHandler.instance.CallRevivePopUp ();
	}

	public void RevivePlayer ()
	{
		// Restores full health and the alive state on every client, buffered like damage.
		photonView.RPC ("RPC_RevivePlayer", PhotonTargets.AllBuffered);
	}

	[PunRPC]
	private void RPC_RevivePlayer ()
	{
		HealthAmount = 100;
		HealthBarPivot.transform.localScale = new Vector3 (1f, 1f, 1f);
		GetComponent<CharacterMotor> ().IsAlive = true;
	}

	public void SetPlayerName ()
	{
		// Shows the saved player name above this character on all clients, including later
		// joiners.
		photonView.RPC ("RPC_SetPlayerName", PhotonTargets.AllBuffered, AdsManager._PlayerprogressRef.PlayerName);
	}

	[PunRPC]
	private void RPC_SetPlayerName (string playerName)
	{
		playerNameDisplay.text = playerName;
	}

	public static double GetTimer ()
	{

		// Falls back to the current time when nothing is stored, which gives about 0 hours; a time
		// stored 30 hours ago returns about 30.0.
		DateTime CurrTimer = DateTime.Parse (PlayerPrefs.GetString ("CarsCal", System.DateTime.Now.ToString ()));
		TimeSpan timeDiffer = System.DateTime.Now.Subtract (CurrTimer);
		return timeDiffer.TotalHours;
	}

	public void FindHitObj (string S)
	{
		// Every listed name runs the same steps, while default and unlisted names such as C12 do
		// nothing.
		switch (S) {
		default:
			break;
		// Keeps the hit object with its position and rotation at the moment it was seen, and
		// blocks character swapping while the play button is up.
		case "C100":
			PlayButton.SetActive (true);
			AfterRamp.instance.CharSwapButtonCheck(false);
			FinalVehName = hit.collider.gameObject;
			FinalVehTransform = hit.collider.transform.position;
			FinalVehRotation = hit.collider.transform.rotation;
			break;
		case "C1":
			PlayButton.SetActive (true);
			AfterRamp.instance.CharSwapButtonCheck(false);
			FinalVehName = hit.collider.gameObject;
			FinalVehTransform = hit.collider.transform.position;
			FinalVehRotation = hit.collider.transform.rotation;
			break;
		case "C2":
			PlayButton.SetActive (true);
			AfterRamp.instance.CharSwapButtonCheck(false);
			FinalVehName = hit.collider.gameObject;
			FinalVehTransform = hit.collider.transform.position;
			FinalVehRotation = hit.collider.transform.rotation;
			break;
		case "C3":
			PlayButton.SetActive (true);
			AfterRamp.instance.CharSwapButtonCheck(false);
			FinalVehName = hit.collider.gameObject;
			FinalVehTransform = hit.collider.transform.position;
			FinalVehRotation = hit.collider.transform.rotation;
			break;
		case "C4":
			PlayButton.SetActive (true);
			FinalVehName = hit.collider.gameObject;
			AfterRamp.instance.CharSwapButtonCheck(false);
			FinalVehTransform = hit.collider.transform.position;
			FinalVehRotation = hit.collider.transform.rotation;
			break;
		case "C5":
			PlayButton.SetActive (true);
			AfterRamp.instance.CharSwapButtonCheck(false);
			FinalVehName = hit.collider.gameObject;
			FinalVehTransform = hit.collider.transform.position;
			FinalVehRotation = hit.collider.transform.rotation;
			break;
		case "C6":
			PlayButton.SetActive (true);
			AfterRamp.instance.CharSwapButtonCheck(false);
			FinalVehName = hit.collider.gameObject;
			FinalVehTransform = hit.collider.transform.position;
			FinalVehRotation = hit.collider.transform.rotation;
			break;
		case "C7":
			PlayButton.SetActive (true);
			AfterRamp.instance.CharSwapButtonCheck(false);
			FinalVehName = hit.collider.gameObject;
			FinalVehTransform = hit.collider.transform.position;
			FinalVehRotation = hit.collider.transform.rotation;
			break;
		case "C8":
			PlayButton.SetActive (true);
			AfterRamp.instance.CharSwapButtonCheck(false);
			FinalVehName = hit.collider.gameObject;
			FinalVehTransform = hit.collider.transform.position;
			FinalVehRotation = hit.collider.transform.rotation;
			break;
		case "C9":
			PlayButton.SetActive (true);
			AfterRamp.instance.CharSwapButtonCheck(false);
			FinalVehName = hit.collider.gameObject;
			FinalVehTransform = hit.collider.transform.position;
			FinalVehRotation = hit.collider.transform.rotation;
			break;
		case "C10":
			PlayButton.SetActive (true);
			AfterRamp.instance.CharSwapButtonCheck(false);
			FinalVehName = hit.collider.gameObject;
			FinalVehTransform = hit.collider.transform.position;
			FinalVehRotation = hit.collider.transform.rotation;
			break;
		case "C11":
			PlayButton.SetActive (true);
			AfterRamp.instance.CharSwapButtonCheck(false);
			FinalVehName = hit.collider.gameObject;
			FinalVehTransform = hit.collider.transform.position;
			FinalVehRotation = hit.collider.transform.rotation;
			break;
		case "C13":
			PlayButton.SetActive (true);
			AfterRamp.instance.CharSwapButtonCheck(false);
			FinalVehName = hit.collider.gameObject;
			FinalVehTransform = hit.collider.transform.position;
			FinalVehRotation = hit.collider.transform.rotation;
			break;
		case "C14":
			PlayButton.SetActive (true);
			AfterRamp.instance.CharSwapButtonCheck(false);
			FinalVehName = hit.collider.gameObject;
			FinalVehTransform = hit.collider.transform.position;
			FinalVehRotation = hit.collider.transform.rotation;
			break;
		case "C15":
			PlayButton.SetActive (true);
			AfterRamp.instance.CharSwapButtonCheck(false);
			FinalVehName = hit.collider.gameObject;
			FinalVehTransform = hit.collider.transform.position;
			FinalVehRotation = hit.collider.transform.rotation;
			break;
		case "C16":
			PlayButton.SetActive (true);
			AfterRamp.instance.CharSwapButtonCheck(false);
			FinalVehName = hit.collider.gameObject;
			FinalVehTransform = hit.collider.transform.position;
			FinalVehRotation = hit.collider.transform.rotation;
			break;
		case "C17":
			PlayButton.SetActive (true);
			AfterRamp.instance.CharSwapButtonCheck(false);
			FinalVehName = hit.collider.gameObject;
			FinalVehTransform = hit.collider.transform.position;
			FinalVehRotation = hit.collider.transform.rotation;
			break;
		}
	}

	/// <summary>
	/// Uses the vehicle chosen when the play button was shown.
	/// </summary>
	public void OnLetsGo(){
		FinalVehName.transform.GetChild (0).gameObject.SetActive (true);
		AfterRamp.instance.CharParent.SetActive(false);
	}

	/// <summary>
	/// Each press toggles between weapon input 1 with the shoot interface on and weapon input 0
	/// with it off; the first press selects 1.
	/// </summary>
	public void OnGunClick(){
		Click = !Click;
		if (Click) {
			Debug.LogError ("Aim");
			gameObject.GetComponent<CharacterMotor> ().InputWeapon (1);
			UIHandler.instance.ShootInterCheck (true);
		} else {
			Debug.LogError ("NoAim");
			gameObject.GetComponent<CharacterMotor> ().InputWeapon (0);
			UIHandler.instance.ShootInterCheck (false);
		}
	}
}
