/*
 * Unlocks trophy buttons each time the panel is enabled, based on the saved trophy count. A count
 * of N makes buttons 1 through N interactable, while slot 0 is cleared in Start and never read.
 * Counts below 1 or above 12 unlock nothing.
 */
using UnityEngine;
using UnityEngine.UI;
public class TrophyHandler : MonoBehaviour
{
    public GameObject[] AllTrophys;
    // Use this for initialization
    void Start()
    {
        // Start runs after the first OnEnable, so the first check happens before this slot is
        // cleared; the loops begin at 1 and never touch it.
        AllTrophys[0] = null;
    }
    void OnEnable()
    {
        CheckForBadges();
    }

    /// <summary>
    /// Only sets interactable to true; nothing here turns a button back off.
    /// </summary>
    void CheckForBadges()
    {

        // At most one branch can match, since each compares the same count to a different value.
        if (AdsManager._PlayerprogressRef.TrophyCount == 1)
        {
            AllTrophys[1].GetComponent<Button>().interactable = true;
        }
        if (AdsManager._PlayerprogressRef.TrophyCount == 2)
        {

            // Example: a count of 3 reaches the third branch and enables AllTrophys[1], [2] and
            // [3]. The array needs at least count + 1 entries or the indexing throws.
            for (int i = 1; i <= 2; i++)
            {
                AllTrophys[i].GetComponent<Button>().interactable = true;

            }
        }
        if (AdsManager._PlayerprogressRef.TrophyCount == 3)
        {

            for (int i = 1; i <= 3; i++)
            {
                AllTrophys[i].GetComponent<Button>().interactable = true;
            }
        }
        if (AdsManager._PlayerprogressRef.TrophyCount == 4)
        {

            for (int i = 1; i <= 4; i++)
            {
                AllTrophys[i].GetComponent<Button>().interactable = true;
            }
        }
        if (AdsManager._PlayerprogressRef.TrophyCount == 5)
        {
            for (int i = 1; i <= 5; i++)
            {
                AllTrophys[i].GetComponent<Button>().interactable = true;
            }
        }
        if (AdsManager._PlayerprogressRef.TrophyCount == 6)
        {

            for (int i = 1; i <= 6; i++)
            {
                AllTrophys[i].GetComponent<Button>().interactable = true;
            }
        }
        if (AdsManager._PlayerprogressRef.TrophyCount == 7)
        {

            for (int i = 1; i <= 7; i++)
            {
                AllTrophys[i].GetComponent<Button>().interactable = true;
            }
        }
        if (AdsManager._PlayerprogressRef.TrophyCount == 8)
        {

            for (int i = 1; i <= 8; i++)
            {
                AllTrophys[i].GetComponent<Button>().interactable = true;
            }
        }
        if (AdsManager._PlayerprogressRef.TrophyCount == 9)
        {

            for (int i = 1; i <= 9; i++)
            {
                AllTrophys[i].GetComponent<Button>().interactable = true;
            }
        }
        if (AdsManager._PlayerprogressRef.TrophyCount == 10)
        {

            for (int i = 1; i <= 10; i++)
            {
                AllTrophys[i].GetComponent<Button>().interactable = true;
            }
        }
        if (AdsManager._PlayerprogressRef.TrophyCount == 11)
        {

            for (int i = 1; i <= 11; i++)
            {
                AllTrophys[i].GetComponent<Button>().interactable = true;
            }
        }
        if (AdsManager._PlayerprogressRef.TrophyCount == 12)
        {

            // At 12 the array must hold 13 entries, indices 0 to 12.
            for (int i = 1; i <= 12; i++)
            {
                AllTrophys[i].GetComponent<Button>().interactable = true;
            }
        }
    }
}
