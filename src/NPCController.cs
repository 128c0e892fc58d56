/*
 * Runs a role through the RoleController hooks. At start it tags its parts Player or Enemy by
 * battle team, and only enemies register the attack target tags. In stand-alone play, animation
 * attack events create local hit checkers. The move, turn, skill and animation result hooks set
 * position and rotation from their point and angle, then move, rotate, use the skill or play the
 * animation.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Controller of a role the server runs: monsters and other players. Stand-alone its AI runs it and
/// its attacks are checked here; networked the server's messages move, turn and animate it and
/// start its skills.
/// </summary>
public class NPCController : RoleController
{
    // 怪物攻击的目标Tag
    private static readonly List<string> ATTACK_TAGS = new List<string> { "Player" };

    protected override void OnRoleAwake()
    {
        // A kinematic body is moved only by setting its transform, not by physics forces, which
        // fits the SetPosition and rotation writes below.
        AddComponentOne<Rigidbody>().isKinematic = true;
    }

    protected override void OnRoleStart()
    {
        // A null gameActor fails this test and falls through to the Enemy branch.
        if (gameActor != null && gameActor.GetBattleTeam() == e_type_battle_team.player)
        {
            mRolePartsController.SetPartTag("Player");
            // Player-team roles return here, so their trigger controller gets none of ATTACK_TAGS
            // from this method.
            return;
        }
        mRolePartsController.SetPartTag("Enemy");
        foreach (string tag in ATTACK_TAGS)
        {
            mRoleTriggerController.AddTargetTag(tag);
        }
    }

    /// <summary>
    /// Starts at Death, so the first update in a started battle logs unless the role is already in
    /// the Death state.
    /// </summary>
    private eRoleState mLoggedState = eRoleState.Death;

    /// <summary>
    /// Logs each change of the role's state with where it stands and its HP.
    /// </summary>
    protected override void OnRoleUpdate()
    {
        // Nothing is logged before the battle starts; a state reached earlier is logged at the
        // first update after the start.
        if (roleState != mLoggedState && gameActor != null && GameWorld.GlobalBattleManager.isBattleStart)
        {
            mLoggedState = roleState;
            Debug.Log(name + " " + roleState + " at " + new ServerPoint(transform.position) + " HP " + gameActor.CurHP + "/" + gameActor.MaxHP);
        }
    }

    protected override void OnUseSkill(ActorSkill iSkill)
    {
        Debug.Log(name + " uses skill " + iSkill.SkillID + " (" + iSkill.GetName() + ")");
    }

    protected override void OnAnimationEventAttack(AnimationEventData iEvent, int iComboIndex)
    {
        ComboEventAttack attack = iEvent.GetComboEvent() as ComboEventAttack;
        // 联网时伤害由服务器计算
        if (!SettingManager.Local || attack == null || attack.modelCollider == null || mmSkillData == null)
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

    protected override void OnGameOver(bool iPlayerWin, bool isTimeOut)
    {
        StopAllAI();
        if (!isDeath)
        {
            // A dead role keeps its death animation; only a living one goes back to standby.
            mAnimationCtrl.Standby(0.2f);
        }
    }

    protected override void OnRoleDeath()
    {
        base.OnRoleDeath();
        Debug.Log(name + " dies");
    }

    protected override void OnDeathEnd()
    {
        GameWorld.GlobalBattleManager.NotifyEnemyDeathAnimeEnd();
    }

    protected override void OnMonsterPartDestroy(float iAnimationTime)
    {
        Debug.Log(name + " loses a part, stops for " + iAnimationTime + " s");
    }

    protected override void OnAttackSingResult(SingHandleData resultData)
    {
        // A skill the actor lacks is created at the message's level and added, so a later result
        // with the same id finds it here.
        ActorSkill skill = gameActor.GetSkillById(resultData.skillId);
        if (skill == null)
        {
            skill = ActorSkill.CreateActorSkill(resultData.skillId, resultData.skillLevel);
            gameActor.AddSkill(skill);
        }
        mMoveCtrl.SetPosition(resultData.point.UnityPosition);
        transform.rotation = Quaternion.Euler(0, resultData.angle.angle, 0);
        UseSkill(skill, e_type_skill_usePos.pos_skill1);
    }

    protected override void OnServerRoleMove(List<ServerPoint> movePosList)
    {
        if (movePosList == null || movePosList.Count == 0)
        {
            return;
        }
        // Only the last point of the list is passed to Move.
        Move(movePosList[movePosList.Count - 1].UnityPosition);
    }

    protected override void OnActorTurnDirection(int newAngle, ServerPoint position, int speed)
    {
        mMoveCtrl.SetPosition(position.UnityPosition);
        Quaternion to = Quaternion.Euler(0, newAngle, 0);
        Rotate(to, ServerAngle.TransformRotateSpeed(transform.rotation, to, speed));
    }

    protected override void OnAnimationPlayResult(int animeStateID, int animeTime, ServerPoint point, ServerAngle angle)
    {
        // The current action is stopped first, then position and rotation are snapped, and the
        // animation plays with a 0.1 s blend.
        StopAction();
        mMoveCtrl.SetPosition(point.UnityPosition);
        transform.rotation = Quaternion.Euler(0, angle.angle, 0);
        mAnimationCtrl.Play(animeStateID, 0.1f);
    }
}
