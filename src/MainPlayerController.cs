using System;
using UnityEngine;

/// <summary>
/// Controller of the hero the local player steers: it moves where the HUD's analog stick points
/// (relative to the camera) and, with setup's isAutoAttack, fights on its own: it attacks the
/// nearest enemy in reach, else runs to it.
/// </summary>
public class MainPlayerController : PlayerController
{
    // 自动战斗时重新寻路的间隔(秒)
    private const float AUTO_MOVE_GAP = 0.5f;

    /// <summary>
    /// Raised when the player's hero is hurt.
    /// </summary>
    public event Action actorHurt;

    private UIAnalogStick mStick;
    private float mAutoMoveTime;
    private bool mStickMoving;

    protected override void OnActorHurt()
    {
        if (actorHurt != null)
        {
            actorHurt();
        }
    }

    protected override void OnRoleUpdate()
    {
        base.OnRoleUpdate();
        if (mStick == null)
        {
            mStick = FindObjectOfType<UIAnalogStick>();
        }
        Vector2 shift = mStick != null && mStick.enableAnalogStick ? mStick.headShift : Vector2.zero;
        // 普攻可以被移动打断, 但要过了连段的可中断时间; 放开摇杆时停下
        if ((shift != Vector2.zero || mStickMoving) && (!isAttacking || canForceAction))
        {
            mStickMoving = MoveScreenDirevtion(shift);
        }
        else if (SettingManager.AutoAttack && shift == Vector2.zero && canControllRole)
        {
            AutoFight();
        }
    }

    private void AutoFight()
    {
        if (roleState != eRoleState.Standby && roleState != eRoleState.Moving && roleState != eRoleState.Attack)
        {
            return;
        }
        // 有目标在攻击范围内就一直连段
        if (isAttacking || Attack())
        {
            AttackChain(false);
            return;
        }
        if (Time.time < mAutoMoveTime)
        {
            return;
        }
        mAutoMoveTime = Time.time + AUTO_MOVE_GAP;
        RoleController target = GameWorld.GlobalBattle.GetEmitterFollowTarget(gameActor, e_type_emitter_target.Min_Distance);
        if (target != null)
        {
            Move(target.Position);
        }
    }

    /// <summary>
    /// The result view opens once the hero's victory or fail animation is over (at once when the
    /// hero is dead).
    /// </summary>
    protected override void OnGameOver(bool iPlayerWin, bool isTimeOut)
    {
        base.OnGameOver(iPlayerWin, isTimeOut);
        if (isDeath)
        {
            GameWorld.GlobalBattleManager.ShowBattleResultUI();
        }
    }

    protected override void OnVictoryEnd()
    {
        GameWorld.GlobalBattleManager.ShowBattleResultUI();
    }

    protected override void OnFailEnd()
    {
        GameWorld.GlobalBattleManager.ShowBattleResultUI();
    }

    /// <summary>
    /// Attack chosen from the analog stick direction: the hero faces where the stick points (else
    /// the target in reach) and attacks, or goes on with its attack chain.
    /// </summary>
    public void PlayerAttack()
    {
        Vector2 shift = mStick != null && mStick.enableAnalogStick ? mStick.headShift : Vector2.zero;
        if (shift != Vector2.zero && !isAttacking && canAttack)
        {
            Vector3 forward = Camera.main.transform.TransformDirection(Vector3.forward);
            forward.y = 0;
            forward = forward.normalized;
            Vector3 right = new Vector3(forward.z, 0, -forward.x);
            transform.rotation = Quaternion.LookRotation(shift.x * right + shift.y * forward);
        }
        AttackChain(true);
    }
}
