/*
 * ObjectiveNumbers holds four target counts. Objective exposes itself through a static instance
 * set in Awake. It holds the ObjectiveData whose list and min/max ranges LevelCompleteHandler
 * reads. Start subscribes to RemoteSettings.Updated, and OnDestroy removes that handler. On each
 * update the remote "MissionsData" JSON goes through the MissionData setter, which replaces
 * objectiveData.
 */
using System;
using UnityEngine;

[Serializable]
public class ObjectiveNumbers
{
    public int CoinsCount = 0;
    public int TreesCount = 0;
    public int PolesCount = 0;
    public int BenchsCount = 0;
}

public class Objective : MonoBehaviour
{
    public static Objective instance { get; private set; }

    void Awake()
    {
        instance = this;
    }

    public ObjectiveData objectiveData;

    void Start()
    {
        Debug.Log(" :: " + JsonUtility.ToJson(objectiveData));

        RemoteSettings.Updated += HandleRemoteUpdate;
    }

    void OnDestroy()
    {
        RemoteSettings.Updated -= HandleRemoteUpdate;
    }

    private void HandleRemoteUpdate()
    {
         // When the key is missing, the default is the current data as JSON, so the data is
         // rebuilt unchanged.
         MissionData =
             RemoteSettings.GetString("MissionsData", JsonUtility.ToJson(objectiveData));
    }

    public string MissionData
    {
        get
        {
            return JsonUtility.ToJson(objectiveData);
        }

        set
        {
            ObjectiveData inputMission = ScriptableObject.CreateInstance<ObjectiveData>();

            // Fills a new instance. Fields missing from the JSON keep that instance's defaults,
            // not the old objectiveData values.
            JsonUtility.FromJsonOverwrite(value.Trim(), inputMission);

            objectiveData = inputMission;

            Debug.Log("Got data from remote settings :: " + objectiveData.objectives.Count + " :: " + objectiveData.coinsCountMin);
        }
    }
}
