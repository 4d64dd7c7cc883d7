using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The "Loading" scene between two fights (retry after a level complete, upgrade after a fail):
/// takes the player back to the selected level, in the theme the fight club door picks for it.
/// </summary>
public class FightLoading : MonoBehaviour
{
    void Start()
    {
        SceneManager.LoadScene(MyGamePrefs.Themes[PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) % MyGamePrefs.Themes.Length]);
    }
}
