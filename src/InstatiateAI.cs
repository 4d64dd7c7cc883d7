/*
 * Manages enemies around the player on two sides. Enemies in LEFTAI and RIGHTAI are sent to free
 * wait slots and moved into the waiting lists. Attack then takes one waiter from a side, frees its
 * slot and sends it to that side's fight position, recording it in AttackingAI. Each WaitPos
 * slot's status and CurrentObj must stay in step with the waiting lists, because the attack
 * methods find slots through CurrentObj.
 */
using System.Collections.Generic;
using UnityEngine;

public class InstatiateAI : MonoBehaviour {

    public static InstatiateAI Instance;

    public GameObject L_AI;
    public GameObject R_AI;
    public List<GameObject> LEFTAI;
    public List<GameObject> RIGHTAI;
    public List<GameObject> WaitingAIL;
    public List<GameObject> WaitingAIR;
    public List<GameObject> AttackingAI;
    public List<GameObject> LWaitpos;
    public List<GameObject> RWaitpos ;
    public int MaxAIinLevel;
    void Awake()
    {
        Instance = this;
        // Random.Range with integer bounds excludes the upper bound, so this gives 2, 3 or 4.
        MaxAIinLevel = Random.Range(2, 5);
    }

    void Start () {
}
    /// <summary>
    /// Each free slot, once filled, is marked Occupied and records its enemy, and the enemy moves
    /// from the pending list to the waiting list. Occupied slots are passed over.
    /// </summary>
    public void GoToWaitPos()
    {
        //Left
        for (int i = 0; i <= LEFTAI.Count; i++)
        {
            for (int j = 0; j < LWaitpos.Count; j++)
            {
                if (LWaitpos[j].GetComponent<WaitPos>().Slot_Status == WaitPos.SlotStatus.Free && LEFTAI.Count > 0)
                {
                    LEFTAI[i].GetComponent<AIChar_Handler>().MoveTo_SlotPos(LWaitpos[j].transform);
                    LWaitpos[j].GetComponent<WaitPos>().Slot_Status = WaitPos.SlotStatus.Occupied;
                    LWaitpos[j].GetComponent<WaitPos>().CurrentObj = LEFTAI[i];
                    WaitingAIL.Add(LEFTAI[i]);
                    LEFTAI.Remove(LEFTAI[i]);
                    
                }
            }
            
        }

        //Right
        for (int i = 0; i <= RIGHTAI.Count; i++)
        {
            for (int j = 0; j < RWaitpos.Count; j++)
            {
                if (RWaitpos[j].GetComponent<WaitPos>().Slot_Status == WaitPos.SlotStatus.Free && RIGHTAI.Count > 0 )
                {
                    RIGHTAI[i].GetComponent<AIChar_Handler>().MoveTo_SlotPos(RWaitpos[j].transform);
                    RWaitpos[j].GetComponent<WaitPos>().Slot_Status = WaitPos.SlotStatus.Occupied;
                    RWaitpos[j].GetComponent<WaitPos>().CurrentObj = RIGHTAI[i];
                    WaitingAIR.Add(RIGHTAI[i]);
                    RIGHTAI.Remove(RIGHTAI[i]);
                }
            }
        }
    }

