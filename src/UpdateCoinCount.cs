/*
 * Mirrors the global coin total into a Text and rewrites it only when the total changes. The -1
 * start makes the first frame write, unless coins equal -1.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdateCoinCount : MonoBehaviour {

    public Text _CoinText;
    int currentCoinVal = -1;

    void OnAwake()
    {
        currentCoinVal = StaticVariables.iTotalCoins;
        _CoinText.text = currentCoinVal.ToString();
    }

    void Update()
    {
        if (currentCoinVal != StaticVariables.iTotalCoins)
        {
            currentCoinVal = StaticVariables.iTotalCoins;
            _CoinText.text = currentCoinVal.ToString();
        }
    }
}
