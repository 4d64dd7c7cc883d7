/*
 * Teleport trigger that destroys its whole root hierarchy 15 seconds after start. A vehicle whose
 * root is tagged Player is moved to the ramp start point and given a closer camera. A collider
 * tagged Tps instead saves progress if needed and loads the VehicleSelection scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RampTeleportTrigger : MonoBehaviour
{
    private void Start()
    {
        Invoke("TeleportOff",15.0f) ;
    }
    private void OnTriggerEnter(Collider Col)
    {
        // The entry sound plays for any collider that enters, so a Tps collider triggers it a
        // second time below.
        if(Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.TeleportEntryClip);   
        }
        if (Col.gameObject.transform.root.tag == "Player")
        {
            AfterRamp.instance.FadeInOutObj.SetActive(true);
            CrashlyticsHandler.TrackCustomEvent("CarEnterdIntoTeleport", null);
            AfterRamp.instance.RccCamera.GetComponent<RCC_Camera>().TPSDistance = 2.78f;
            AfterRamp.instance.RccCamera.GetComponent<RCC_Camera>().TPSHeight = 1.54f;
            // Moving the root object carries all of the vehicle's children with it.
            Col.gameObject.transform.root.gameObject.transform.position = AfterRamp.instance.RampStartingPoint.transform.position;
            Col.gameObject.transform.root.gameObject.transform.rotation = AfterRamp.instance.RampStartingPoint.transform.rotation;
        }
        if (Col.gameObject.tag == "Tps")
        {
            if (Audio.instance)
            {
                Audio.instance.OnButtonClick(Audio.instance.TeleportEntryClip);
            }
            CrashlyticsHandler.TrackCustomEvent("ThirdPersonEnterdIntoTeleport", null);
            AfterRamp.instance.FadeInOutObj.SetActive(true);
            // PlayerSaving is cleared and written out only when it was 1.
            if(AdsManager._PlayerprogressRef.PlayerSaving==1)
            {
                AdsManager._PlayerprogressRef.PlayerSaving = 0;
                AdsManager.SaveData();
            }
            SceneManager.LoadScene("VehicleSelection");
        }
    }
    /// <summary>
    /// Called by the Invoke in Start, and removes the trigger together with its topmost parent.
    /// </summary>
    public void TeleportOff()
    {
        Destroy(this.gameObject.transform.root.gameObject);
    }
}