    public void Attack()
    {
        // If both sides have waiters, the side is random. If the left has none, the right is used.
        // If neither side has waiters, RightAttack returns without doing anything.
        int SelectSide = Random.Range(0, 2);
        if ( WaitingAIL.Count > 0 && WaitingAIR.Count > 0)
        {
            if (SelectSide == 0)
            {
                LeftAttack();
            }
            else
            {
                RightAttack();
            }
        }
        else if(WaitingAIL.Count == 0)
        {
            RightAttack();
        }
        else
        {
            LeftAttack();
        }
    }
    public void LeftAttack()
    {
        if (WaitingAIL.Count==0)
        {
            return;
        }
        int SelectAI = Random.Range(0, WaitingAIL.Count);
        // With a single waiter, the slot found by a non-null CurrentObj is freed and WaitingAIL[0]
        // is sent to attack. The random index is not used on this path.
        if (WaitingAIL.Count == 1)
        {
            for (int i = 0; i < LWaitpos.Count; i++)
            {
                if (LWaitpos[i].GetComponent<WaitPos>().CurrentObj != null)
                {
                    SelectAI = i;
                    LWaitpos[SelectAI].GetComponent<WaitPos>().Slot_Status = WaitPos.SlotStatus.Free;
                    AttackingAI.Add(WaitingAIL[0]);
                    WaitingAIL.Remove(WaitingAIL[0]);
                    LWaitpos[SelectAI].GetComponent<WaitPos>().CurrentObj = null;
                    AttackingAI[AttackingAI.Count - 1].GetComponent<AIChar_Handler>().MoveTo_Attackpos(AIChar_Generator.myScript.AI_FightPosL.transform);
                }
            }
        }
        else
        {
            // With several waiters, a random waiter's slot is freed and that enemy attacks.
            int SelectAI1 = LWaitpos.FindIndex(w => w.GetComponent<WaitPos>().CurrentObj == WaitingAIL[SelectAI]);
            LWaitpos[SelectAI1].GetComponent<WaitPos>().Slot_Status = WaitPos.SlotStatus.Free;
            AttackingAI.Add(LWaitpos[SelectAI1].GetComponent<WaitPos>().CurrentObj);
            WaitingAIL.Remove(LWaitpos[SelectAI1].GetComponent<WaitPos>().CurrentObj);
            LWaitpos[SelectAI1].GetComponent<WaitPos>().CurrentObj = null;
            AttackingAI[AttackingAI.Count - 1].GetComponent<AIChar_Handler>().MoveTo_Attackpos(AIChar_Generator.myScript.AI_FightPosL.transform);
        }
        
    }
    public void RightAttack()
    {
        if (WaitingAIR.Count == 0)
        {
            return;
        }
        int SelectAI = Random.Range(0, WaitingAIR.Count);
        if (WaitingAIR.Count == 1)
        {
            for (int i = 0; i < RWaitpos.Count; i++)
            {
                if (RWaitpos[i].GetComponent<WaitPos>().CurrentObj != null)
                {
                    SelectAI = i;
                    RWaitpos[SelectAI].GetComponent<WaitPos>().Slot_Status = WaitPos.SlotStatus.Free;
                    AttackingAI.Add(WaitingAIR[0]);
                    WaitingAIR.Remove(WaitingAIR[0]);
                    RWaitpos[SelectAI].GetComponent<WaitPos>().CurrentObj = null;
                    AttackingAI[AttackingAI.Count - 1].GetComponent<AIChar_Handler>().MoveTo_Attackpos(AIChar_Generator.myScript.AI_FightPosR.transform);
                }
            }
        }
        else
        {
            // FindIndex finds the slot holding the randomly picked waiter. That slot is freed
            // before its CurrentObj is cleared, because the object is read from the slot to update
            // both lists.
            int SelectAI1 = RWaitpos.FindIndex(w => w.GetComponent<WaitPos>().CurrentObj == WaitingAIR[SelectAI]);
            RWaitpos[SelectAI1].GetComponent<WaitPos>().Slot_Status = WaitPos.SlotStatus.Free;
            AttackingAI.Add(RWaitpos[SelectAI1].GetComponent<WaitPos>().CurrentObj);
            WaitingAIR.Remove(RWaitpos[SelectAI1].GetComponent<WaitPos>().CurrentObj);
            RWaitpos[SelectAI1].GetComponent<WaitPos>().CurrentObj = null;
            AttackingAI[AttackingAI.Count - 1].GetComponent<AIChar_Handler>().MoveTo_Attackpos(AIChar_Generator.myScript.AI_FightPosR.transform);
        }
        
    }
    // Update is called once per frame
    void Update () {
        // Keyboard triggers: A fills wait slots, S sends an attacker, D asks the generator for a
        // boss.
        if (Input.GetKeyDown(KeyCode.A))
        {
            Instance.GoToWaitPos();
        }
        if (Input.GetKeyDown(KeyCode.S))
        {
            Instance.Attack();
        }
        if (Input.GetKeyDown(KeyCode.D))
        {
            AIChar_Generator.myScript.BossGenerate();
        }
    }
}
