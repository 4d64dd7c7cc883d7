/*
 * Holds the steps of the car entry and exit sequence. It rotates the door with iTween, plays door
 * and engine sounds, shows or hides the pause button, and hands control to AfterRamp when the car
 * starts or the player gets out.
 */
using UnityEngine;

public class CharEnter : MonoBehaviour {

    public GameObject CarDoor;
    // Use this for initialization
    void Start () {
	
	}
    private void PauseButtOn()
    {
        UIHandler.instance.Pausebutton.SetActive(true);
    }
    private void PauseButtOff()
    {
        UIHandler.instance.Pausebutton.SetActive(false);
    }
    public void DoorOpen()
    {
        // Swings the door to local y 70 over 0.4 s. The pause button returns one second later.
        iTween.RotateTo(CarDoor, iTween.Hash("y", 70, "time", 0.4f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
        CarDoorOpenSound();
        Invoke("PauseButtOn", 1);
    }
    public void DoorClose()
    {
        iTween.RotateTo(CarDoor, iTween.Hash("y", 0, "time", 0.2f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
        // The close sound is delayed half a second, which is after the 0.2 s swing has ended.
        Invoke("CarDoorCloseSound",.5f);
    }
    public void DelayTimeScale()
    {
        // A time scale of 0 also stops time-scaled Invoke delays and iTween motion until something
        // restores it.
        Time.timeScale = 0;
    }
    public void CarMove()
    {
        AfterRamp.instance.CarCanGo();
        Audio.instance.MenuGamePlay.clip = null;
        // Clearing the music clip and playing car clip 4 at half volume replaces the menu track
        // with the engine sound.
        Audio.instance.CarSoundClips(4);
        Audio.instance.CarSoundClipsAS.volume = .5f;
    }
    public void AfterDoorExit()
    {
        // Exiting restores city ambience and silences the car sound source.
        AfterRamp.instance.SnapingPositionRotation();
        PauseButtOff();
        Audio.instance.CarSoundClipsAS.clip = null;
        Audio.instance.BGMusic(Audio.instance.CityAmigence);
        Audio.instance.CarSoundClipsAS.volume = 0;
    }
    public void CarDoorOpenSound()
    {
        // GetInt returns 0 for a missing key, so the pointer and map marker are hidden unless Help
        // holds a negative value.
        if (PlayerPrefs.GetInt("Help") >= 0)
        {
            AfterRamp.instance.OutFitPointer.SetActive(false);
            AfterRamp.instance.MapUiMarker.SetActive(false);
        }
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.DoorOpen);
        }
        Audio.instance.PhoneRingAS.clip = null;
    }
    public void CarDoorCloseSound()
    {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.DoorClose);
        }
    }
}
