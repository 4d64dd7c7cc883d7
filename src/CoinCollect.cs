/*
 * Handles a spinning coin pickup. On contact with the local player it counts a coin, plays a
 * sound, advances a two-stage help quest stored in PlayerPrefs, hides the coin, floats a cash mesh
 * upward and rearms after 100 seconds. Child 0 is the spinning coin, child 2 the rising cash mesh,
 * and children 1 and 3 switch on and off with collection.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinCollect : MonoBehaviour
{
    /// <summary>
    /// The coin turns at twice this many degrees per second.
    /// </summary>
    public float RotateSpeed;
    GameObject SpinningCoin;
    /// <summary>
    /// Static, so all coins add to one running count; nothing here resets it.
    /// </summary>
    public static int StuntZoneCoinCollect;
    void Awake()
    {
        // Seeds each help-quest key with 0 only if it is missing, so saved progress survives.
        // Every coin runs this, but only the first write has any effect.
        if (!PlayerPrefs.HasKey("HelpCoinCollect"))
        {
            PlayerPrefs.SetInt("HelpCoinCollect", 0);
        }
        if(!PlayerPrefs.HasKey("OnlyCoins"))
        {
            PlayerPrefs.SetInt("OnlyCoins", 0);
        }
        if (!PlayerPrefs.HasKey("OnlyDinoCoins"))
        {
            PlayerPrefs.SetInt("OnlyDinoCoins", 0);
        }
        if (!PlayerPrefs.HasKey("PlayerEnterdDinoZone"))
        {
            PlayerPrefs.SetInt("PlayerEnterdDinoZone", 0);
        }
        if (!PlayerPrefs.HasKey("DinoCoinCollect"))
        {
            PlayerPrefs.SetInt("DinoCoinCollect", 0);
        }
    }

    void Start()
    {
        SpinningCoin = transform.GetChild(0).gameObject;
    }

    void LateUpdate()
    {
        if (SpinningCoin)
        {
            SpinningCoin.transform.Rotate(Vector3.up, 2 * RotateSpeed * Time.deltaTime);
        }
    }

    void OnTriggerEnter(Collider Col)
    {
        // Either a Player or a Tps tag collects the coin.
        if (Col.gameObject.tag == "Player" || Col.gameObject.tag == "Tps") //CHANGED FROM NAME TO TAG FOR MULTIPLAYER INFLUENCE
        {
            if (MenuManager.IsMultiplayer)
            {
                // In multiplayer, other players' characters and vehicles are ignored.
                if (Col.GetComponent<TpsChar>() && !Col.GetComponent<TpsChar>().IsMyPlayer)
                    return;

                if (Col.transform.root.GetComponent<AiTargetChange>() && !Col.transform.root.GetComponent<AiTargetChange>().IsMyPlayer)
                    return;
            }

            StuntZoneCoinCollect += 1;
            print("PlayerCollected");
            if (Audio.instance)
            {
                Audio.instance.OnButtonClick(Audio.instance.CoinCollectClip);
            }
            // The help quest advances only while Help is 0.
            if (PlayerPrefs.GetInt("Help") == 0)
            {
                // Stage one, before the dino zone is entered, gives 100 per coin. The tenth coin
                // makes HelpCoinCollect 10, shows "1000 /1000", pays 1000 and closes the stage.
                if (PlayerPrefs.GetInt("OnlyCoins") == 0 && PlayerPrefs.GetInt("PlayerEnterdDinoZone") == 0)
                {
                    PlayerPrefs.SetInt("HelpCoinCollect", PlayerPrefs.GetInt("HelpCoinCollect") + 1);
                    int CollectCoin = (PlayerPrefs.GetInt("HelpCoinCollect")) * 100;
                    AfterRamp.instance.HelpCoinsInfoTxt.text = CollectCoin + " /1000";
                    if ((PlayerPrefs.GetInt("HelpCoinCollect")) * 100 >= 1000)
                    {
                        CostsManager.AddCash(CollectCoin);
                        UIHandler.instance.CallHelpCashComplete();
                        PlayerPrefs.SetInt("OnlyCoins", 1);
                        // The collected cash buys the dino world's entry pass.
                        AdsManager._PlayerprogressRef.CanEnterDinoWorld = true;
                        AdsManager.SaveData();
                    }
                }
                // The coin that closes stage one also reaches this check, so it shows the reminder
                // straight away.
                if (PlayerPrefs.GetInt("OnlyCoins") == 1 && PlayerPrefs.GetInt("PlayerEnterdDinoZone") == 0)
                {
                    AdsManager.Instance.ShowToast("Enter DinoWorld to complete help");
                }
                // Stage two, inside the dino zone, needs one coin and pays 5000.
                if (PlayerPrefs.GetInt("OnlyCoins") == 1 && PlayerPrefs.GetInt("OnlyDinoCoins") == 0 && PlayerPrefs.GetInt("PlayerEnterdDinoZone") == 1)
                {
                    PlayerPrefs.SetInt("DinoCoinCollect", PlayerPrefs.GetInt("DinoCoinCollect") + 1);
                    AfterRamp.instance.HelpDinoCashInfoTxt.text = PlayerPrefs.GetInt("DinoCoinCollect").ToString() + " /1";
                    if (PlayerPrefs.GetInt("DinoCoinCollect") >= 1)
                    {
                        CostsManager.AddCash(5000);
                        PlayerPrefs.SetInt("OnlyDinoCoins", 1);
                        UIHandler.instance.CallDinoCashComplete();
                    }
                }
            }
            // The coin is hidden and its collider disabled rather than destroyed, so ResetAll can
            // rearm it.
            transform.GetChild(0).GetComponent<MeshRenderer>().enabled = false;
            GetComponent<BoxCollider>().enabled = false;
            transform.GetChild(1).gameObject.SetActive(true);
            transform.GetChild(2).gameObject.SetActive(true);
            if (transform.GetChild(2).gameObject.GetComponent<MeshRenderer>())
            {
                transform.GetChild(2).gameObject.GetComponent<MeshRenderer>().enabled = true;
            }


            // The cash mesh copies the collector's rotation.
            transform.GetChild(2).transform.rotation = Col.gameObject.transform.rotation;
            transform.GetChild(3).gameObject.SetActive(false);
            // The cash mesh rises 5 units over 1 s, then CashMeshOff on this coin hides its
            // renderer.
            iTween.MoveTo(transform.GetChild(2).gameObject, iTween.Hash("y", (transform.GetChild(2).transform.position.y) + 5, "time", 1, "easetype", iTween.EaseType.linear, "oncomplete", "CashMeshOff", "OnCompleteTarget", gameObject));
            // The coin becomes collectable again after 100 s, whether or not the level has moved
            // on.
            Invoke("ResetAll", 100);
            // Each pickup also lowers AfterRamp's coins target count.
            AfterRamp.instance.TargetDecrement(TargetType.Coins);
        }
    }
    /// <summary>
    /// Undoes every change made on pickup: the coin shows, the collider is back, children 1 and 2
    /// are off and child 3 is on.
    /// </summary>
    void ResetAll()
    {
        transform.GetChild(0).GetComponent<MeshRenderer>().enabled = true;
        GetComponent<BoxCollider>().enabled = true;
        transform.GetChild(1).gameObject.SetActive(false);
        transform.GetChild(2).gameObject.SetActive(false);
        transform.GetChild(3).gameObject.SetActive(true);
    }
    public void CashMeshOff()
    {
        if (transform.GetChild(2).gameObject.GetComponent<MeshRenderer>())
        {
            transform.GetChild(2).gameObject.GetComponent<MeshRenderer>().enabled = false;
        }
    }
}
