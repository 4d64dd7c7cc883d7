/*
 * Stores, as an editable asset, a list of objectives plus minimum and maximum counts for coins,
 * trees, poles and benches.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "ObjectiveData", menuName = "Objectives", order = 1)]
public class ObjectiveData : ScriptableObject
{
    public List<ObjectiveNumbers> objectives;
    public int coinsCountMin;
    public int coinsCountMax;
    public int treesCountMin;
    public int treesCountMax;
    public int polesCountMin;
    public int polesCountMax;
    public int benchesCountMin;
    public int benchesCountMax;
}
