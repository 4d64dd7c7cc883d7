/*
 * Counts stunt gates and fills an obstacle-hit bar for the stunt zone car. Each gate shows a
 * rising text for a second, and a full bar ends the zone.
 */
using UnityEngine;

public class StuntZoneCarCollision : MonoBehaviour
{
    /// <summary>
    /// Static, so the count carries over between cars until something resets it.
    /// </summary>
    public static int StuntCount = 0;
    public GameObject HealthBar;
    public GameObject ApperText;
    // Start is called before the first frame update
    void Start()
    {
        // Each run is driven in a new car, and starts from an empty bar.
        HealthBar.transform.localScale = new Vector3(0, HealthBar.transform.localScale.y, HealthBar.transform.localScale.z);
    }

    void OnTriggerEnter(Collider Coll)
    {
        if (Coll.gameObject.tag == "StuntTask")
        {
            // Counts up to 6. From then on each gate goes to OnTaskComplete instead.
            if (StuntCount <= 5)
            {

                StuntCount++;
                ApperText.SetActive(true);
                // Rises 5 units from its current height, so it climbs further on each gate.
                iTween.MoveTo(ApperText, iTween.Hash("y", ApperText.transform.position.y + 5f, "time", 0.5f, "easetype", iTween.EaseType.linear));
                Invoke("TextOff", 1);
            }
            else
            {
                OnTaskComplete();
            }
        }
    }

    public void TextOff()
    {
        ApperText.SetActive(false);
    }

    public void OnTaskComplete()
    {
        if (PlayerPrefs.GetInt("Help") != 0)
        {
        }
    }

    void OnCollisionEnter(Collision Col)
    {
        if (Col.gameObject.tag == "StuntZoneObstacles")
        {
            // Grows by 0.1 per hit, so from Start's empty bar about ten hits reach 1. Each hit
            // after that calls the completion again.
            HealthBar.transform.localScale = HealthBar.transform.localScale + new Vector3(0.1f, 0, 0);
            if (HealthBar.transform.localScale.x >= 1)
            {
                UIHandler.instance.CallStuntZoneComplete();
            }

        }
    }

}
