using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The outfit store's canvas: shows which item of which category was last put on.
/// </summary>
public class CustomCanvas : MonoBehaviour
{
    public static CustomCanvas instance;
    public Text SelectedItemText;

    void Awake()
    {
        instance = this;
    }

    public void WatchVideoClickOnCust(string category, int index)
    {
        SelectedItemText.text = category.Replace("Click", "") + " " + (index + 1);
    }
}
