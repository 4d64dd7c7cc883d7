// Stand-in for Photon PUN classic (the multiplayer service). No game server is rebuilt: the game
// runs alone, as in PUN's offline mode. Instantiate makes a local copy of the named Resources
// prefab (a blank placeholder "Name(Clone)" where there is none), carrying a PhotonView, and an RPC
// calls the [PunRPC] method of that name on the components of the view's GameObject.
using System;
using System.Linq;
using UnityEngine;

public enum PhotonTargets { All, Others, MasterClient, AllBuffered, OthersBuffered, AllViaServer, AllBufferedViaServer }

[AttributeUsage(AttributeTargets.Method)]
public sealed class PunRPC : Attribute { }

public class PhotonPlayer
{
    public string NickName = "Player";
    public bool IsLocal = true;
}

public static class PhotonNetwork
{
    public static bool connected => false;
    public static bool inRoom => false;
    public static bool offlineMode = true;
    public static readonly PhotonPlayer player = new PhotonPlayer();

    public static bool LeaveRoom(bool becomeInactive = true) => false;

    public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, byte group)
    {
        GameObject prefab = Resources.Load<GameObject>(prefabName);
        GameObject go;
        if (prefab)
        {
            go = UnityEngine.Object.Instantiate(prefab, position, rotation);
            go.SetActive(true);
        }
        else
        {
            go = new GameObject(prefabName.Replace('\\', '/').Split('/').Last() + "(Clone)") { isPlaceholder = true };
            go.transform.position = position;
            go.transform.rotation = rotation;
        }
        if (!go.GetComponent<PhotonView>()) go.AddComponent<PhotonView>();
        return go;
    }

    public static void Destroy(GameObject go) => UnityEngine.Object.Destroy(go);
}

public class PhotonView : MonoBehaviour
{
    public bool isMine => true;

    public void RPC(string methodName, PhotonTargets target, params object[] parameters) => Send(methodName, parameters);
    public void RPC(string methodName, PhotonPlayer target, params object[] parameters) => Send(methodName, parameters);

    void Send(string methodName, object[] parameters)
    {
        foreach (MonoBehaviour m in GetComponents<MonoBehaviour>())
            if (Runtime.HasMethod(m, methodName)) Runtime.Call(m, methodName, parameters);
    }
}

public static class Extensions
{
    public static PhotonView GetPhotonView(this GameObject go) => go.GetComponent<PhotonView>();
    public static bool Contains(this int[] target, int nr) => target != null && Array.IndexOf(target, nr) >= 0;
}
