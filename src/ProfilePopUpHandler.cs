/*
 * Runs a tabbed profile panel. Each time it is enabled it opens tab 0, shows the saved player name
 * and hides the language pop-up, which comes back when the panel is disabled. Tabs and their
 * buttons are paired by index in two parallel arrays.
 */
using UnityEngine;
using UnityEngine.UI;


public class ProfilePopUpHandler : MonoBehaviour
{
    public GameObject[] AllHandlers;
    public GameObject[] AllButtons;
    public Text Name;

    private void OnEnable()
    {
        OnButtonClick(0);
        Name.text = AdsManager._PlayerprogressRef.PlayerName;
        MenuHandler.instance.LanguagePopUp.SetActive(false);
    }
    void Start()
    {
      
    }
    private void OnDisable()
    {
        MenuHandler.instance.LanguagePopUp.SetActive(true);
    }
    /// <summary>
    /// Shows only the handler at index n and makes its button non-interactable, so the open tab
    /// cannot be clicked again. AllButtons must be at least as long as AllHandlers. An n outside
    /// the range hides every tab and leaves every button clickable.
    /// </summary>
    public void OnButtonClick(int n)
    {
        for(int i =0;i<AllHandlers.Length;i++)
        {
            if (i == n)
            {
                AllHandlers[i].SetActive(true);
                AllButtons[i].GetComponent<Button>().interactable = false;

            }
            else
            {
                AllHandlers[i].SetActive(false);
                AllButtons[i].GetComponent<Button>().interactable = true;
            }
        }
    }
    public void OnBackClick()
    {
        this.gameObject.SetActive(false);
    }
}
