/*
 * Keeps one sound player alive across scene loads and checks the saved Audio preference before
 * every playback. Awake sets the preference to 1 if it is missing. Start sets the listener volume
 * to 0 or 1 from it, keeps the first instance and destroys any later copy. Each play method
 * assigns a clip to its own source and plays it only when the preference is 1.
 */
using UnityEngine;


public class Audio : MonoBehaviour
{
	public static Audio instance;

	public AudioSource MenuGamePlay,ButtonClick,VehicleSound,HeavyBreathAudioSo,PoliceSirenAudioSource,CarSoundClipsAS,PhoneRingAS;
	public AudioClip Menu, ButtonClip, CameraPosChangeClip, PlayerSafe, GlassBrake, GamePlay, CityAmigence, DoorOpen, DoorClose, HeavyBreathClip, IJustGot, PoliceSirenClip,TeleportEntryClip,KunkleBreakClip,
		YawnClip,CoinCollectClip,SavePointClip,RexClip,CompClip,SpinoClip,PhoneRingClip,MaleShout,FemaleShout;
	
	public AudioClip[] AllVehicleClips,CarSongClips;
	
	void Awake()
	{
		if(!PlayerPrefs.HasKey("Audio"))
		{
			PlayerPrefs.SetInt("Audio", 1);
		}
	}
	
	void Start ()
	{
		// Stored values other than 0 and 1 leave the listener volume unchanged.
		if(PlayerPrefs.GetInt("Audio") == 0)
		{
			AudioListener.volume = 0;
		}
		if(PlayerPrefs.GetInt("Audio") == 1)
		{
			AudioListener.volume = 1;
		}

		if (instance == null)
		{
			// The instance is assigned in Start, not Awake, so other objects' Awake methods still
			// see it as null.
			instance = this;
			DontDestroyOnLoad(gameObject);		
		}
		else
		{
			Destroy(gameObject);	
		}
		
	}
	
	public void BGMusic(AudioClip clip)
	{
		if(PlayerPrefs.GetInt("Audio") == 1)
		{
			MenuGamePlay.clip=clip;
			MenuGamePlay.Play();
		}
	}
	
	/// <summary>
	/// This shares the ButtonClick source with OnButtonClick, so a shout and a click cut each other
	/// off.
	/// </summary>
	public void Shout(AudioClip clip)
	{
		if(PlayerPrefs.GetInt("Audio") == 1)
		{
           ButtonClick.clip=clip;
		   ButtonClick.Play();
		}
	}
	
	public void PhoneRingPlay(AudioClip clip)
	{
		if(PlayerPrefs.GetInt("Audio") == 1)
		{
			PhoneRingAS.clip=clip;
			PhoneRingAS.Play();
		}
	}
 
	
	public void Heavy(AudioClip clip)
	{
		if(PlayerPrefs.GetInt("Audio") == 1)
		{
			HeavyBreathAudioSo.clip=clip;
			HeavyBreathAudioSo.Play();
		}
	}
	
	public void OnButtonClick(AudioClip clip)
	{
		if(PlayerPrefs.GetInt("Audio")==1)
		{
			ButtonClick.clip=clip;
			ButtonClick.Play();
		}
	}
	
	
	public void CarSoundClips(int Num)
	{
		if(PlayerPrefs.GetInt("Audio")==1)
		{
            // Num must be a valid index into CarSongClips.
            CarSoundClipsAS.clip=CarSongClips[Num];
			CarSoundClipsAS.Play();
		}
	}
	
	public void VehicleSoundPlay(int N)
	{
		if(PlayerPrefs.GetInt("Audio")==1)
		{
			// N must be a valid index into AllVehicleClips.
			VehicleSound.clip=AllVehicleClips[N];
			VehicleSound.Play();
		}
	}
}
