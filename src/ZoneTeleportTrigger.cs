using UnityEngine;

/// <summary>
/// Teleports 3, 4, 6 and 7 of the teleport pop-up (Car, Home, FightClub and CarRamp): sends the
/// player, or anything tagged "Tps", to that zone's start point, which AfterRamp holds.
/// </summary>
public class ZoneTeleportTrigger : MonoBehaviour
{
    public int TeleportNo;

    void Start()
    {
        // The trigger's whole root is destroyed after 15 s, used or not.
        Invoke("TeleportOff", 15);
    }
    GameObject StartingPoint()
    {
        switch (TeleportNo)
        {
            case 3: return AfterRamp.instance.CarZoneStartingPoint;
            case 4: return AfterRamp.instance.HomeStartingPos;
            case 6: return AfterRamp.instance.FightZoneStartingPos;
            default: return AfterRamp.instance.RampTeleportStartingPoint;
        }
    }
    private void OnTriggerEnter(Collider Col)
    {
        if (Col.gameObject.transform.tag == "Player" || Col.gameObject.tag == "Tps")
        {
            if (Audio.instance)
            {
                Audio.instance.OnButtonClick(Audio.instance.TeleportEntryClip);
            }
            AfterRamp.instance.FadeInOutObj.SetActive(true);
            // A car moves with its whole root; a character moves itself.
            Transform traveller = Col.gameObject.tag == "Tps" ? Col.gameObject.transform : Col.gameObject.transform.root;
            Transform point = StartingPoint().transform;
            traveller.position = point.position;
            traveller.rotation = point.rotation;
        }
    }
    public void TeleportOff()
    {
        Destroy(gameObject.transform.root.gameObject);
    }
}
