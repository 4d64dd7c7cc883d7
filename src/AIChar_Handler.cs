using UnityEngine;

/// <summary>
/// An enemy fighter. Once the fight starts it walks to its fight post and attacks the player at
/// intervals; hits lower its health (0 to 1) and at 0 it dies, counts as a kill and the next enemy
/// is called.
/// </summary>
public class AIChar_Handler : MonoBehaviour
{
    public enum e_AIState
    {
        AI_Idle,
        AI_Wait,
        AI_Walk,
        AI_Fight,
        AI_Hurt,
        AI_Dead
    }

    public e_AIState m_AIState;
    public bool StartFight;
    public float mf_Health = 1f;
    public GameObject AI_FightPos;
    public Animator MyAnimator;
    /// <summary>Seconds between two attacks, and the player's health each one takes.</summary>
    public float AttackInterval = 2f;
    public int AttackDamage = 10;
    public float WalkSpeed = 2f;

    float _attackTimer;

    void Start()
    {
        // Enemies called after the first join a fight already running; the first waits for the
        // countdown (Counting) to start it.
        if (GameManager.myScript.m_GameState == GameManager.e_GameState.GamePlay && GameManager.myScript.iKilledCount > 0)
        {
            StartFight = true;
        }
        AttackDamage += Level_Info.myScript ? Level_Info.myScript.mi_AIPower : 0;
    }

    void Update()
    {
        if (!StartFight || m_AIState == e_AIState.AI_Dead || GameManager.myScript.m_GameState != GameManager.e_GameState.GamePlay)
        {
            return;
        }
        if (AI_FightPos && m_AIState != e_AIState.AI_Fight)
        {
            m_AIState = e_AIState.AI_Walk;
            transform.position = Vector3.MoveTowards(transform.position, AI_FightPos.transform.position, WalkSpeed * Time.deltaTime);
            if (Vector3.Distance(transform.position, AI_FightPos.transform.position) > 0.05f)
            {
                return;
            }
            m_AIState = e_AIState.AI_Fight;
        }
        // The tutorial's fighters only take hits.
        if (GameManager.myScript.GameMode == GameManager.GameModes.Tutorial)
        {
            return;
        }
        _attackTimer += Time.deltaTime;
        if (_attackTimer >= AttackInterval)
        {
            _attackTimer = 0;
            MyAnimator.SetTrigger("Attack");
            FightPlayerController.myScript.Call_PlayerHurt(Random.Range(0, 4), AttackDamage);
        }
    }

    /// <summary>A player's hit: the hurt animation and damage in percent of full health.</summary>
    public void Call_Hurt(int _hurtAnim, int _damage)
    {
        if (m_AIState == e_AIState.AI_Dead)
        {
            return;
        }
        MyAnimator.SetInteger("HurtAnim", _hurtAnim);
        mf_Health = Mathf.Max(0, mf_Health - _damage / 100f);
        if (AIChar_Generator.myScript.mg_CurrentAIChar == gameObject)
        {
            AIChar_Generator.myScript.im_HealthBar.fillAmount = mf_Health;
        }
        if (mf_Health <= 0)
        {
            AI_Death();
        }
    }

    void AI_Death()
    {
        m_AIState = e_AIState.AI_Dead;
        StartFight = false;
        MyAnimator.SetTrigger("Dead");
        GameManager.myScript.iKilledCount++;
        Level_Manager.myScript.UpdateKillCount();
        InstatiateAI.Instance.AttackingAI.Remove(gameObject);
        Destroy(gameObject, 2f);
        if (GameManager.myScript.m_GameState == GameManager.e_GameState.GamePlay)
        {
            AIChar_Generator.myScript.Invoke("Instantiate_AIChar", 1.5f);
        }
    }

    /// <summary>Walks to a waiting slot and waits there.</summary>
    public void MoveTo_SlotPos(Transform _slot)
    {
        m_AIState = e_AIState.AI_Wait;
        iTween.MoveTo(gameObject, iTween.Hash("position", _slot.position, "time", 1f, "easetype", iTween.EaseType.linear));
    }

    /// <summary>Leaves its slot for the fight post and starts fighting.</summary>
    public void MoveTo_Attackpos(Transform _post)
    {
        AI_FightPos = _post.gameObject;
        m_AIState = e_AIState.AI_Walk;
        StartFight = true;
    }
}
