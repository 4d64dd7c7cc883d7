using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's lines in the chosen language. The lines ship in Resources/Languages.json, one table
/// per language by key; a language without a line for a key shows the English one.
/// </summary>
public class LanguageHandler : MonoBehaviour
{
    public static LanguageHandler Instance;
    /// <summary>The languages in the order of the language pop-up's buttons.</summary>
    public static string[] Languages = { "English" };

    static Dictionary<string, Dictionary<string, string>> lines;

    void Awake()
    {
        Instance = this;
    }

    public void SetLanguageIndex(int index)
    {
        PlayerPrefs.SetInt("LanguageIndex", index);
        PlayerPrefs.Save();
    }

    public static string GetCurrentLanguageText(string key)
    {
        if (lines == null)
        {
            lines = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, string>>>(Resources.Load<TextAsset>("Languages").text);
        }
        int index = PlayerPrefs.GetInt("LanguageIndex");
        string line;
        if (index < Languages.Length && lines.TryGetValue(Languages[index], out Dictionary<string, string> table) && table.TryGetValue(key, out line))
        {
            return line;
        }
        return lines["English"].TryGetValue(key, out line) ? line : key;
    }
}
