/*
 * Handles a saved-progress popup. Continuing shows the loading page and loads the single-player or
 * multiplayer city scene. Declining clears the saving flag, saves and hides the popup.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SavingPopUpHandler : MonoBehaviour
{

    public GameObject LoadingPage;
    void Start()
    {

    }
    public void OnContinueClick()
    {

        LoadingPage.SetActive(true);
        if(!MenuManager.IsMultiplayer)
        {
            SceneManager.LoadScene("City _PlayerCust");

        }
        else
        {
            SceneManager.LoadScene("City _PlayerCust_MultiplayerPrefab");
        }
    }
    public void OnNoClick()
    {
        AdsManager._PlayerprogressRef.PlayerSaving = 0;
        AdsManager.SaveData();
        gameObject.SetActive(false);
    }
}
