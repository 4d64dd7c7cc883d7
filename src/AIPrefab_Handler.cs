using UnityEngine;

/// <summary>
/// The enemy fighters a fight scene can spawn: tutorial, regular and boss.
/// </summary>
public class AIPrefab_Handler : MonoBehaviour
{
    public static AIPrefab_Handler myScript;
    public GameObject[] mg_TutoChar;
    public GameObject[] mg_AIPrefabs;
    public GameObject[] mg_BossPrefabs;

    void Awake()
    {
        myScript = this;
    }
}
