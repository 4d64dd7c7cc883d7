/*
 * Tracks a car's health and drives a fire effect and repair prompts as the health falls. Each hit
 * from an object tagged HealthDamage, or from one whose root has that tag, costs 5 health. In
 * multiplayer only the owning client counts damage, and RPCs copy the particle changes to every
 * client; in single player the effect is changed directly. After health reaches zero, a fade and
 * then the retry screen follow on delayed Invoke calls, and ResetAllHealthAndDamage restores full
 * health.
 */
using UnityEngine;
using System;

public class AiTargetChange : MonoBehaviour
{
	
	/// <summary>
	/// ChangeTargetPositions indexes this array with Random.Range, so it must not be empty.
	/// </summary>
	public GameObject[] TargetPoints;
	public GameObject Target;
	/// <summary>
	/// Health starts at 20 and drops 5 per hit: 15, 10, 5, 0. The 10 and 5 thresholds are met on
	/// the second and third hits. At this step size the 2 threshold is first met together with 0,
	/// on the fourth hit.
	/// </summary>
	public int Health=20;
	public GameObject FireParticle;
	public static AiTargetChange instance;
	public GameObject particleEffect;


	PhotonView photonview;
	/// <summary>
	/// False when offline, when no PhotonView is attached, or when another client owns the view.
	/// </summary>
	public bool IsMyPlayer
	{
		get
		{
			if (!PhotonNetwork.connected || photonview == null || photonview.isMine == false)
			{
				return false;
			}
			return true;
		}
	}

	void Awake()
	{
		photonview = GetComponent<PhotonView>();
	}
	void Start ()
	{
		particleEffect = FireParticle;
		// Remote copies lose their driving, camera and enter/exit components, so only the owner
		// controls the car.
		if(MenuManager.IsMultiplayer && IsMyPlayer == false)
        {
		Destroy(GetComponent<RCC_CarControllerV3>());
		Destroy(GetComponent<RCC_CameraConfig>());
		Destroy(GetComponent<RCC_EnterExitCar>());
		}
		// Every copy overwrites this static in Start, so the copy that starts last is the one that
		// instance refers to.
		instance = this;
	}
	
	public void ChangeTargetPositions()
	{
		// The integer Range excludes its upper bound, so it picks an index from 0 to Length-1.
		GameObject TargetPos=TargetPoints[UnityEngine.Random.Range(0,TargetPoints.Length)];
		   Target.transform.position = TargetPos.transform.position;
		   Target.transform.rotation = TargetPos.transform.rotation;
	   }
	
	public void OnCollisionEnter(Collision Col)
    {
		// Copies owned by other clients ignore collisions, so only the owner counts a hit.
		if(MenuManager.IsMultiplayer && IsMyPlayer == false)
			return;

		
		Debug.LogError(Col.gameObject.tag);
	  if(Col.gameObject.tag== "HealthDamage" || Col.gameObject.transform.root.tag=="HealthDamage")
	  {
		  Health-=5;
		  Debug.LogError("Health");
	   // The thresholds are separate ifs, not else-if, so at 0 health every block below runs in
	   // the same call.
	   if(Health<=10)
	   {
		RCC_DashboardInputs.instance.CarExitButton.GetComponent<UnityEngine.UI.Button>().interactable = false;
		 AfterRamp.instance.RepairCarHelp.SetActive(true);
             if(!MenuManager.IsMultiplayer)
			 particleEffect.SetActive(true);
			 else
			 photonview.RPC("RPC_EnableParticles",PhotonTargets.All);
		}
		// At 5 or less, emission is switched on and the second child's particles grow to 0.8; the
		// next block raises them to 1.2.
		if(Health<=5)
		{
		  UIHandler.instance.CallRepairPopUp();
               if(!MenuManager.IsMultiplayer)
               {
			   var em=particleEffect.GetComponent<ParticleSystem>();
              em.enableEmission=true;
              particleEffect.transform.GetChild(1).GetComponent<ParticleSystem>().startSize=0.8f;
			   }
			   else
			   photonview.RPC("RPC_ChangeParticleSize",PhotonTargets.All,0.8f);
		}

		if(Health<=2)
		{
            if(!MenuManager.IsMultiplayer)
			particleEffect.transform.GetChild(1).GetComponent<ParticleSystem>().startSize=1.2f;
			else
			photonview.RPC("RPC_ChangeParticleSize",PhotonTargets.All,1.2f);
		}
		if(Health <= 0)
		{
            Debug.LogError("FailBg");
           
          // Invoke finds these methods by name, so renaming DelayFade or Delay stops them from
          // being called.
          Invoke("DelayFade",0.5f);
          Invoke("Delay",1.5f);
		}
			}
	
	}
	
	 public void Delay()
	 {
          UIHandler.instance.CallTryAgainBg();
	 }
	 	
		 public void DelayFade()
	 {
		AfterRamp.instance.FadeInOutObj.SetActive(true);
	 }

	 /// <summary>
	 /// In multiplayer the reset goes through an RPC, so every copy restores health to 20, sets the
	 /// particle size back to 0.56 and hides the effect.
	 /// </summary>
	 public void ResetAllHealthAndDamage()
	 {
		 if(!MenuManager.IsMultiplayer)
		 {
		particleEffect.transform.GetChild(1).GetComponent<ParticleSystem>().startSize=0.56f;
			 particleEffect.SetActive(false);
			 Health=20;
		 }
         else
		 photonview.RPC("RPC_ResetHealth",PhotonTargets.All);
	 }
	 [PunRPC]
	 void RPC_ResetHealth()
	 {
		 particleEffect.transform.GetChild(1).GetComponent<ParticleSystem>().startSize=0.56f;
			 particleEffect.SetActive(false);
			 Health=20;
	 }
	 [PunRPC]
	 void RPC_EnableParticles()
	 {
		 particleEffect.SetActive(true);
	 }
	 [PunRPC]
	 void RPC_ChangeParticleSize(float size)
	 {
		 // Emission is switched on here as well, which matches what the local path does at the 5
		 // threshold.
		 var em=particleEffect.GetComponent<ParticleSystem>();
              em.enableEmission=true;
              particleEffect.transform.GetChild(1).GetComponent<ParticleSystem>().startSize=size;
	 }
}
