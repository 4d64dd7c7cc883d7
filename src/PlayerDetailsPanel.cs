using UnityEngine;

/// <summary>
/// Asks a new player for a name and saves it in the progress record.
/// </summary>
public class PlayerDetailsPanel : MonoBehaviour
{
    public static PlayerDetailsPanel Instance;
    public GameObject Panel;

    void Awake()
    {
        Instance = this;
    }

    public void Open()
    {
        Panel.SetActive(true);
    }

    /// <summary>The name field's end of edit; an empty name is not taken.</summary>
    public void SetPlayerName(string name)
    {
        if (string.IsNullOrEmpty(name) || name.Trim().Length == 0)
        {
            return;
        }
        AdsManager._PlayerprogressRef.PlayerName = name.Trim();
        AdsManager.SaveData();
        if (MenuHandler.instance)
        {
            MenuHandler.instance.BigBoss.text = AdsManager._PlayerprogressRef.PlayerName;
        }
        Panel.SetActive(false);
    }
}
