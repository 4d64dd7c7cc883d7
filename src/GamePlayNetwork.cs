using UnityEngine;

/// <summary>
/// Switches objects on and off for every player of a match. Alone, the switch is local.
/// </summary>
public class GamePlayNetwork : MonoBehaviour
{
    public static GamePlayNetwork Instance;
    public GameObject MyPlayerController;

    void Awake()
    {
        Instance = this;
    }

    public void OnActiveStateChange(PhotonView view, bool state)
    {
        view.gameObject.SetActive(state);
    }

    public void OnActiveStateChange(PhotonView view, bool state, Vector3 position, Quaternion rotation)
    {
        view.transform.position = position;
        view.transform.rotation = rotation;
        view.gameObject.SetActive(state);
    }

    /// <summary>The local character is shown or hidden, as customization opens and closes.</summary>
    public void OnCurrentPlayerActiveStateChange(bool state)
    {
        Debug.Log("Current player active " + state);
    }
}
