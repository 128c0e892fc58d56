using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Controller of a player-side role (a hero run by the player or by AI). Its normal attack is a
/// chain: each step of the attack combo goes on to the next when attack was asked for again before
/// the step ends, else the chain stops.
/// </summary>
public class PlayerController : RoleController
{
    // 要求连段下一段的触发
    private const string TRIGGER_ATTACK = "Attack";

    // 玩家攻击的目标Tag ("BrokenEnemy" 也包含 "Enemy")
    private static readonly List<string> ATTACK_TAGS = new List<string> { "BrokenEnemy" };

    protected override void OnRoleAwake()
    {
        AddComponentOne<Rigidbody>().isKinematic = true;
    }

    protected override void OnRoleStart()
    {
        mRolePartsController.SetPartTag("Player");
        foreach (string tag in ATTACK_TAGS)
        {
            mRoleTriggerController.AddTargetTag(tag);
        }
        if (gameActor == null)
        {
            return;
        }
        mRoleTriggerController.AddAttackFirstColliders(gameActor.GetNormalAttackFirstCollider());

        ActorSkill attack = GetSkillData(e_type_skill_usePos.pos_attack);
        Combo combo = attack == null ? null : Combo.GetComboByID(attack.ComboID);
        for (int step = combo == null ? 0 : combo.FirstAnimeID; combo != null && step < combo.EndAnimeID; step++)
        {
            int next = step + 1;
            AddAnimationCallback((eAnimationState)step, null, () => OnAttackStepEnd(next));
        }
    }

    /// <summary>
    /// A step of the attack chain ends: the next step plays when it was asked for, or, for a role
    /// its AI runs, while a target is in reach.
    /// </summary>
    private void OnAttackStepEnd(int iNextStep)
    {
        if (!isAttacking)
        {
            return;
        }
        bool aiGoesOn = gameActor.CurExeAIState != null && mRoleTriggerController.targetCount != 0;
        if (mAnimationCtrl.TakeTrigger(TRIGGER_ATTACK) || aiGoesOn)
        {
            Debug.Log(name + " attack chain goes on: " + iNextStep);
            mAnimationCtrl.Play(iNextStep, 0.1f);
        }
        else
        {
            StopAttack();
        }
    }

    /// <summary>
    /// Asks for the next step while the chain runs; else starts a new attack (true when started).
    /// </summary>
    protected bool AttackChain(bool iForcedAttack)
    {
        if (isAttacking)
        {
            mAnimationCtrl.SetTrigger(TRIGGER_ATTACK);
            return true;
        }
        return Attack(iForcedAttack);
    }

    private eRoleState mLoggedState = eRoleState.Death;

    /// <summary>
    /// Logs each change of the role's state with where it stands and its HP.
    /// </summary>
    protected override void OnRoleUpdate()
    {
        if (roleState != mLoggedState && gameActor != null && GameWorld.GlobalBattleManager.isBattleStart)
        {
            mLoggedState = roleState;
            Debug.Log(name + " " + roleState + " at " + new ServerPoint(transform.position) + " HP " + gameActor.CurHP + "/" + gameActor.MaxHP);
        }
    }

    protected override void OnUseSkill(ActorSkill iSkill)
    {
        mAnimationCtrl.ResetAllTrigger();
        Debug.Log(name + " uses skill " + iSkill.SkillID + " (" + iSkill.GetName() + ") state " + roleState);
    }

    protected override void OnAnimationEventAttack(AnimationEventData iEvent, int iComboIndex)
    {
        ComboEventAttack attack = iEvent.GetComboEvent() as ComboEventAttack;
        if (attack == null || attack.modelCollider == null || mmSkillData == null)
        {
            return;
        }
        LocalAttackRangeChecker.CreateAttackChecker(gameObject.layer, this, attack.modelCollider, gameActor, mmSkillData, iComboIndex, attack, ATTACK_TAGS);
    }

    protected override void OnAnimationEventDisappearStart(int iComboIndex)
    {
        mAnimationCtrl.StartDisappear();
    }

    /// <summary>
    /// Back in standby (after an action or the opening), the standby animation plays.
    /// </summary>
    protected override void OnStandby()
    {
        mAnimationCtrl.Standby(0.2f);
    }

    protected override void OnOpeningEnd()
    {
        mAnimationCtrl.Standby(0.2f);
    }

    /// <summary>
    /// The battle is over: the role stops and, alive, plays its victory or fail animation.
    /// </summary>
    protected override void OnGameOver(bool iPlayerWin, bool isTimeOut)
    {
        StopAllAI();
        if (!isDeath)
        {
            mAnimationCtrl.Play(iPlayerWin ? eAnimationState.Victory : eAnimationState.Fail, 0.2f);
        }
    }

    protected override void OnRoleDeath()
    {
        base.OnRoleDeath();
        Debug.Log(name + " dies");
    }

    protected override void OnDeathEnd()
    {
        GameWorld.GlobalBattleManager.NotifyPlayerDeathAnimeEnd();
    }
}
