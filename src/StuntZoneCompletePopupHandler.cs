/*
 * Shows the stunt zone result. It pops the pieces in, queues the level-complete ad, turns the
 * coins collected into a cash reward and pays it, and shows the vehicle name panel with its first
 * two children hidden. Its buttons go back to vehicle selection or start the next stunt on foot.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class StuntZoneCompletePopupHandler : MonoBehaviour
{
    public Text RewardCashTxt;
    private int RewardCash;
    public Text TotalCashTxt;
    public GameObject[] anims;

    void OnEnable()
    {
        float delay = 0;
        for (int i = 0; i < anims.Length; i++)
        {
            iTween.ScaleFrom(anims[i], iTween.Hash("scale", Vector3.zero, "time", .5, "delay", delay, "easeType", iTween.EaseType.easeOutBack));
            delay = delay + .15f;
        }

        AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelComplete, AdsManager.Instance.levelCompleteAdDelay, 2);


        // Tiers: up to 19 coins pays 500, 20 to 30 pays 1000, 31 to 40 pays 2000, and 41 or more
        // pays 5000. For example, 25 coins pays 1000.
        if (CoinCollect.StuntZoneCoinCollect <= 19)
        {
            RewardCash = 500;
        }
        else if (CoinCollect.StuntZoneCoinCollect <= 30)
        {
            RewardCash = 1000;
        }
        else if (CoinCollect.StuntZoneCoinCollect <= 40)
        {
            RewardCash = 2000;
        }
        else if (CoinCollect.StuntZoneCoinCollect >= 41)
        {
            RewardCash = 5000;

        }

        RewardCashTxt.text = RewardCash.ToString();
        // Paid on every enable, so each showing adds the reward again.
        CostsManager.AddCash(RewardCash);
        TotalCashTxt.text = CostsManager.GetAvaliableCash().ToString();

        TpsChar.FinalVehName.SetActive(true);
        TpsChar.FinalVehName.transform.GetChild(0).gameObject.SetActive(false);
        TpsChar.FinalVehName.transform.GetChild(1).gameObject.SetActive(false);
    }

    public void OnhomeClick()
    {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }

        AfterRamp.instance.FadeInOutObj.SetActive(true);
        if (Audio.instance)
        {
            Audio.instance.MenuGamePlay.mute=true;
        }
        SceneManager.LoadScene("VehicleSelection");
    }

    public void OnNextStuntClick()
    {
        // Destroys the vehicle and makes the character the current player. The coin count is
        // cleared so the next run starts in the 500 tier.
        Destroy(AfterRamp.CurrentPlayer);
        AfterRamp.CurrentPlayer = AfterRamp.instance.CharObj;

        AdsManager.Instance.SetStatus(ReachedPage.InGame, 2);
        CoinCollect.StuntZoneCoinCollect = 0;
        AfterRamp.instance.AllowCharacter();
        UIHandler.instance.Pausebutton.SetActive(false);
        UIHandler.instance.StuntZoneCompletePopUp.SetActive(false);
    }


}
