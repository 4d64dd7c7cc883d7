/*
 * When the popup is enabled, its animated elements pop in one after another and the cash label
 * shows the current balance. Selling pays a one-time 5000 cash reward, saves that in player
 * progress, and removes the current vehicle. It then places the on-foot character at the sell
 * trigger and points the map and minimap at it.
 */
using UnityEngine;
using UnityEngine.UI;


public class SellPopUpHandler : MonoBehaviour
{
    public Text TotalCash;
    public GameObject[] anims;
    public string FightClub = " Use the teleport & go to fight club.";

    void OnEnable()
    {
        // Each element starts 0.15 s after the previous one, so three elements get delays of 0,
        // 0.15 and 0.3 s.
        float delay = 0;
        for (int i = 0; i < anims.Length; i++)
        {
            iTween.ScaleFrom(anims[i], iTween.Hash("scale", Vector3.zero, "time", 0.5, "delay", delay, "easeType", iTween.EaseType.easeOutBack));
            delay += 0.15f;
        }
        TotalCash.text = CostsManager.GetAvaliableCash().ToString();
    }

    public void OnSellClick()
    {
        // SellCar works as a once-only flag: it is set to 1 and saved on the first sale, so later
        // clicks do nothing.
        if (AdsManager._PlayerprogressRef.SellCar == 0)
        {
            
            CostsManager.AddCash(5000);
           
            AdsManager._PlayerprogressRef.SellCar = 1;
            AdsManager.SaveData();
            // With the Help preference nonzero and MissionsCount at exactly 1, the count jumps to
            // 3, skipping ahead two missions.
            if(PlayerPrefs.GetInt("Help") != 0)
            {
                if (AdsManager._PlayerprogressRef.MissionsCount == 1)
                {
                    AdsManager._PlayerprogressRef.MissionsCount += 2;
                    AdsManager.SaveData();
                }
            }




            AfterRamp.instance.SellCarObj.SetActive(false);
            Debug.LogError(AfterRamp.CurrentPlayer);
            // The vehicle is destroyed before CurrentPlayer is reassigned further down.
            Destroy(AfterRamp.CurrentPlayer);
            AfterRamp.instance.RccCanvas.SetActive(false);
            AfterRamp.instance.RccCamera.SetActive(false);
            AfterRamp.instance.FadeInOutObj.SetActive(true);
            UIHandler.instance.Pausebutton.SetActive(false);
            AfterRamp.IsPlayerIn = false;
            AfterRamp.instance.CharParent.SetActive(true);
            AfterRamp.instance.SellTrigger.GetComponent<BoxCollider>().enabled = false;
            AfterRamp.instance.NextMissionDisplayStripObj.SetActive(true);
            AfterRamp.instance.NextMissionDisplayStripObj.transform.GetChild(1).GetComponent<Text>().text = LanguageHandler.GetCurrentLanguageText("Usetheteleportgotofightclub");
            // AfterRamp's OffNextMissionDisplay hides the mission strip again after 5 seconds.
            AfterRamp.instance.Invoke("OffNextMissionDisplay",5);
            NotNow();
            // An existing character is reused and moved to the sell trigger's pose; otherwise
            // InstantiatePlayer spawns one there. In both cases CurrentPlayer is then read from
            // CharObj.
            if (AfterRamp.instance.CharObj != null)
            {
                AfterRamp.instance.CharObj.SetActive(true);
                AfterRamp.instance.CharObj.transform.position = AfterRamp.instance.SellTrigger.transform.position;
                AfterRamp.instance.CharObj.transform.rotation = AfterRamp.instance.SellTrigger.transform.rotation;
            }
            else
            {
                AfterRamp.instance.InstantiatePlayer(AfterRamp.instance.SellTrigger.transform.position, AfterRamp.instance.SellTrigger.transform.rotation);
            }
            AfterRamp.CurrentPlayer = AfterRamp.instance.CharObj;
            // The map and minimap follow the new on-foot player instead of the destroyed vehicle.
            MapCanvasController.Instance.playerTransform = AfterRamp.CurrentPlayer.transform;
            MiniMapCamera.Instance.Target = AfterRamp.CurrentPlayer.transform;
            BigCodeLibHandler.Instance.ShowToast("congratulations 5000 Cash Added Successfully");



            // Refreshes AfterRamp's cash display so it includes the 5000 reward.
            AfterRamp.instance.UpdateTotalCash();

        }
    }

    public void NotNow()
    {
        gameObject.SetActive(false);
    }
}
