/*
 * Spawns enemy AI characters for a fight and decides which side each enters from and which way it
 * faces. Set_AIPos copies the player and the two fight positions from other singletons and zeroes
 * the spawn count. Each Instantiate_AIChar call then picks a side with Check_InsPosition, creates
 * one character chosen by game mode and count, and turns it with Check_CharRotation. mg_InsPos,
 * mb_LeftAI, mb_RightAI and _iInsAICount are shared by these steps, so the side has to be set
 * before the rotation runs. InstantiateWaiting_AIChar and BossGenerate add to InstatiateAI's lists
 * instead of setting mg_CurrentAIChar.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class AIChar_Generator : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to this instance, so other scripts reach the generator through it; it stays
    /// null until an instance has run Awake, and a later instance replaces an earlier one.
    /// </summary>
    public static AIChar_Generator myScript;
    GameObject mg_InsPos;
    public GameObject mg_CurrentAIChar;
    /// <summary>
    /// Check_InsPosition and InstantiateWaiting_AIChar set one of this pair true and the other
    /// false; while both are false, as before the first spawn, Check_CharRotation changes nothing.
    /// </summary>
    public bool mb_LeftAI;
    public bool mb_RightAI;
    public GameObject AI_FightPosR;
    public GameObject AI_FightPosL;
    /// <summary>
    /// Counts spawns since Set_AIPos: Story and Tutorial compare it with the level's total, while
    /// Survival and TimerAttack reset it to zero when a boss appears.
    /// </summary>
    int _iInsAICount;
    [HideInInspector]
    public GameObject mg_Player;
    public Image im_HealthBar;

    int _iRandomval;

    private int temppos = 0;

    // Awake
    void Awake()
    {
        myScript = this;
    }

    // Use this for initialization
    void Start()
    {
    }

    /// <summary>
    /// Needs the PlayArea_Controller and FightPlayerController singletons to exist; calling it
    /// before a round restarts the count and gives Check_CharRotation the current fight positions.
    /// </summary>
    public void Set_AIPos()
    {
        mg_Player = PlayArea_Controller.myScript.MyPlayer;
        AI_FightPosR = FightPlayerController.myScript.AI_FightPosR.gameObject;
        AI_FightPosL = FightPlayerController.myScript.AI_FightPosL.gameObject;
        _iInsAICount = 0;
    }

    /// <summary>
    /// Both calls go through Invoke by method name, so GoToWaitPos runs at 0.1 s, before Attack at
    /// 0.5 s; a renamed target only fails at run time.
    /// </summary>
    public void AfterAIDeath_Formation()
    {
        InstatiateAI.Instance.Invoke("GoToWaitPos", 0.1f);
        InstatiateAI.Instance.Invoke("Attack", 0.5f);
    }

    public void Instantiate_AIChar()
    {
        Check_InsPosition();
        if (GameManager.myScript.GameMode == GameManager.GameModes.Tutorial)
        {
            Debug.Log("Total AI Count : " + Level_Manager.myScript.mg_Levels[PlayerPrefs.GetInt(MyGamePrefs.Selected_Level)].GetComponent<Level_Info>().mi_TotalAIChar);
            // With a level total of 3, the first three calls each spawn a random tutorial prefab
            // and the fourth schedules Tween_In after 1.5 s instead.
            if (_iInsAICount < Level_Manager.myScript.mg_Levels[PlayerPrefs.GetInt(MyGamePrefs.Selected_Level)].GetComponent<Level_Info>().mi_TotalAIChar)
            {
                _iRandomval = Random.Range(0, AIPrefab_Handler.myScript.mg_TutoChar.Length);
                _iInsAICount++;
                mg_CurrentAIChar = Instantiate(AIPrefab_Handler.myScript.mg_TutoChar[_iRandomval].gameObject, mg_InsPos.transform.position, Quaternion.identity);
            }

            else if (GameManager.myScript.GameMode == GameManager.GameModes.Tutorial)
            {
                Tween_Tutorial.myScript.Invoke("Tween_In", 1.5f);
            }
        }

        if (GameManager.myScript.GameMode == GameManager.GameModes.Story)
        {
            if (_iInsAICount < Level_Manager.myScript.mg_Levels[PlayerPrefs.GetInt(MyGamePrefs.Selected_Level)].GetComponent<Level_Info>().mi_TotalAIChar)
            {
                _iRandomval = Random.Range(0, AIPrefab_Handler.myScript.mg_AIPrefabs.Length);
                _iInsAICount++;
                mg_CurrentAIChar = Instantiate(AIPrefab_Handler.myScript.mg_AIPrefabs[_iRandomval].gameObject, mg_InsPos.transform.position, Quaternion.identity);
            }

            else if (Level_Manager.myScript.mg_Levels[PlayerPrefs.GetInt(MyGamePrefs.Selected_Level)].GetComponent<Level_Info>().mb_BossLevel)
            {
                // Story moves from regular characters to one boss to completion; the boss flag is
                // cleared on both Level_Info.myScript and the selected level, so the next call
                // reaches the completion branch instead of making a second boss.
                Level_Info.myScript.mb_BossLevel = false;
                Level_Manager.myScript.mg_Levels[PlayerPrefs.GetInt(MyGamePrefs.Selected_Level)].GetComponent<Level_Info>().mb_BossLevel = false;
                int iBossIndex = Level_Manager.myScript.mg_Levels[PlayerPrefs.GetInt(MyGamePrefs.Selected_Level)].GetComponent<Level_Info>().mi_BossIndex;
                mg_CurrentAIChar = Instantiate(AIPrefab_Handler.myScript.mg_BossPrefabs[iBossIndex].gameObject, mg_InsPos.transform.position, Quaternion.identity);
                PlayArea_Controller.myScript.Panel_BossBar.SetActive(true);
            }

            else if ((GameManager.myScript.m_GameState != GameManager.e_GameState.LevelComplete) && (GameManager.myScript.m_GameState != GameManager.e_GameState.LevelFail))
            {
                // The state check lets completion run once: after LevelComplete is set, later
                // calls do nothing, and a failed level is left as it is.
                GameManager.myScript.m_GameState = GameManager.e_GameState.LevelComplete;
                if (GameManager.myScript.GameMode == GameManager.GameModes.Tutorial)
                {
                    Tween_Tutorial.myScript.Invoke("Tween_In", 1.5f);
                }

                else
                {
                    GameManager.myScript.Call_LC();
                }
            }
        }

        else if (GameManager.myScript.GameMode == GameManager.GameModes.Survival || GameManager.myScript.GameMode == GameManager.GameModes.TimerAttack)
        {
            // Both random indices are drawn on every call, though only one is used. With
            // mi_BossCharIndex 4, calls one to three spawn regular characters, the fourth spawns a
            // random boss and resets the counter, and the cycle repeats without a limit.
            _iRandomval = Random.Range(0, AIPrefab_Handler.myScript.mg_AIPrefabs.Length);
            int iBossRandval = Random.Range(0, AIPrefab_Handler.myScript.mg_BossPrefabs.Length);
            _iInsAICount++;
            if (_iInsAICount == SurvivalMode_Handler.myScript.mi_BossCharIndex)
            {
                _iInsAICount = 0;
                mg_CurrentAIChar = Instantiate(AIPrefab_Handler.myScript.mg_BossPrefabs[iBossRandval].gameObject, mg_InsPos.transform.position, Quaternion.identity);
            }

            else
            {

                mg_CurrentAIChar = Instantiate(AIPrefab_Handler.myScript.mg_AIPrefabs[_iRandomval].gameObject, mg_InsPos.transform.position, Quaternion.identity);
            }
        }
        // Only mb_LeftAI and mb_RightAI decide facing here; Check_InsPosition sets them with the
        // spawn point.
        Check_CharRotation();
    }

    public void BossGenerate()
    {
        Check_InsPosition();

        if (Level_Manager.myScript.mg_Levels[PlayerPrefs.GetInt(MyGamePrefs.Selected_Level)].GetComponent<Level_Info>().mb_BossLevel)
        {
            Level_Manager.myScript.mg_Levels[PlayerPrefs.GetInt(MyGamePrefs.Selected_Level)].GetComponent<Level_Info>().mb_BossLevel = false;
            int iBossIndex = Level_Manager.myScript.mg_Levels[PlayerPrefs.GetInt(MyGamePrefs.Selected_Level)].GetComponent<Level_Info>().mi_BossIndex;
            InstatiateAI.Instance.AttackingAI.Add(Instantiate(AIPrefab_Handler.myScript.mg_BossPrefabs[iBossIndex].gameObject, mg_InsPos.transform.position, Quaternion.identity));
        }
    }

    /// <summary>
    /// Story level 0 always uses the right, Tutorial level 0 uses the right once (temppos then
    /// stays 1) and the left afterwards, and every other case picks at random.
    /// </summary>
    private void Check_InsPosition()

    {

        if (PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) == 0 && GameManager.myScript.GameMode == GameManager.GameModes.Story)
        {
            mg_InsPos = GameManager.myScript.mg_RightPos;
            mb_RightAI = true;
            mb_LeftAI = false;
        }

        else
            if (PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) == 0 && GameManager.myScript.GameMode == GameManager.GameModes.Tutorial)
        {
            if (temppos == 0)
            {
                mg_InsPos = GameManager.myScript.mg_RightPos;
                mb_RightAI = true;
                mb_LeftAI = false;
                temppos = 1;
            }
            else
            {
                mg_InsPos = GameManager.myScript.mg_LeftPos;
                mb_LeftAI = true;
                mb_RightAI = false;
            }
        }


        else
        {
            // Random.Range with int arguments leaves out the upper bound, so iTemp is 0 to 9 and
            // the five even values pick the left, an even chance for each side.
            int iTemp = Random.Range(0, 10);
            if (iTemp % 2 == 0)
            {
                mg_InsPos = GameManager.myScript.mg_LeftPos;
                mb_LeftAI = true;
                mb_RightAI = false;
            }
            else
            {
                mg_InsPos = GameManager.myScript.mg_RightPos;
                mb_RightAI = true;
                mb_LeftAI = false;
            }
        }
    }

    /// <summary>
    /// Right-side characters are turned 180 degrees about Y; each side gets its own fight position,
    /// so the prefab must carry AIChar_Handler.
    /// </summary>
    private void Check_CharRotation()
    {
        if (mb_RightAI)
        {
            mg_CurrentAIChar.transform.rotation = Quaternion.Euler(0, 180f, 0);
            mg_CurrentAIChar.GetComponent<AIChar_Handler>().AI_FightPos = AI_FightPosR;
        }
        else if (mb_LeftAI)
        {
            mg_CurrentAIChar.transform.rotation = Quaternion.Euler(0, 0, 0);
            mg_CurrentAIChar.GetComponent<AIChar_Handler>().AI_FightPos = AI_FightPosL;
        }
    }

    /// <summary>
    /// Spawns Level_Info.myScript.mi_TotalAIChar characters at once, each on a random side, at
    /// InstatiateAI's R_AI or L_AI point rather than mg_InsPos; Count - 1 reaches the character
    /// just added.
    /// </summary>
    public void InstantiateWaiting_AIChar()
    {
        for (int i = 0; i < Level_Info.myScript.mi_TotalAIChar; i++)
        {
            _iRandomval = Random.Range(0, AIPrefab_Handler.myScript.mg_AIPrefabs.Length);
            int iTemp = Random.Range(0, 10);
            if (iTemp % 2 == 0)
            {
                mg_InsPos = GameManager.myScript.mg_LeftPos;
                mb_LeftAI = true;
                mb_RightAI = false;
            }
            else
            {
                mg_InsPos = GameManager.myScript.mg_RightPos;
                mb_RightAI = true;
                mb_LeftAI = false;
            }
            _iInsAICount++;
            if (mb_RightAI)
            {
                InstatiateAI.Instance.RIGHTAI.Add(Instantiate(AIPrefab_Handler.myScript.mg_AIPrefabs[_iRandomval].gameObject, InstatiateAI.Instance.R_AI.transform.position, Quaternion.identity));
                InstatiateAI.Instance.RIGHTAI[InstatiateAI.Instance.RIGHTAI.Count - 1].GetComponent<AIChar_Handler>().AI_FightPos = AI_FightPosR;
                InstatiateAI.Instance.RIGHTAI[InstatiateAI.Instance.RIGHTAI.Count - 1].transform.rotation = Quaternion.Euler(0, 180f, 0);
            }
            else if (mb_LeftAI)
            {
                InstatiateAI.Instance.LEFTAI.Add(Instantiate(AIPrefab_Handler.myScript.mg_AIPrefabs[_iRandomval].gameObject, InstatiateAI.Instance.L_AI.transform.position, Quaternion.identity));
                InstatiateAI.Instance.LEFTAI[InstatiateAI.Instance.LEFTAI.Count - 1].GetComponent<AIChar_Handler>().AI_FightPos = AI_FightPosL;
                InstatiateAI.Instance.LEFTAI[InstatiateAI.Instance.LEFTAI.Count - 1].transform.rotation = Quaternion.Euler(0, 0, 0);
            }
        }
    }

    void Assign_Health()
    {
        // Image.fillAmount is clamped to 0–1, so a health value of 1.5 shows a full bar.
        im_HealthBar.fillAmount = mg_CurrentAIChar.GetComponent<AIChar_Handler>().mf_Health;
    }
}
