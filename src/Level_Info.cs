/*
 * Holds per-level settings and starts a level's enemies: one-by-one levels spawn through
 * Instantiate_AIChar, while at-a-time levels spawn a waiting group and set a formation. The boss
 * index is then set from the selected level number.
 */
using UnityEngine;

public class Level_Info : MonoBehaviour 
{
    public enum e_LevelType
    {
		One_By_One,
		At_A_Time
	}
	public e_LevelType m_LevelType;
    public bool mb_BossLevel;
    [HideInInspector]
    public int mi_BossIndex;
    public static Level_Info myScript;
    public int mi_TotalAIChar;
    public float mf_LevelTime;
	[Header("AI_Power of this Level")]
	public int mi_AIPower;
    void Awake()
    {
        myScript = this;
    }
    /// <summary>
    /// Called by GameManager.GameMode_Story on the level object picked by the selected level index.
    /// </summary>
    public void StartLevel()
    {
		if (m_LevelType == e_LevelType.One_By_One) {
			AIChar_Generator.myScript.Instantiate_AIChar ();
		} else if(m_LevelType == e_LevelType.At_A_Time) {
			AIChar_Generator.myScript.InstantiateWaiting_AIChar ();
			AIChar_Generator.myScript.AfterAIDeath_Formation ();
		}
        Check_BossChar();
        print("THis is : " + mi_TotalAIChar);
    }
    /// <summary>
    /// Levels 10, 20 and 30 map to boss indices 0, 1 and 2. Any other level leaves mi_BossIndex
    /// unchanged.
    /// </summary>
    private void Check_BossChar()
    {
        if (PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) == 10)
        {
            mi_BossIndex = 0;
        }
        else if (PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) == 20)
        {
            mi_BossIndex = 1;
        }
        else if (PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) == 30)
        {
            mi_BossIndex = 2;
        }
    }
	// Update is called once per frame
	void Update () 
	{

	}
}
