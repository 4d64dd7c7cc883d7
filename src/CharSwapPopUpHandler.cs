/*
 * Hides the lock overlays on the character-swap popup each time it opens, based on the player's
 * progress flags.
 */
using UnityEngine;

public class CharSwapPopUpHandler : MonoBehaviour
{
    public GameObject BlueJaintBlur;
    public GameObject SpiderBlur;
    public GameObject RockManBlur;
    private void OnEnable()
    {
        Debug.LogError(AdsManager._PlayerprogressRef.BlueJaint + "Num");
        // A value of exactly 1 means unlocked; this method only hides overlays and never shows
        // them again.
        if (AdsManager._PlayerprogressRef.SpiderLady == 1)
        {
            SpiderBlur.SetActive(false);
        }
        if (AdsManager._PlayerprogressRef.RockMan == 1)
        {
            RockManBlur.SetActive(false);
        }
        if (AdsManager._PlayerprogressRef.BlueJaint == 1)
        {
            BlueJaintBlur.SetActive(false);
        }
        // The unlock-all flag hides every overlay regardless of the individual flags.
        if (AdsManager._PlayerprogressRef.UnlockAllSuperHeros == 1)
        {
            SpiderBlur.SetActive(false);
            RockManBlur.SetActive(false);
            BlueJaintBlur.SetActive(false);
        }
    }
    void Start()
    {

    }
}
