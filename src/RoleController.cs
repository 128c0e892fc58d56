/*
 * Runs one battle character on the client as a state machine over eRoleState. Awake gathers the
 * animation, movement, rotation, skill, part, trigger and status-effect helpers. Start subscribes
 * to their events and to battle and server messages, then initialises from the
 * scriptableObjectCollect data, and Update checks death, status and gasp flags every frame. Player
 * input (Move, Attack, Rolling, UseSkill), server messages and AI orders change the state through
 * SetRoleState, and animation end callbacks or timers bring the role back to Standby. Knockback
 * runs as a coroutine timed by cached clip lengths, and subclasses customise behaviour through the
 * virtual On* hooks.
 */
using UnityEngine;
using Skill;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// 角色外部控制器
/// </summary>
public abstract class RoleController : MonoGameActor
{
    /// <summary>
    /// 角色狀態
    /// </summary>
    public enum eRoleState
    {
        /// <summary>
        /// Starting value of mRoleState; entering it from another state through the roleState
        /// setter also calls OnStandby.
        /// </summary>
        Standby,
        /// <summary>
        /// 移動中
        /// </summary>
        Moving,
        /// <summary>
        /// 攻擊(普通攻擊)
        /// </summary>
        Attack,
        /// <summary>
        /// 施放技能
        /// </summary>
        UseSkill,
        /// <summary>
        /// 翻滾狀態
        /// </summary>
        Rolling,
        /// <summary>
        /// 角色被打倒
        /// </summary>
        Stiff,
        /// <summary>
        /// 部位破壞
        /// </summary>
        PartDestory,
        /// <summary>
        /// 死亡
        /// </summary>
        Death
    }

    /// <summary>
    /// Visual status picked each frame by CheckRoleStatus from the fight object's flags. Only
    /// Frozen, Burning, Posion and Paralysis have an effect asset in OnStatusEnable; Non, Invin and
    /// Body stop any status effect.
    /// </summary>
    public enum eRoleStatus
    {
        Non,
        Frozen,
        Burning,
        Posion,
        Paralysis,
        Invin,
        Body,
    }

    /// <summary>
    /// 戰鬥隊伍 - 自己
    /// </summary>
    private const int ROLE_TEAM_TIP_SELF = 4102080;
    /// <summary>
    /// 戰鬥隊伍 - 隊友
    /// </summary>
    private const int ROLE_TEAM_TIP_FRIEND = 4102070;
    /// <summary>
    /// 戰鬥隊伍 - 敵人
    /// </summary>
    private const int ROLE_TEAM_TIP_ENEMY = 4102060;

    /// <summary>
    /// 動畫事件起始動畫數值
    /// </summary>
    public const float START_ANIMATION_ENEVT_TIME = 0.08f;
    /// <summary>
    /// 動畫事件結束動畫數值
    /// </summary>
    public const float END_ANIMATION_ENEVT_TIME = 0.92f;

    /// <summary>
    /// Gives clip lengths by motion name to GetStateClipLength and AIPlayAni, and raises hasTarget,
    /// which HasTarget answers.
    /// </summary>
    protected AnimationEventSender mAnimationEventSender = null;
    /// <summary>
    /// 動畫控制
    /// </summary>
    protected AnimationCtrl mAnimationCtrl = null;
    /// <summary>
    /// 技巧控制器
    /// </summary>
    protected SkillController mSkillController = null;
    /// <summary>
    /// 移動控制
    /// </summary>
    protected MoveControl mMoveCtrl = null;
    /// <summary>
    /// 角色旋轉
    /// </summary>
    protected RotateController mRotateController = null;
    /// <summary>
    /// 零件控制器(用於新架設方式)
    /// </summary>
    protected RolePartsController mRolePartsController = null;
    /// <summary>
    /// 動畫資料管理
    /// </summary>
    public ScriptableObjectCollect scriptableObjectCollect = null;
    /// <summary>
    /// 布娃娃控制器
    /// </summary>
    protected RagdollController mRagdollController = null;
    /// <summary>
    /// 角色與其他物體碰撞的觸發管理
    /// </summary>
    protected RoleTriggerController mRoleTriggerController = null;
    /// <summary>
    /// 角色狀態特效管理
    /// </summary>
    protected StatusEffectController mStatusEffectController = null;

    /// <summary>
    /// Instance of the team tip asset loaded by LoadRoleTempTips, parented to this role and hidden
    /// until shown. It stays null for roles that are not hero style or when loading fails, and
    /// ShowRoleTeamTips then does nothing.
    /// </summary>
    private GameObject mRoleTeamTips = null;
    /// <summary>
    /// 影子角色
    /// </summary>
    private GameObject mShadowObject = null;
    /// <summary>
    /// 模型移除場景 指令
    /// </summary>
    private IEnumerator mModelDisappearCoroutine = null;
    /// <summary>
    /// Running RunStiff instance. Shift stops it before starting another, OnRoleDeath stops it, and
    /// RunStiff clears it when it finishes.
    /// </summary>
    private IEnumerator mStiffCoroutine = null;
    /// <summary>
    /// Pending timed return to Standby started by SetRoleState with a positive recover time. Any
    /// later SetRoleState call stops it, so a new state cancels the scheduled recovery.
    /// </summary>
    private IEnumerator mRoleStateRecoverCoroutine = null;

    /// <summary>
    /// Status effect asset ids. OnStatusEnable picks the row by status (0 Burning, 1 Posion, 2
    /// Paralysis, 3 Frozen) and the column from mStatusEffectController.bodySize cast to int, so
    /// that size must be 0 to 2. For example, Frozen with size 1 uses STATUS_EFFECT_ASSET_ID[3][1].
    /// </summary>
    private int[][] STATUS_EFFECT_ASSET_ID = new int[][] 
    {
        new int[] { 4101900, 4101910, 4101920 },
        new int[] { 4101930, 4101940, 4101950 },
        new int[] { 4101960, 4101970, 4101980 },
        new int[] { 4101990, 4102000, 4102010 },
    };

    /// <summary>
    /// 目前使用中的技巧資料
    /// </summary>
    protected ActorSkill mmSkillData;

    /// <summary>
    /// Wraps mmSkillData so that each read of a null skill logs a warning; the null is still
    /// returned to the caller. Writing null, as StandbyState and ReceiveSkillDiscontinue do, logs
    /// nothing.
    /// </summary>
    protected ActorSkill mSkillData
    {
        get
        {
            if (mmSkillData == null)
            {
                Debug.LogWarning(name + "即將被取用一個null skill");
            }
            return mmSkillData;
        }
        set
        {
            mmSkillData = value;
        }
    }
    /// <summary>
    /// Backing field for shiftDirection, kept flat because that setter zeroes y; Vector3.zero means
    /// no shift direction has been chosen yet.
    /// </summary>
    private Vector3 mRollingDirection = Vector3.zero;

    #region 動畫時間

    /// <summary>
    /// These clip lengths are filled once by CacheAnimationTime during Start, and RunStiff reads
    /// them to time each knockback phase. Each is 0 when the role has no motion name for that
    /// state.
    /// </summary>
    public float injuredUpTime { get; private set; }

    public float injuredFlyingDownTime { get; private set; }

    public float injuredFlyingCollidingTime { get; private set; }

    public float injuredFlyingSafeTime { get; private set; }

    public float injuredFlyingSafePoseUp { get; private set; }

    #endregion 動畫時間

    #region 角色資料

    /// <summary>
    /// Lazy cache for roleVisualStruct; it stays empty while no RoleVisualManager instance exists.
    /// </summary>
    RoleVisualStruct? mRoleVisualStruct = null;

    /// <summary>
    /// 角色的模型資料
    /// </summary>
    public RoleVisualStruct roleVisualStruct
    {
        get
        {
            // Filled once: from the manager by model id when a gameActor exists, otherwise with a
            // default struct. The manager must exist before the first read, because .Value is
            // taken even when nothing was filled.
            if (mRoleVisualStruct.HasValue == false && Singleton<RoleVisualManager>.Instance != null)
            {
                if (gameActor == null)
                {
                    mRoleVisualStruct = new RoleVisualStruct();
                }
                else
                {
                    mRoleVisualStruct = Singleton<RoleVisualManager>.Instance.Get(gameActor.GetModelID());
                }
            }
            return mRoleVisualStruct.Value;
        }
    }

    /// <summary>
    /// 是否為英雄類型的角色模型樣式
    /// </summary>
    public bool isHeroStyle
    {
        get
        {
            return roleVisualStruct.isHeroStyle;
        }
    }
    /// <summary>
    /// 是否會用來演出結算動畫使用
    /// </summary>
    protected bool useMapVictoryPosition
    {
        get
        {
            return roleVisualStruct.useMapVictoryPosition;
        }
    }

    #endregion 角色資料

    /// <summary>
    /// 角色目前是否停止操作
    /// </summary>
    public bool isStopAction
    {
        get
        {
            // True when the actor reports that it cannot act or the battle has ended. A missing
            // actor or a missing battle manager does not count as stopped.
            return (gameActor != null && gameActor.IsCanAction() == false) ||
                    (GameWorld.GlobalBattleManager != null && GameWorld.GlobalBattleManager.isBattleEnd == true);
        }
    }

    /// <summary>
    /// 使用技能中
    /// </summary>
    public bool isUseingSkill
    {
        get
        {
            // Rolling counts as using a skill because a roll is cast through UseSkill with
            // pos_roll.
            return roleState == eRoleState.UseSkill || roleState == eRoleState.Rolling;
        }
    }

    /// <summary>
    /// 是否正在移動中
    /// </summary>
    public bool isMoveing
    {
        get
        {
            return roleState == eRoleState.Moving;
        }
    }

    /// <summary>
    /// 翻滾狀態
    /// </summary>
    public bool isRolling
    {
        get
        {
            return roleState == eRoleState.Rolling;
        }
    }

    /// <summary>
    /// 角色狀態為打硬(一般受怕)
    /// </summary>
    public bool isStiff
    {
        get
        {
            return roleState == eRoleState.Stiff;
        }
    }

    /// <summary>
    /// 型態為普通攻擊
    /// </summary>
    public bool isAttacking
    {
        get
        {
            return roleState == eRoleState.Attack;
        }
    }

    /// <summary>
    /// 角色是否可以被控制
    /// </summary>
    public virtual bool canControllRole
    {
        // The battle manager is read without a null check, so this needs
        // GameWorld.GlobalBattleManager to exist.
        get
        {
            // All five conditions must hold. canUseingSkill, canMoving, canRolling and canAttack
            // all start from this check, so a disabled component, a dead role, stopped action, or
            // a battle not started or already in its result blocks them all.
            return enabled && 
                   !isDeath && 
                   !isStopAction && 
                   !GameWorld.GlobalBattleManager.isBattleResult && 
                   GameWorld.GlobalBattleManager.isBattleStart;
        }
    }

    /// <summary>
    /// 角色可被強制取消當前動作
    /// </summary>
    public bool canForceAction
    {
        get
        {
            // With no skill controller nothing can be force-cancelled; otherwise the skill
            // controller decides.
            return mSkillController == null ? false : mSkillController.canForceAction;
        }
    }

    /// <summary>
    /// 是否可以使用技巧
    /// </summary>
    public virtual bool canUseingSkill
    {
        get
        {
            if (canControllRole == false)
            {
                return false;
            }
            // A skill may start from Moving, Standby or Attack, so it can cut off a normal attack.
            // From UseSkill, Rolling, Stiff, PartDestory or Death it may start only when the skill
            // controller allows a forced action.
            return roleState == eRoleState.Moving        ||
                   roleState == eRoleState.Standby      || 
                   roleState == eRoleState.Attack        || 
                   canForceAction;
        }
    }

    /// <summary>
    /// 是否可以移動
    /// </summary>
    public virtual bool canMoving
    {
        get
        {
            if (canControllRole == false)
            {
                return false;
            }

            // Unlike the other checks this ignores canForceAction, so Move refuses to walk out of
            // a skill, roll, stiff or part break. Walking out of an Attack is allowed.
            return roleState == eRoleState.Moving ||
                   roleState == eRoleState.Standby ||
                   roleState == eRoleState.Attack;
        }
    }

    /// <summary>
    /// 是否可以翻滾
    /// </summary>
    public virtual bool canRolling
    {
        get
        {
            if (canControllRole == false)
            {
                return false;
            }

            // Same states as canUseingSkill, so a roll can interrupt a normal attack or, when
            // forcing is allowed, a running skill.
            return roleState == eRoleState.Moving     ||
                   roleState == eRoleState.Standby    ||
                   roleState == eRoleState.Attack     ||
                   canForceAction;
        }
    }

    /// <summary>
    /// 是否可以攻擊
    /// </summary>
    public virtual bool canAttack
    {
        get
        {
            if (canControllRole == false)
            {
                return false;
            }
            // Attack itself is not listed, so repeated Attack calls during an attack are refused
            // unless canForceAction is true.
            return roleState == eRoleState.Moving        ||
                   roleState == eRoleState.Standby       ||
                   canForceAction;
        }
    }

    /// <summary>
    /// 沒死亡且沒有在結算中時可以被硬值
    /// </summary>
    public virtual bool canStiff
    {
        get
        {
            // Ignores enabled and battle start, unlike canControllRole, so a role can be knocked
            // back even while input is blocked.
            return isDeath == false && GameWorld.GlobalBattleManager.isBattleResult == false;
        }
    }

    private eRoleState mRoleState = eRoleState.Standby;

    /// <summary>
    /// 角色狀態
    /// </summary>
    public eRoleState roleState
    {
        get
        {
            return mRoleState;
        }
        set
        {
            // Any real change drops the current skill and stops combos through
            // ReceiveSkillDiscontinue, even a change into Attack or UseSkill. That is why UseSkill
            // sets the state before assigning mSkillData. Assigning the same state does nothing
            // here.
            if (mRoleState != value)
            {
                ReceiveSkillDiscontinue();
            }

            // OnStandby runs before mRoleState is updated, so an override still sees the previous
            // state through roleState.
            if (mRoleState != eRoleState.Standby && value == eRoleState.Standby)
            {
                OnStandby();
            }

            mRoleState = value;
        }
    }

    /// <summary>
    /// Target picked by Attack from the trigger controller: the key is the part and the value its
    /// actor. StopAttack resets both to null.
    /// </summary>
    private KeyValuePair<RolePartRegister, MonoGameActor> mNowTarget;

    /// <summary>
    /// 鎖定目標
    /// </summary>
    protected KeyValuePair<RolePartRegister, MonoGameActor> nowTarget
    {
        get
        {
            return mNowTarget;
        }

        private set
        {
            mNowTarget = value;
        }
    }

    eRoleStatus mRoleStatus = eRoleStatus.Non;
    public eRoleStatus roleStatus
    {
        get { return mRoleStatus; }
        set
        {
            // OnStatusEnable fires only on a change, so CheckRoleStatus can assign every frame
            // without restarting the effect.
            if (mRoleStatus != value)
            {
                mRoleStatus = value;
                OnStatusEnable(mRoleStatus);
            }
        }
    }

    /// <summary>
    /// 遊戲執行境再也不需要ShadowObject啦
    /// </summary>
    private bool mFakeShadowEnable = false;
    public bool fakeShadowEnable
    {
        get { return mFakeShadowEnable; }
        set
        {
            // Before InitShadowObject finds the Shadow child, only the flag is stored.
            mFakeShadowEnable = value;
            if (mShadowObject != null)
            {
                mShadowObject.SetActive(mFakeShadowEnable);
            }
        }
    }

    /// <summary>
    /// Helpers this class drives are attached through AddComponentOne. ScriptableObjectCollect and
    /// RagdollController are only looked up, so they may be null and later code checks for that.
    /// isInitFinish is cleared here and set only at the end of Start.
    /// </summary>
    private void Awake()
    {
        isInitFinish = false;

        mAnimationEventSender = this.AddComponentOne<AnimationEventSender>();
        mAnimationCtrl = this.AddComponentOne<AnimationCtrl>();
        mSkillController = this.AddComponentOne<SkillController>();
        mMoveCtrl = this.AddComponentOne<MoveControl>();
        mRotateController = this.AddComponentOne<RotateController>();
        mRolePartsController = this.AddComponentOne<RolePartsController>();
        scriptableObjectCollect = gameObject.GetComponent<ScriptableObjectCollect>();
        mRagdollController = gameObject.GetComponentInChildren<RagdollController>();
        mRoleTriggerController = this.AddComponentOne<RoleTriggerController>();
        mStatusEffectController = this.AddComponentOne<StatusEffectController>();

        // Runs after every helper field is assigned, so overrides may use them.
        OnRoleAwake();
    }

    /// <summary>
    /// Runs as a coroutine. It registers with the battle manager as loading, subscribes events,
    /// then runs the Init steps in order. The callbacks, clip lengths and colliders set up here all
    /// depend on motion names looked up in scriptableObjectCollect.
    /// </summary>
    private IEnumerator Start()
    {
        if (GameWorld.GlobalBattleManager != null)
        {
            GameWorld.GlobalBattleManager.WaitForFinishedLoading(this);
        }

        // Subscribes all handlers; OnDestroy calls RegisterEvent(true) to remove them.
        RegisterEvent(false);

        InitAnimationNameList();
        InitComponentData();
        InitComboEvent();
        InitSkillEndCallback();
        InitAnimationEndCallback();
        InitPartData();
        InitBodyCollider();
        LoadRoleTempTips();

        CacheAnimationTime();
        InitHitEffect();
        InitShadowObject();

        OnRoleStart();

        // The role reports loading finished only after its scriptableObjectCollect, if any, finishes
        // its own init. The Init steps above run before that, on whatever data is already present.
        while (scriptableObjectCollect != null && !scriptableObjectCollect.isInitFinish)
        {
            yield return null;
        }

        isInitFinish = true;

        if (GameWorld.GlobalBattleManager != null)
        {
            GameWorld.GlobalBattleManager.FinishedLoading(this);
        }
    }

    private void Update()
    {
        // Death is handled in one frame: OnRoleDeath runs and the component disables itself, so
        // Update and LateUpdate, with their status, gasp and hook calls, stop for this role.
        if (isDeath)
        {
            OnRoleDeath();

            this.enabled = false;
            return;
        }

        CheckRoleStatus();
        CheckMPNotEnough();
        OnRoleUpdate();
    }

    /// <summary>
    /// 如果攝影機要追隨角色，則把邏輯寫在這
    /// </summary>
    private void LateUpdate()
    {
        OnRoleLateUpdate();
    }

    private void OnDestroy()
    {
        // Hooks run first, then events are unsubscribed while the helper components still exist,
        // then several helpers are removed.
        OnRoleDestroy();

        RegisterEvent(true);

        this.RemoceComponent<AnimationCtrl>();
        this.RemoceComponent<MoveControl>();
        this.RemoceComponent<HitEffect>();
        this.RemoceComponent<RagdollController>();
        this.RemoceComponent<RotateController>();
        this.RemoceComponent<AnimationEventSender>();
    }

    /// <summary>
    /// With false the handlers are added, and with true the same handlers are removed, so each +=
    /// has a matching -= in the other branch. Battle manager events are skipped when no manager
    /// exists, while MsgHandler and PerformanceManager events are always touched.
    /// </summary>
    protected virtual void RegisterEvent(bool isUnregister)
    {
        if (isUnregister == true)
        {
            mSkillController.receiveEmitterEvent -= ReceiveEventEmitter;
            mSkillController.receiveRotateEvent -= ReceiveEventAngle;
            mSkillController.receiveStateEvent -= ReceiveEventState;
            mSkillController.receiveSkillShiftEvent -= ReceiveEventSkillShift;
            mSkillController.receiveAnimationShiftEvent -= ReceiveEventAnimationShift;
            mSkillController.receiveDisappearEvent -= ReceiveEventDisappear;
            mSkillController.receiveAttackEvent -= ReceiveEventAttack;

            mAnimationEventSender.hasTarget -= HasTarget;
            if (GameWorld.GlobalBattleManager != null)
            {
                GameWorld.GlobalBattleManager.battleEnd -= OnGameOver;
                GameWorld.GlobalBattleManager.playerDeathAnimaEnd -= OnPlayerDeathAnimaEnd;
                GameWorld.GlobalBattleManager.enemyDeathAnimaEnd -= OnEnemyDeathAnimaEnd;
                GameWorld.GlobalBattleManager.battleStart -= OnBattleStart;
            }

            // Rotation start and end go straight to the animation controller, not through this
            // class.
            mRotateController.startRotate -= mAnimationCtrl.ResetRotate;
            mRotateController.endRotate -= mAnimationCtrl.EndRotate;
            mMoveCtrl.MoveStop -= ReceiveMoveStop;

            mRoleTriggerController.bodyEnter -= OnBodyEnter;
            mRoleTriggerController.bodyExit -= OnBodyExit;
            mRoleTriggerController.targetEnter -= OnTargetEnter;
            mRoleTriggerController.targetExit -= OnTargetExit;

            Singleton<MsgHandler>.Instance.AttackSingResult -= ReceiveAttackSingResult;
            Singleton<MsgHandler>.Instance.RoleMove -= ReceiveServerRoleMove;
            Singleton<MsgHandler>.Instance.ActorTurnDirection -= ReceiveActorTurnDirection;
            Singleton<MsgHandler>.Instance.AnimationPlayResult -= ReceiveAnimationPlayResult;
            Singleton<MsgHandler>.Instance.MonsterPartDestroyResult -= ReceiveMonsterPartDestroy;
            Singleton<MsgHandler>.Instance.ActorStiffNotify -= ReceiveActorStiff;

            PerformanceManager.OnShadowDisable -= OnShadowDisable;
            PerformanceManager.OnShadowEnable -= OnShadowEnable;
        }
        else
        {
            mSkillController.receiveEmitterEvent += ReceiveEventEmitter;
            mSkillController.receiveRotateEvent += ReceiveEventAngle;
            mSkillController.receiveStateEvent += ReceiveEventState;
            mSkillController.receiveSkillShiftEvent += ReceiveEventSkillShift;
            mSkillController.receiveAnimationShiftEvent += ReceiveEventAnimationShift;
            mSkillController.receiveDisappearEvent += ReceiveEventDisappear;
            mSkillController.receiveAttackEvent += ReceiveEventAttack;

            mAnimationEventSender.hasTarget += HasTarget;

            if (GameWorld.GlobalBattleManager != null)
            {
                GameWorld.GlobalBattleManager.battleEnd += OnGameOver;
                GameWorld.GlobalBattleManager.playerDeathAnimaEnd += OnPlayerDeathAnimaEnd;
                GameWorld.GlobalBattleManager.enemyDeathAnimaEnd += OnEnemyDeathAnimaEnd;
                GameWorld.GlobalBattleManager.battleStart += OnBattleStart;
            }

            mRotateController.startRotate += mAnimationCtrl.ResetRotate;
            mRotateController.endRotate += mAnimationCtrl.EndRotate;
            mMoveCtrl.MoveStop += ReceiveMoveStop;

            mRoleTriggerController.bodyEnter += OnBodyEnter;
            mRoleTriggerController.bodyExit += OnBodyExit;
            mRoleTriggerController.targetEnter += OnTargetEnter;
            mRoleTriggerController.targetExit += OnTargetExit;

            Singleton<MsgHandler>.Instance.AttackSingResult += ReceiveAttackSingResult;
            Singleton<MsgHandler>.Instance.RoleMove += ReceiveServerRoleMove;
            Singleton<MsgHandler>.Instance.ActorTurnDirection += ReceiveActorTurnDirection;
            Singleton<MsgHandler>.Instance.AnimationPlayResult += ReceiveAnimationPlayResult;
            Singleton<MsgHandler>.Instance.MonsterPartDestroyResult += ReceiveMonsterPartDestroy;
            Singleton<MsgHandler>.Instance.ActorStiffNotify += ReceiveActorStiff;

            PerformanceManager.OnShadowDisable += OnShadowDisable;
            PerformanceManager.OnShadowEnable += OnShadowEnable;
        }
    }

    private void InitAnimationNameList()
    {
        // Registers every state name in the motion name table with the animation controller; with
        // no collect or a null pairs list nothing is added.
        if (scriptableObjectCollect != null)
        {
            List<StateNamePair> _data = scriptableObjectCollect.modelMotionNameData.pairs;
            if (_data != null)
            {
                foreach (StateNamePair _pair in _data)
                {
                    mAnimationCtrl.AddAnimationName(_pair.stateName);
                }
            }
        }
    }

    /// <summary>
    /// 初始化各種組件元件(在戰鬥前才能開始)
    /// </summary>
    private void InitComponentData()
    {
        // The ragdoll starts off only when an actor is bound; without gameActor it is left as
        // found.
        if (gameActor == null)
        {
            return;
        }

        if (mRagdollController != null)
        {
            mRagdollController.enableRagdoll = false;
        }
    }

    /// <summary>
    /// 註冊所有技能的回呼結束時間
    /// </summary>
    private void InitSkillEndCallback()
    {
        // AI actors first get an end callback for every skill not bound to a slot; then each slot
        // skill gets its own end handler on its end animation state.
        if (gameActor != null && gameActor.IsHasAI())
        {
            RegistAllSkillEndCallback();
        }

        ActorSkill _Skill = null;
        _Skill = GetSkillData(e_type_skill_usePos.pos_attack);
        if (_Skill != null)
        {
            AddAnimationCallback((eAnimationState)_Skill.GetEndAnimeState(), null, this.ReceiveNormailAttackEnd);
        }

        _Skill = GetSkillData(e_type_skill_usePos.pos_skill1);
        if (_Skill != null)
        {
            // The slot skill is looked up again when the callback fires, and
            // ReceiveRoleSkillUseEnd returns to Standby only if that skill is still the current
            // one.
            AddAnimationCallback((eAnimationState)_Skill.GetEndAnimeState(), null, () => { ReceiveRoleSkillUseEnd(GetSkillData(e_type_skill_usePos.pos_skill1)); });
        }

        _Skill = GetSkillData(e_type_skill_usePos.pos_skill2);
        if (_Skill != null)
        {
            AddAnimationCallback((eAnimationState)_Skill.GetEndAnimeState(), null, () => { ReceiveRoleSkillUseEnd(GetSkillData(e_type_skill_usePos.pos_skill2)); });
        }

        _Skill = GetSkillData(e_type_skill_usePos.pos_skill3);
        if (_Skill != null)
        {
            AddAnimationCallback((eAnimationState)_Skill.GetEndAnimeState(), null, () => { ReceiveRoleSkillUseEnd(GetSkillData(e_type_skill_usePos.pos_skill3)); });
        }

        _Skill = GetSkillData(e_type_skill_usePos.pos_roll);
        if (_Skill != null)
        {
            AddAnimationCallback((eAnimationState)_Skill.GetEndAnimeState(), null, this.ReceiveRollingEnd);
        }
    }

    /// <summary>
    /// 註冊AI技能結束動畫
    /// </summary>
    protected void RegistAllSkillEndCallback()
    {
        // Skills are compared by reference against the five slot skills, and any that match are
        // skipped. Every other skill ends through ReceiveRollingEnd, which returns to Standby and
        // calls OnRollingEnd.
        List<ActorSkill> _ExcludeList = new List<ActorSkill>();
        _ExcludeList.Add(GetSkillData(e_type_skill_usePos.pos_attack));
        _ExcludeList.Add(GetSkillData(e_type_skill_usePos.pos_skill1));
        _ExcludeList.Add(GetSkillData(e_type_skill_usePos.pos_skill2));
        _ExcludeList.Add(GetSkillData(e_type_skill_usePos.pos_skill3));
        _ExcludeList.Add(GetSkillData(e_type_skill_usePos.pos_roll));

        Dictionary<int, ActorSkill> _SkillList = gameActor.GetSkillList();
        foreach (KeyValuePair<int, ActorSkill> _Data in _SkillList)
        {
            ActorSkill _Skill = _Data.Value;
            bool _IsExclude = false;
            foreach (ActorSkill _Exclude in _ExcludeList)
            {
                if (_Exclude == _Skill)
                {
                    _IsExclude = true;
                    break;
                }
            }

            if (_IsExclude == false && _Skill != null)
            {
                AddAnimationCallback((eAnimationState)_Skill.GetEndAnimeState(), null, this.ReceiveRollingEnd);
            }
        }
    }

    /// <summary>
    /// 註冊動畫播完事件
    /// </summary>
    private void InitAnimationEndCallback()
    {
        // Registers end hooks at END_ANIMATION_ENEVT_TIME of each clip; AddAnimationCallback
        // skips, with a warning, any state that has no motion name.
        AddAnimationCallback(eAnimationState.Standby_1, null, this.OnStandbyAnimaEnd);
        AddAnimationCallback(eAnimationState.Opening, null, this.OnOpeningEnd);
        AddAnimationCallback(eAnimationState.Death, null, this.OnDeathEnd);
        AddAnimationCallback(eAnimationState.Victory, null, this.OnVictoryEnd);
        AddAnimationCallback(eAnimationState.Fail, null, this.OnFailEnd);
    }

    private void InitPartData()
    {
        // Only GameNpc actors get part data. Part ids are 1-based: with GetPartCount() returning
        // 3, j = 0, 1, 2 sets ids 1, 2 and 3.
        GameNpc _Npc = gameActor as GameNpc;
        if (_Npc != null)
        {
            for (int j = 0; j < _Npc.GetPartCount(); j++)
            {
                int _PartID = j + 1;
                mRolePartsController.SetPartData(_PartID, _Npc.GetBodyPartById(_PartID));
            }
        }
    }

    /// <summary>
    /// 設定Part觸發的碰撞區
    /// </summary>
    private void InitBodyCollider()
    {
        // For each configured collider, the part's trigger colliders are destroyed and replaced by
        // one new trigger Box or Capsule built from the data; non-trigger colliders are kept. A
        // part id with no part on this role is logged and skipped.
        if (scriptableObjectCollect == null || scriptableObjectCollect.bodyColliderCollect == null)
        {
            return;
        }

        foreach (ClinetBodySizeData _BodySettingData in scriptableObjectCollect.bodyColliderCollect.colliders)
        {
            MonoBehaviour _Part = GetPart(_BodySettingData.partID);
            if (_Part == null)
            {
                Debug.LogWarning(name + "角色身上帶有Part受擊框資料，但是沒有收到Server對應的Part。  partID = " + _BodySettingData.partID);
                continue;
            }

            Collider[] _OwnColliders = _Part.GetComponents<Collider>();
            foreach (Collider _OwnColliderInOnePart in _OwnColliders)//移除原本的觸發碰撞體，改用新加入的Collider
            {
                if (_OwnColliderInOnePart.isTrigger)
                {
                    Destroy(_OwnColliderInOnePart);
                }
            }

            Collider _BodyCollier = null;
            if (_BodySettingData.colliderType == eModelColliderType.Box)
            {
                _BodyCollier = _Part.gameObject.AddComponent<BoxCollider>();
            }
            else
            {
                // Any collider type other than Box gets a capsule.
                _BodyCollier = _Part.gameObject.AddComponent<CapsuleCollider>();
            }
            _BodyCollier.isTrigger = true;

            #region 設定碰撞體的形狀 size radius
            if (_BodyCollier is BoxCollider)
            {
                BoxCollider _Box = _BodyCollier as BoxCollider;
                _Box.center = _BodySettingData.center;
                _Box.size = _BodySettingData.size;
            }
            else if (_BodyCollier is CapsuleCollider)
            {
                CapsuleCollider _Capsule = _BodyCollier as CapsuleCollider;
                _Capsule.center = _BodySettingData.center;
                _Capsule.radius = _BodySettingData.radius;
                // The capsule height is fixed at 3; only center and radius come from the settings.
                _Capsule.height = 3f;

            }
            #endregion
           
        }
    }

    /// <summary>
    /// 取得自己的暈眩框資料
    /// </summary>
    private void LoadRoleTempTips()
    {
        // Only hero-style roles get a team tip. The asset depends on side: the main player's
        // controller first, then player team as friend, then enemy team as enemy. Any other team
        // loads nothing.
        if (isHeroStyle == false)
        {
            return;
        }

        // Runs when the asset manager delivers the asset; the instance sits at the role's origin
        // and stays hidden until ShowRoleTeamTips(true).
        AssetManager.ObjectCallback _CreateCallback = (iID, iAsset, iCallbackData) =>
        {
            if (iAsset == null)
            { 
                Debug.LogWarning("無法載入角色暈眩特效");
                return;
            }

            mRoleTeamTips = Instantiate(iAsset) as GameObject;
            if (mRoleTeamTips == null)
            { 
                Debug.LogWarning("角色暈眩特效必須要是一個GameObject");
                return;
            }

            mRoleTeamTips.transform.parent = this.transform;
            mRoleTeamTips.transform.localPosition = Vector3.zero;
            mRoleTeamTips.SetActive(false);
        };

        if (this is MainPlayerController)
        {
            Singleton<AssetManager>.Instance.LoadObject(ROLE_TEAM_TIP_SELF, _CreateCallback, null);
        }
        else if (gameActor.GetBattleTeam() == e_type_battle_team.player)
        {
            Singleton<AssetManager>.Instance.LoadObject(ROLE_TEAM_TIP_FRIEND, _CreateCallback, null);
        }
        else if (gameActor.GetBattleTeam() == e_type_battle_team.enemy)
        {
            Singleton<AssetManager>.Instance.LoadObject(ROLE_TEAM_TIP_ENEMY, _CreateCallback, null);
        }
    }

    private void CacheAnimationTime()
    {
        // Each length comes from GetStateClipLength, which warns and returns 0 for a state with no
        // motion name.
        injuredUpTime = GetStateClipLength(eAnimationState.InjuredUp);
        injuredFlyingDownTime = GetStateClipLength(eAnimationState.InjuredFlyingDown);
        injuredFlyingCollidingTime = GetStateClipLength(eAnimationState.InjuredFlyingColliding);
        injuredFlyingSafeTime = GetStateClipLength(eAnimationState.InjuredFlyingSafe);
        injuredFlyingSafePoseUp = GetStateClipLength(eAnimationState.InjuredFlyingSafePoseUp);
    }

    private void InitHitEffect()
    {
        // Adds one HitEffect to each child renderer that has a shared material; the list is later
        // walked by OnRoleDeath, OnRoleDebut and OnReleaseGameObject.
        mHitEffects = new List<HitEffect>();

        Renderer[] _Renders = gameObject.GetComponentsInChildren<Renderer>();
        if (_Renders == null)
        {
            return;
        }

        foreach (Renderer _Render in _Renders)
        {
            if (_Render.sharedMaterial == null)
            {
                continue;
            }

            HitEffect _HitEffect = _Render.gameObject.AddComponent<HitEffect>();
            mHitEffects.Add(_HitEffect);
        }
    }

    private void InitShadowObject()
    {
        // Only direct children are searched, and the first one named exactly Shadow is used; it is
        // shown while PerformanceManager.shadowEnable is false.
        foreach (Transform _child in this.transform)
        {
            if (_child.name == "Shadow")
            {
                mShadowObject = _child.gameObject;
                fakeShadowEnable = !PerformanceManager.shadowEnable;
                return;
            }
        }
    }

    /// <summary>
    /// Sets the state and cancels any pending recovery. With a positive iRecoverTime, it schedules
    /// a return to Standby with a 0.2 s idle blend. For example, a part break with a 1.5 s clip
    /// passes 1.5, so the role returns to Standby 1.5 s later unless another SetRoleState call
    /// comes first.
    /// </summary>
    private void SetRoleState(eRoleState iTargetState, float iRecoverTime = 0)
    {
        roleState = iTargetState;

        if (mRoleStateRecoverCoroutine != null)
        {
            StopCoroutine(mRoleStateRecoverCoroutine);
        }

        if (iRecoverTime <= 0)
        {
            return;
        }

        System.Action _Recover = () =>
        {
            StandbyState();
            mAnimationCtrl.Standby(0.2f);
        };

        mRoleStateRecoverCoroutine = Utility.WaitForSecondsToDoSomething(iRecoverTime, _Recover);
        StartCoroutine(mRoleStateRecoverCoroutine);
    }

    private void CheckRoleStatus()
    {
        if (gameActor == null || gameActor.FightGameObj == null)
        {
            return;
        }

        GameFight _Fight = gameActor.FightGameObj;
        // Flags are tested in a fixed priority, so one status shows at a time: a role both frozen
        // and burning shows Frozen.
        if (_Fight.IsFrozen)
        {
            roleStatus = eRoleStatus.Frozen;
        }
        else if (_Fight.IsBurning)
        {
            roleStatus = eRoleStatus.Burning;
        }
        else if (_Fight.IsPosion)
        {
            roleStatus = eRoleStatus.Posion;
        }
        else if (_Fight.IsParalysis)
        {
            roleStatus = eRoleStatus.Paralysis;
        }
        else if (_Fight.IsInvin) //<這個狀態沒有視覺效果
        {
            roleStatus = eRoleStatus.Invin;
        }
        else if (_Fight.IsBody)	  //<這個狀態沒有視覺效果
        {
            roleStatus = eRoleStatus.Body;
        }
        else
        {
			roleStatus = eRoleStatus.Non;
        }
    }

    /// <summary>
    /// Gasp flag last acted on by CheckMPNotEnough.
    /// </summary>
    bool mPreFrameIsGasp = false;
    /// <summary>
    /// 檢查角色是否能量不足
    /// </summary>
    private void CheckMPNotEnough()
    {
        if(gameActor == null || gameActor.FightGameObj == null)
        {
			return;
        }

		// Edge-triggered: the hooks fire only when IsGasp differs from the stored flag.
		if(mPreFrameIsGasp == gameActor.FightGameObj.IsGasp)
		{
			return;
		}

		if(gameActor.FightGameObj.IsGasp == true )
		{
			// The start of a gasp waits while a skill or roll runs: the flag is not stored, so the
			// check repeats each frame until isUseingSkill is false. The end of a gasp is reported
			// at once.
			if(isUseingSkill == false)
            {
                OnRoleStartGasp();
                mPreFrameIsGasp = gameActor.FightGameObj.IsGasp;
            }
		}
		else
		{
			OnRoleEndGasp();
			mPreFrameIsGasp = gameActor.FightGameObj.IsGasp;
		}
    }

    private bool HasTarget()
    {
        // Answers the animation event sender's hasTarget query: true while the trigger controller
        // counts at least one target.
        return mRoleTriggerController != null ? mRoleTriggerController.targetCount != 0 : false;
    }

    /// <summary>
    /// Skips the can* checks, which the slot overload and Attack apply; AISkill calls it directly.
    /// A null skill or a first animation state id that is not positive is refused with a warning.
    /// </summary>
    protected bool UseSkill(ActorSkill iActorSkill, e_type_skill_usePos iType, bool iLockAction = true)
    {
        if (iActorSkill == null)
        {
            Debug.LogWarning("技能施放異常，不能施放一個空的技能");
            return false;
        }

        int _AniID = iActorSkill.GetFirstAnimeState();
        if (_AniID <= 0)
        {
            Debug.LogWarning("技能施放異常，aniID <= 0");
            return false;
        }

        // Any other slot type leaves roleState unchanged.
        switch (iType)
        {
            case e_type_skill_usePos.pos_attack:
                SetRoleState(eRoleState.Attack);
                break;
            case e_type_skill_usePos.pos_roll:
                SetRoleState(eRoleState.Rolling);
                break;
            case e_type_skill_usePos.pos_skill1:
            case e_type_skill_usePos.pos_skill2:
            case e_type_skill_usePos.pos_skill3:
                SetRoleState(eRoleState.UseSkill);
                break;
        }

        mMoveCtrl.Stop(false);
        // Assigned after SetRoleState, because the roleState setter clears mSkillData on a state
        // change.
        mSkillData = iActorSkill;

        // Plays the skill's first animation with a 0.1 s blend before the skill controller fires
        // its combo events.
        mAnimationCtrl.Play((eAnimationState)_AniID, 0.1f);
        mSkillController.FireSkill(mSkillData);

        OnUseSkill(iActorSkill);

        return true;
    }

    Vector3 shiftDirection
    {
        get
        {
            return mRollingDirection;
        }

        set
        {
            mRollingDirection = value;
            mRollingDirection.y = 0;
        }
    }

    /// <summary>
    /// 角色位移
    /// </summary>
    /// <param name="iDirection">位移方向</param>
    /// <param name="iSpeed">位移的速度(公里/100) 50f = 0.5公里 ; 100f = 1公里 </param>
    bool ShiftPosition(Vector3 iDirection, float iSpeed)
    {
        // Works only while a skill or roll runs. The event offset's length is kept, but its
        // direction is the stored shiftDirection if one is set, else the offset turned into world
        // space by the role's facing. The first shift stores that direction for later shifts until
        // ResetMoveSetting. Example: facing +x with offset (0,0,3) stores (3,0,0) and targets 3
        // units along +x.
        if (isUseingSkill)
        {
            float _Distance = Vector3.Distance(Vector3.zero, iDirection);
            shiftDirection = shiftDirection == Vector3.zero ? this.transform.TransformDirection(iDirection) : shiftDirection;

            Vector3 _Direction = transform.position + shiftDirection.normalized * _Distance;

            // Speed 0 jumps at once; any other speed is divided by ServerPoint.UNIT_SCALE for the
            // move controller.
            if (iSpeed == 0)
            {
                mMoveCtrl.JumpPosition(_Direction);
            }
            else
            {
                mMoveCtrl.MoveToTarget(_Direction, iSpeed / ServerPoint.UNIT_SCALE);
            }
            return true;
        }
        return false;
    }

    protected void ResetMoveSetting()
    {
        shiftDirection = Vector3.zero;
    }

    /// <summary>
    /// 角色旋轉
    /// </summary>
    /// <param name="iTo">目標角度</param>
    /// <param name="speed">旋轉速度</param>
    protected void Rotate(Quaternion iTo, float speed)
    {
        mRotateController.Run(iTo, speed);

        // Speed 0 rotates with no turn animation; otherwise GetTurnDir false plays TurnRight and
        // true plays TurnLeft.
        if (speed != 0f)
        {
            bool _TurnDir = ServerAngle.GetTurnDir(transform.rotation, iTo);
            if (!_TurnDir)
            {
                mAnimationCtrl.Play(eAnimationState.TurnRight, 0.1f);
            }
            else
            {
                mAnimationCtrl.Play(eAnimationState.TurnLeft, 0.1f);
            }
        }
    }

    private void StandbyState()
    {
        // Common reset: clear the shift direction and skill, then set Standby, which also stops a
        // pending recovery timer. Animation is left alone; callers play the idle clip where they
        // need it.
        ResetMoveSetting();
        mSkillData = null;
        SetRoleState(eRoleState.Standby);
    }

    /// <summary>
    /// 普通攻擊動畫結束時回呼
    /// </summary>
    private void ReceiveNormailAttackEnd()
    {
        Debug.LogWarning(name + "  NormailAttackEnd");
        StandbyState();
        OnNormailAttackEnd();
    }

    /// <summary>
    /// 技能動畫結束時回呼
    /// </summary>
    /// <param name="iActorSkill">結束的技能</param>
    private void ReceiveRoleSkillUseEnd(ActorSkill iActorSkill)
    {
        Debug.LogWarning(name + "  RoleSkillUseEnd");

        // Only the skill that is still current returns to Standby; OnRoleSkillUseEnd runs either
        // way.
        if (iActorSkill == mSkillData)
        {
            StandbyState();
        }
        OnRoleSkillUseEnd();
    }

    /// <summary>
    /// 翻滾動畫結束
    /// </summary>
    private void ReceiveRollingEnd()
    {
        Debug.LogWarning(name + "  RollingEnd");
        StandbyState();

        OnRollingEnd();
    }

    /// <summary>
    /// 技能不繼承回呼
    /// </summary>
    private void ReceiveSkillDiscontinue()
    {
        // Called by the roleState setter on every state change, including the change to Standby at
        // a skill's normal end, so OnSkillDiscontinue fires then too.
        mSkillData = null;
        mSkillController.StopCombo();

        OnSkillDiscontinue();
    }

    /// <summary>
    /// 移動停止回呼
    /// </summary>
    private void ReceiveMoveStop()
    {
		// A move stop during knockback is ignored so the stiff coroutine keeps control. During a
		// skill only the shift direction is cleared; otherwise OnMoveStop decides whether to
		// return to Standby and stop the animation.
		if(roleState == eRoleState.Stiff)
		{
			return;
		}

        if (isUseingSkill)
        {
            ResetMoveSetting();
        }
        else
        {
            if (OnMoveStop())
            {
                StandbyState();
                mAnimationCtrl.Stop();
            }
        }
    }

    protected void StopAction()
    {
        mMoveCtrl.Stop();
        mRotateController.Stop();
    }

    private void ReceiveAttackSingResult(SingHandleData resultData)
    {
        // MsgHandler sends every message to every role, so each role forwards only messages for
        // its own actor; a null message is logged as an error and dropped.
        if (resultData == null)
        {
            Debug.LogError("OnAttackSingResult ==> 收到 null");
            return;
        }

        GameActor _SingActor = resultData.SingActor as GameActor;
        if (_SingActor == gameActor)
        {
            OnAttackSingResult(resultData);
        }
    }

    private void ReceiveServerRoleMove(List<ServerPoint> movePosList, GameActor serverPlayer)
    {
        // Same actor filter as ReceiveAttackSingResult; the next two handlers filter the same way.
        if (serverPlayer == gameActor)
        {
            OnServerRoleMove(movePosList);
        }
    }

    private void ReceiveActorTurnDirection(GameActor serverPlayer, int newAngle, ServerPoint position, int speed)
    {
        if (serverPlayer == gameActor)
        {
            OnActorTurnDirection(newAngle, position, speed);
        }
    }

    private void ReceiveAnimationPlayResult(GameActor actor, int animeStateID,
                                                           int animTime, ServerPoint point,
                                                           ServerAngle angle)
    {
        if (actor == gameActor)
        {
            OnAnimationPlayResult(animeStateID, animTime, point, angle);
        }
    }

    /// <summary>
    /// 收到部位破壞的回呼
    /// </summary>
    private void ReceiveMonsterPartDestroy (GameActor actor, int animeID)
    {
        // Stops movement and rotation, then stays in PartDestory for exactly the clip length,
        // after which SetRoleState's timer returns to Standby. With no motion name the length is
        // 0, so no timer starts and the state stays until something else changes it.
        if (actor != gameActor) return;
        StopAction();

        float _Time = GetStateClipLength((eAnimationState)animeID);

        SetRoleState(eRoleState.PartDestory, _Time);
        mAnimationCtrl.Play(animeID, 0.1f);

        OnMonsterPartDestroy(_Time);
    }

    public void ReceiveActorStiff (GameActor iServerPlayer, int iDirectionAngle, ServerPoint iStopPosition, int iStiffTime, e_type_stiff iStiffType)
    {
        // Server-driven knockback: canStiff is not checked here and OnRoleStiff is not called,
        // unlike RoleStiff.
        if (iServerPlayer != gameActor)
        { 
            return;
        }

        mMoveCtrl.Stop();
        mRotateController.Stop();
        
        Vector3 _DirectionPosition = iStopPosition.UnityPosition;
        float _TotalMoveDistance = Vector3.Distance(_DirectionPosition, transform.position);
        float _StiffTime = iStiffTime / 1000f;
        // Speed covers the distance in the stiff time: 4 units and iStiffTime 800 gives 0.8 s and
        // speed 5.
        float _TotalFlyMoveSpeed = _TotalMoveDistance / _StiffTime;

        Vector3 _RealDir = Vector3.zero;
        mMoveCtrl.FlyMove(_DirectionPosition, _TotalFlyMoveSpeed, out _RealDir);

        // FlyMove reports the point the role can reach. Stopping more than 0.5 from the target
        // counts as hitting something: reaching only 3 of 4 units gives colliding true and a fly
        // time of 3 / 5 = 0.6 s.
        bool _FlyingColliding = Vector3.Distance(_RealDir, _DirectionPosition) > 0.5f;
        float _FlyWantedMoveDistance = Vector3.Distance(_RealDir, transform.position);
        // Speed 0 gives a fly time of 0 instead of a division.
        float _FlyWantedTime = _TotalFlyMoveSpeed == 0 ? 0f : _FlyWantedMoveDistance / _TotalFlyMoveSpeed;

        bool _FlyingSafe = iStiffType == e_type_stiff.Safe;
        this.Shift(_StiffTime, _FlyWantedTime, _FlyingSafe, _FlyingColliding);
    }

    #region 硬值反應
    /// <summary>
    /// 被攻擊中，順著攻擊者位置運動
    /// </summary>
    /// <param name="iDirection">攻擊者方向</param>
    private void Shift(Vector3 iDirection)
    {
        // Client-driven knockback: the target point is iDirection scaled to the actor's fly
        // distance, and the total time is the fight object's remaining stiff time in seconds.
        // Example: distance 3 and speed 6 on a clear path give a fly time of 0.5 s.
        mMoveCtrl.Stop();
        mRotateController.Stop();
        float _DistanceValue = gameActor.GetFlyDistance();      //角色被擊飛的距離
        float _SpeedValue = gameActor.GetFlySpeed();             //角色被擊飛的移動速度

        Vector3 _DirectionPosition = transform.position + iDirection.normalized * _DistanceValue;

        //取得實際到達的位置
        Vector3 _RealDir = Vector3.zero;
        mMoveCtrl.FlyMove(_DirectionPosition, _SpeedValue, out _RealDir);

        float _FlyWantedMoveDistance = Vector3.Distance(_RealDir, transform.position);
        float _FlyWantedTime = _SpeedValue == 0 ? 0f : _FlyWantedMoveDistance / _SpeedValue;

        bool _FlyingColliding = Vector3.Distance(_RealDir, _DirectionPosition) > 0.5f;
        bool _FlyingSafe = gameActor.FightGameObj.stiff_type == e_type_stiff.Safe;
        float _TotalTime = gameActor.FightGameObj.RemainStiffTime() / 1000f;
        this.Shift(_TotalTime, _FlyWantedTime, _FlyingSafe, _FlyingColliding);
        OnRoleStiff(iDirection, _RealDir);
    }

    /// <summary>
    /// 距離漂移
    /// </summary>
    /// <param name="iTotalTime">角色飛來飛去(飛行 + 起來) 的硬直時間</param>
    /// <param name="iFlyTime">硬值的飛行時間</param>
    /// <param name="iFlyingSafe">硬值是否為安全型</param>
    /// <param name="iFlyingColliding">是否撞到障礙物</param>
	private void Shift(float iTotalTime, float iFlyTime, bool iFlyingSafe, bool iFlyingColliding)
    {
        // Only one knockback runs at a time: a new one stops the old coroutine and starts over.
        if (mStiffCoroutine != null)
        {
            Debug.LogWarning("正被擊飛中，但是又收到一個擊飛的操作");
            StopCoroutine(mStiffCoroutine);
        }

        mStiffCoroutine = RunStiff(iTotalTime, iFlyTime, iFlyingSafe, iFlyingColliding);
        StartCoroutine(mStiffCoroutine);
    }

    /// <summary>
    /// Keeps the role Stiff through fly, land, lie and get-up phases. Example, not safe and not
    /// colliding, with total 3, fly 1, down clip 0.4 and up clip 0.8: fly 1 - 0.4 = 0.6, land 0.4,
    /// lie 3 - 0.6 - 0.4 - 0.8 = 1.2, then get up 0.8, for 3 s in all.
    /// </summary>
    private IEnumerator RunStiff(float iTotalTime, float iFlyTime, bool iFlyingSafe, bool iFlyingColliding)
    {
        Debug.Log("RunStiff:" + iTotalTime + ":" + iFlyTime + ":" + iFlyingSafe + ":" + iFlyingColliding);
		SetRoleState(eRoleState.Stiff);

		if (iFlyingSafe)
        {
            // Safe stiff: the total shrinks to the fly time, so after flying and the safe landing
            // nothing is left and the lying wait ends at once.
            iTotalTime = iFlyTime;
            iFlyTime -= injuredFlyingSafeTime;
        }
        else if (!iFlyingColliding)
        {
            iFlyTime -= injuredFlyingDownTime;
        }
        else
        {
            iFlyTime -= injuredFlyingCollidingTime;
        }

        // A landing clip longer than the flight makes iFlyTime negative, and the flying loop is
        // skipped.
        if (iFlyTime >= 0)
        {
            mAnimationCtrl.InjuredFlying();
            iTotalTime -= iFlyTime;
            Debug.Log("iFlyTime:" + iFlyTime);
            yield return StartCoroutine(WaitForSeconds(iFlyTime));
        }

        if (iFlyingSafe)
        {
            mAnimationCtrl.InjuredFlyingSafe();
            iTotalTime -= injuredFlyingSafeTime;
            Debug.Log("injuredFlyingSafeTime:" + injuredFlyingSafeTime);
            yield return StartCoroutine(WaitForSeconds(injuredFlyingSafeTime));
        }
        else if (!iFlyingColliding)
        {
            mAnimationCtrl.InjuredFlyingDown();
            iTotalTime -= injuredFlyingDownTime;
            Debug.Log("injuredFlyingDownTime:" + injuredFlyingDownTime);
            yield return StartCoroutine(WaitForSeconds(injuredFlyingDownTime));
        }
        else
        {
            mAnimationCtrl.InjuredFlyingColliding();
            iTotalTime -= injuredFlyingCollidingTime;
            Debug.Log("injuredFlyingCollidingTime:" + injuredFlyingCollidingTime);
            yield return StartCoroutine(WaitForSeconds(injuredFlyingCollidingTime));
        }

        float _BackToStandbyTime = 0;

        if (iFlyingSafe)
        {
            _BackToStandbyTime = injuredFlyingSafePoseUp;
        }
        else
        {
            _BackToStandbyTime = injuredUpTime;
        }

        if (iFlyingSafe)
        {
            mAnimationCtrl.InjuredFlyingSafePose();
        }
        else
        {
            mAnimationCtrl.InjuredDownPose();
        }

        // Roles that are not an NPCController are turned to face the other way while lying down.
        if (this is NPCController == false)
        {
            transform.rotation = Quaternion.LookRotation(-transform.forward);
        }

        iTotalTime -= _BackToStandbyTime;
        Debug.Log("_BackToStandbyTime:" + _BackToStandbyTime);

        if (iTotalTime <= 0)
        {
            Debug.LogWarning("設定硬值的時間比動畫演出的時間還要短，玩家可能會無法操作(動畫還沒演完硬值時間已經結束了)");
        }

        Debug.Log("iTotalTime:" + iTotalTime);

        yield return StartCoroutine(WaitForSeconds(iTotalTime));
        
        if (iFlyingSafe)
        {
            mAnimationCtrl.InjuredFlyingSafeUp();
        }
        else
        {
            mAnimationCtrl.InjuredUp();
        }

        yield return StartCoroutine(WaitForSeconds(_BackToStandbyTime));
        mAnimationCtrl.Standby(0.2f);
        StandbyState();

        // Cleared before StopStiff so that a later Shift no longer sees a running knockback.
        mStiffCoroutine = null;
        gameActor.FightGameObj.StopStiff();

        Debug.Log("END ***:" + Time.time);
    }

    /// <summary>
    /// Frame-counted wait on Time.deltaTime, so it follows the time scale. An iTime of 0 or less
    /// ends without waiting a frame. ModelDisappear and AIIdle use Unity's WaitForSeconds class
    /// through new, not this method.
    /// </summary>
    IEnumerator WaitForSeconds(float iTime)
    {
        float _Timer = 0;
        while (_Timer < iTime)
        {
            _Timer += Time.deltaTime;
            yield return null;
        }
    }

    #endregion 硬值反應

    /// <summary>
    /// 移除模型
    /// </summary>
    /// <param name="iEnable">是否顯示模型</param>
    private void SetModelRenderer(bool iEnable)
    {
        // Touches every active child renderer, including those under the team tip and Shadow
        // children, so they hide and show with the model.
        Renderer[] _All = gameObject.GetComponentsInChildren<Renderer>();
        foreach (Renderer _Redner in _All)
        {
            _Redner.enabled = iEnable;
        }
    }

    /// <summary>
    /// 依照預設狀態(eAnimationState)來取得MotionName
    /// </summary>
    protected string GetStateMotionName(eAnimationState iState)
    {
        // Matches the state's enum name against stateName and returns the first motionName that
        // matches. A missing table or no match gives an empty string, which callers treat as
        // unsupported.
        if (scriptableObjectCollect == null)
        {
            Debug.LogWarning("這個物件沒有任何ScriptableObject : " + name);
            return string.Empty;
        }

        if (scriptableObjectCollect.modelMotionNameData == null)
        {
            Debug.LogWarning("這個物件沒有安裝modelMotionNameData : " + name);
            return string.Empty;
        }

        List<StateNamePair> _List = scriptableObjectCollect.modelMotionNameData.pairs;
                foreach (StateNamePair _Pair in _List)
                {
                    if (_Pair.stateName == iState.ToString())
                    {
                        return _Pair.motionName;
                    }
                }
        return string.Empty;
    }

    /// <summary>
    /// 取得動畫長度
    /// </summary>
    /// <param name="state">預設狀態</param>
    protected float GetStateClipLength(eAnimationState state)
    {
        // Returns 0 for an unmapped state; RunStiff, SetRoleState and ReceiveMonsterPartDestroy
        // treat 0 as no wait.
        string _MotionName = GetStateMotionName(state);
        if (_MotionName == string.Empty)
        {
            Debug.LogWarning("無法取得這個動畫的長度，因為他並沒有留下資料。" + state);
            return 0;
        }
        return mAnimationEventSender.GetAnimationClipLenght(_MotionName);
    }

    /// <summary>
    /// 註冊動畫事件
    /// </summary>
    /// <param name="iState">註冊的預設動畫狀態</param>
    /// <param name="iStartCallback">動畫到達起始百分比時的回呼(0~1) 若為null則不註冊</param>
    /// <param name="iEndCallback">動畫到達結束百分比時的回呼(0~1)  若為null則不註冊</param>
    protected void AddAnimationCallback(eAnimationState iState, System.Action iStartCallback, System.Action iEndCallback)
    {
        // Start callbacks fire at START_ANIMATION_ENEVT_TIME and end callbacks at
        // END_ANIMATION_ENEVT_TIME of the clip, so an end handler runs just before the clip
        // finishes.
        string _MotionName = GetStateMotionName(iState);

        if (string.IsNullOrEmpty(_MotionName))
        {
            Debug.LogWarning(name + "這個角色不支援這個動畫:" + iState);
            return;
        }

        if (iStartCallback != null)
        {
            mAnimationCtrl.AddAnimationEvent(_MotionName, START_ANIMATION_ENEVT_TIME, iStartCallback);
        }

        if (iEndCallback != null)
        {
            mAnimationCtrl.AddAnimationEvent(_MotionName, END_ANIMATION_ENEVT_TIME, iEndCallback);
        }
    }

    private void InitComboEvent()
    {
        if (gameActor == null)
        {
            Debug.LogWarning(name + " InitComboEvent() gameActor is null");
            return;
        }
        // Each usable combo goes to the skill controller, whose events come back through the
        // Receive* handlers subscribed in RegisterEvent.
        List<Combo> _CombosList = gameActor.GetUseComboList();
        foreach (Combo _Data in _CombosList)
        {
            mSkillController.AddCombo(_Data);
        }
    }

    private void ReceiveEventEmitter(EmitterEventData iEvent, int iComboIndex)
    {
        // The runtime emitter id is read before AddEmitter; the hook gets that id, the table id
        // from the event and whether the add succeeded.
        int _EmitterID = Singleton<FlyEmitterManager>.Instance.EmitterId;
        bool _Success = Singleton<FlyEmitterManager>.Instance.AddEmitter(mSkillData, iComboIndex, this, iEvent.emitterID, _EmitterID);
        OnAnimationEventEmitter(iComboIndex, _EmitterID, iEvent.emitterID, _Success);
    }

    private void ReceiveEventAngle(RotateModelEventData iEvent, int iComboIndex)
    {
        // Adds the event angle to the current yaw, then reports the new yaw as a ServerAngle
        // value: yaw 30 and angle 45 report 75.
        transform.rotation = Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y + iEvent.angle, transform.eulerAngles.z);
        int _EndAngle = new ServerAngle(transform.rotation).angle;
        OnAnimationEventAngle(_EndAngle, iComboIndex);
    }

    private void ReceiveEventState(StateEventData data, int iComboIndex)
    {
        OnAnimationEventState(iComboIndex);
        // The hook runs first, then the combo's stoic and invincible times go to the fight object.
        gameActor.FightGameObj.SetStateByComboTime(data.stoicTime, data.invincibleTime);
    }

    private void ReceiveEventSkillShift(SkillShiftEventData iEvent, int iComboIndex)
    {
        Vector3 _Direction = iEvent.serverPoint.UnityPosition;
        int _Spped = iEvent.speed;

        // Fails outside a skill or roll. On success the hook gets the current position plus the
        // event offset turned into world space by the role's facing.
        bool _Succeed = ShiftPosition(_Direction, _Spped);
        if (_Succeed)
        {
            Vector3 _TargetPosition = transform.position + transform.TransformDirection(_Direction);
            OnAnimationEventShift(ComboEventType.skillShiftEvent, _TargetPosition, iComboIndex);
        }
    }

    private void ReceiveEventAnimationShift(AnimationShiftEventData iEvent, int iComboIndex)
    {
        Vector3 _Direction = iEvent.serverPoint.UnityPosition;
        int _Spped = iEvent.speed;
        // Same as ReceiveEventSkillShift except that the hook is told animShiftEvent.
        bool _Succeed = ShiftPosition(_Direction, _Spped);

        if (_Succeed)
        {
            Vector3 _TargetPosition = transform.position + transform.TransformDirection(_Direction);
            OnAnimationEventShift(ComboEventType.animShiftEvent, _TargetPosition, iComboIndex);
        }
    }

    private void ReceiveEventDisappear(DisappearEventData iEvent, int iComboIndex)
    {
        // A new disappear stops the running one and starts over, so the end hook and
        // FinishModelDisappear run only for the last one.
        if (mModelDisappearCoroutine != null)
        {
            StopCoroutine(mModelDisappearCoroutine);
        }

        mModelDisappearCoroutine = ModelDisappear(iEvent.disappearTime, iComboIndex);
        StartCoroutine(mModelDisappearCoroutine);
    }

    private void FinishModelDisappear(int iComboIndex)
    {
        mModelDisappearCoroutine = null;
        mAnimationCtrl.EndDisappear();
    }

    private IEnumerator ModelDisappear(float iTime, int iComboIndex)
    {
        OnAnimationEventDisappearStart(iComboIndex);
        SetModelRenderer(false);

        // disappearTime is divided by 1000, so 500 hides the model for 0.5 s.
        yield return new WaitForSeconds(iTime / 1000);

        SetModelRenderer(true);
        FinishModelDisappear(iComboIndex);
        OnAnimationEventDisappearEnd(iComboIndex);
    }

    private void ReceiveEventAttack(AnimationEventData iEvent, int iComboIndex)
    {
        OnAnimationEventAttack(iEvent, iComboIndex);
    }

    #region 可被實作內容

    #region 一般變化

    /// <summary>
    /// Runs at the end of Awake, after all helper fields are set.
    /// </summary>
    protected virtual void OnRoleAwake()
    {

    }

    /// <summary>
    /// Runs after the Init steps in Start, before waiting for scriptableObjectCollect to finish.
    /// </summary>
    protected virtual void OnRoleStart()
    {

    }

    /// <summary>
    /// Runs each frame only while alive, after the status and gasp checks.
    /// </summary>
    protected virtual void OnRoleUpdate()
    {

    }

    protected virtual void OnRoleLateUpdate()
    {

    }

    /// <summary>
    /// Runs before events are unsubscribed and helpers removed.
    /// </summary>
    protected virtual void OnRoleDestroy()
    {

    }

    /// <summary>
    /// Called once from Update when isDeath turns true. It sets Death, which drops the current
    /// skill, plays the death clip with no blend, disables the move controller, stops knockback,
    /// hit effects, combos and status effects, and hides the team tip.
    /// </summary>
    protected virtual void OnRoleDeath()
    {
        SetRoleState(eRoleState.Death);
        mAnimationCtrl.Play(eAnimationState.Death, 0f);

        mMoveCtrl.enabled = false;

        if (mStiffCoroutine != null)
        {
            StopCoroutine(mStiffCoroutine);
        }

        if (mHitEffects != null)
        {
            foreach (HitEffect _HitEffect in mHitEffects)
            {
                _HitEffect.DisableBehind();
                _HitEffect.StopHitEffect();
            }
        }

        mSkillController.StopCombo();
        mStatusEffectController.StopStatus();
        ShowRoleTeamTips(false);
    }

    protected virtual void OnRoleDebut()
    {
        // The opening clip plays only when the fight object asks for it; ResetRole is called in
        // both cases.
        if (gameActor.FightGameObj.IsPlayOpenAni)
        {
            mAnimationCtrl.Play(eAnimationState.Opening, 0f);
        }
        ResetRole();

        if (mHitEffects != null)
        {
            foreach (HitEffect _HitEffect in mHitEffects)
            {
                _HitEffect.EnableBehind();
            }
        }
    }

    protected virtual void OnRoleSkillUseEnd()
    {

    }

    protected virtual void OnNormailAttackEnd()
    {

    }

    protected virtual void OnRollingEnd()
    {

    }

    protected virtual void OnStandby()
    {
        //角色進入待機狀態
    }

    /// <summary>
    /// Returning false keeps the current state after the move controller stops.
    /// </summary>
    protected virtual bool OnMoveStop()
    {
        return true;
    }

    protected virtual void OnStandbyAnimaEnd()
    {
        // If the idle clip reaches its end point while the state is not Standby, the state is
        // forced back to Standby.
        if (mRoleState != eRoleState.Standby)
        {
            Debug.LogWarning("偵測到狀態異常，即將自動回復狀態");
            StandbyState();
        }
    }

    protected virtual void OnOpeningEnd()
    {

    }

    protected virtual void OnDeathEnd()
    {

    }

    protected virtual void OnVictoryEnd()
    {

    }

    protected virtual void OnFailEnd()
    {

    }

    protected virtual void OnInjuredUpEnd()
    {

    }

    /// <summary>
    /// Subscribed to the battle manager's playerDeathAnimaEnd; the next hook listens to
    /// enemyDeathAnimaEnd.
    /// </summary>
    protected virtual void OnPlayerDeathAnimaEnd()
    {

    }

    protected virtual void OnEnemyDeathAnimaEnd()
    {

    }

    protected virtual void OnRoleStartGasp()
    {
        //能量不足
    }

    protected virtual void OnRoleEndGasp()
    {
        //能量足夠解不足
    }

    protected virtual void OnUseSkill(ActorSkill iSkill)
    {
        //角色施放技巧
    }

    protected virtual void OnSkillDiscontinue()
    {
        //技巧流程被外部中斷
    }

    protected virtual void OnRoleStiff(Vector3 iDirection, Vector3 iStopPosition)
    {

    }

    /// <summary>
    /// Subscribed to the battle manager's battleStart.
    /// </summary>
    protected virtual void OnBattleStart()
    {

    }

    /// <summary>
    /// Subscribed to the battle manager's battleEnd.
    /// </summary>
    protected virtual void OnGameOver(bool iPlayerWin, bool isTimeOut)
    {
        //遊戲正常結束
    }

    #endregion 一般變化

    #region 動畫事件

    /// <summary>
    /// eventType tells a skill shift from an animation shift; targetPosition is the world point
    /// computed by the Receive handler.
    /// </summary>
    protected virtual void OnAnimationEventShift(ComboEventType eventType, Vector3 targetPosition, int iComboIndex)
    {

    }

    protected virtual void OnAnimationEventDisappearStart(int iComboIndex)
    {

    }

    protected virtual void OnAnimationEventDisappearEnd(int iComboIndex)
    {

    }

    protected virtual void OnAnimationEventAngle(int endAngle, int iComboIndex)
    {

    }

    protected virtual void OnAnimationEventState(int iComboIndex)
    {

    }

    protected virtual void OnAnimationEventEmitter(int iComboIndex, int emitterID, int tableID, bool isClientCreate)
    {

    }

    protected virtual void OnAnimationEventAttack(AnimationEventData iEvent, int iComboIndex)
    {

    }

    #endregion 動畫事件

    #region 觸發器

    /// <summary>
    /// Raised by the trigger controller; these four hooks are wired in RegisterEvent.
    /// </summary>
    protected virtual void OnBodyEnter(MonoGameActor iMonoGameActor, RolePartRegister iPart)
    {

    }

    protected virtual void OnBodyExit(MonoGameActor iMonoGameActor, RolePartRegister iPart)
    {

    }

    protected virtual void OnTargetEnter(MonoGameActor iMonoGameActor, RolePartRegister iPart)
    {

    }

    protected virtual void OnTargetExit(MonoGameActor iMonoGameActor, RolePartRegister iPart)
    {

    }

    #endregion 觸發器
    
    /// <summary>
    /// The base class has no rigidbody to give and returns null.
    /// </summary>
    public virtual Rigidbody GetAnimationRigidbody()
    {
        //取得控制的剛體
        return null;
    }

    #region handle server msg
    protected virtual void OnAttackSingResult(SingHandleData resultData)
    {
    }

    protected virtual void OnServerRoleMove(List<ServerPoint> movePosList)
    {
    }

    protected virtual void OnActorTurnDirection(int newAngle, ServerPoint position, int speed)
    {
    }

    protected virtual void OnAnimationPlayResult(int animeStateID, int animeTime, ServerPoint point, ServerAngle angle)
    {
    }

    /// <summary>
    /// Called by the roleStatus setter on each change. Invin, Body and Non fall to the default
    /// branch and stop any status effect, so going from Burning to Invin removes the fire effect.
    /// </summary>
    protected virtual void OnStatusEnable(eRoleStatus iEnableStatus)
    {
        int _Size = (int)mStatusEffectController.bodySize;
        switch (iEnableStatus)
        {
            case eRoleStatus.Frozen:
                mStatusEffectController.EnableStatus(STATUS_EFFECT_ASSET_ID[3][_Size]);
                break;
            case eRoleStatus.Burning:
                mStatusEffectController.EnableStatus(STATUS_EFFECT_ASSET_ID[0][_Size]);
                break;
            case eRoleStatus.Posion:
                mStatusEffectController.EnableStatus(STATUS_EFFECT_ASSET_ID[1][_Size]);
                break;
            case eRoleStatus.Paralysis:
                mStatusEffectController.EnableStatus(STATUS_EFFECT_ASSET_ID[2][_Size]);
                break;
            default:
                mStatusEffectController.StopStatus();
                break;
        }
    }

    protected virtual void OnMonsterPartDestroy(float iAnimationTime)
    {
    }
    #endregion handle server msg

    #endregion 可被實作內容

    protected override GameObject OnReleaseGameObject()
    {
        // Puts the role into a neutral state on release: helpers off, effects and combos stopped,
        // this component disabled, animator triggers reset and Standby_1 played with no blend,
        // team tip hidden. The GameObject is returned after that.
        base.OnReleaseGameObject();

        if (mRagdollController != null)
        {
            mRagdollController.enableRagdoll = false;
        }
        mMoveCtrl.enabled = false;
        mRotateController.Stop();
        mRotateController.enabled = false;
        mStatusEffectController.StopStatus();

        if (mHitEffects != null)
        {
            foreach (HitEffect _HitEffect in mHitEffects)
            {
                _HitEffect.DisableBehind();
                _HitEffect.StopHitEffect();
            }
        }

        mSkillController.StopCombo();

        enabled = false;

        mAnimationCtrl.ResetAllTrigger();
        mAnimationCtrl.Play(eAnimationState.Standby_1, 0f);
        ShowRoleTeamTips(false);

        return gameObject;
    }

    /// <summary>
    /// These go through the property, so the Shadow object is shown while real shadows are off.
    /// </summary>
    protected virtual void OnShadowDisable()
    {
        fakeShadowEnable = true;
    }

    protected virtual void OnShadowEnable()
    {
        fakeShadowEnable = false;
    }

    #region 操作方式
    //=============================================================================
    //---- 改變操作方式會更改RoleState或是更改狀態等等行為

    /// <summary>
    /// 設定角色前進的方向(透過搖桿)
    /// </summary>
    /// <param name="iDirection">搖桿方向</param>
    public bool MoveScreenDirevtion(Vector2 iDirection)
    {
        // A zero stick stops walking and returns false.
        if (iDirection == Vector2.zero)
        {
            if (isMoveing)
            {
                StopMove();
            }
            return false;
        }

        iDirection = iDirection.normalized;

        // Needs a camera tagged MainCamera; Camera.main is null otherwise.
        Vector3 _VectorZ = Camera.main.transform.TransformDirection(Vector3.forward);
        _VectorZ.y = 0;

        _VectorZ = _VectorZ.normalized;

        // Right axis is the flattened forward turned 90 degrees: a camera looking along +z gives
        // right (1,0,0), so stick (1,0) targets position + (1,0,0) * RoleMoveSpeed.
        Vector3 _VectorX = new Vector3(_VectorZ.z, 0, -_VectorZ.x);

        Vector3 _JoystickDirection = iDirection.x * _VectorX + iDirection.y * _VectorZ;
         
        Vector3 _MoveTo = transform.position + _JoystickDirection * mMoveCtrl.RoleMoveSpeed;

        return Move(_MoveTo, true);
    }

    /// <summary>
    /// 角色移動
    /// </summary>
    /// <param name="iTargetPosition">目標位置</param>
    public bool Move(Vector3 iTargetPosition, bool iUseJoyStick = false)
    {
        if (!canMoving)
        {
            return false;
        }

        // Starting from Standby or Attack stops the move controller first; a role already moving
        // keeps its path and just updates the target.
        if (!isMoveing)
        {
            mMoveCtrl.Stop();
        }

        bool _HasWay = false;
        if (iUseJoyStick)
        {
            _HasWay = mMoveCtrl.JoyStickMove(iTargetPosition);
        }
        else
        {
            _HasWay = mMoveCtrl.Move(iTargetPosition);
        }
        // The walk animation and Moving state are set only when a path exists and the role was not
        // already moving. Leaving Attack this way drops the attack skill through the roleState
        // setter.
        if (_HasWay && roleState != eRoleState.Moving)
        {
            mAnimationCtrl.Move();
            SetRoleState(eRoleState.Moving);
        }
        return _HasWay;
    }

    /// <summary>
    /// 停止移動
    /// </summary>
    public void StopMove()
    {
        mMoveCtrl.Stop();
    }

    public void Rolling()
    {
        Rolling(Vector3.zero);
    }

    /// <summary>
    /// 角色翻滾
    /// </summary>
    /// <param name="iDirection">0度 = 向前；180度 = 向後</param>
    public void Rolling(Vector3 iDirection)
    {
        if (!canRolling)
        {
            return;
        }

        // Stored as given, so ShiftPosition uses it as a world direction for the roll's shifts;
        // Vector3.zero makes the roll follow the event offsets turned by the role's facing.
        shiftDirection = iDirection;

        UseSkill(e_type_skill_usePos.pos_roll);
    }

    public ActorSkill GetSkillData(e_type_skill_usePos iSkillType)
    {
        // Returns null without an actor; otherwise the actor's skill in that slot, which may
        // itself be null.
        if (gameActor == null)
        {
            return null;
        }
        return gameActor.GetSkillByPos(iSkillType);
    }


    /// <summary>
    /// 操作角色使用技巧
    /// </summary>
    public bool UseSkill(e_type_skill_usePos iType, bool iLockAction = true)
    {
        // Checked entry point for input; the ActorSkill overload refuses a missing skill.
        if (!canUseingSkill)
        {
            return false;
        }

        ActorSkill _TargetSkill = GetSkillData(iType);

        return UseSkill(_TargetSkill, iType, iLockAction);
    }

    /// <summary>
    /// 角色硬值
    /// </summary>
    /// <param name="iRole">攻擊者</param>
    public void RoleStiff(GameActor iRole)
    {
        if (iRole == null)
        {
            Debug.LogWarning("服务器下行的攻击者没有找到对应客户端角色");
            return;
        }

        if (!canStiff)
        {
            return;
        }

        // The push goes from the attacker toward this role; if both stand at the same point the
        // normalized direction is zero and the target point is the role's own position.
        Vector3 _Attacker = iRole.Position;
        Vector3 _Direction = transform.position - _Attacker;

        Shift(_Direction.normalized);
    }

    /// <summary>
    /// 取得角色所有會使用的特效ID
    /// </summary>
    public int[] GetRoleUseEffectIDs()
    {
        // Collects effect ids to preload: every motion effect flagged autoPreloadInGame, plus the
        // hit and hurt effect ids when they are non-zero. Ids are not de-duplicated, and with no
        // collect the array is empty.
        List<int> _UseIDList = new List<int>();
        if (scriptableObjectCollect == null)
        {
            return _UseIDList.ToArray();
        }

        foreach (MotionEventCollection _MotionEvent in scriptableObjectCollect.eventDataCollection.motionEvents)
        {
            if (_MotionEvent.effectEventDatas != null)
            {
                foreach (EffectEventData _EffectEvent in _MotionEvent.effectEventDatas)
                {
                    if (_EffectEvent.autoPreloadInGame)
                    {
                        _UseIDList.Add(_EffectEvent.vfxAssetID);
                    }
                }
            }
        }

        if (scriptableObjectCollect.modelMotionNameData != null)
        {
            if (scriptableObjectCollect.modelMotionNameData.hitEffectID != 0)
            {
                _UseIDList.Add(scriptableObjectCollect.modelMotionNameData.hitEffectID);
            }

            if (scriptableObjectCollect.modelMotionNameData.hurtEffectID != 0)
            {
                _UseIDList.Add(scriptableObjectCollect.modelMotionNameData.hurtEffectID);
            }
        }

        return _UseIDList.ToArray();
    }

    /// <summary>
    /// 取得身上的部位物件
    /// </summary>
    public virtual RolePartRegister GetPart(int iPartID)
    {
        return mRolePartsController.GetPartRegister(iPartID);
    }

    public override RolePartRegister GetFirstPart(int iPartGroupID)
    {
        // First register of the group, or null when the group has none.
        RolePartRegister[] _PartRegister = mRolePartsController.GetPartRegisters(iPartGroupID);
        if (_PartRegister != null && _PartRegister.Length > 0)
        {
            return _PartRegister[0];
        }
        return null;
    }

    /// <summary>
    /// 進行測距攻擊
    /// </summary>
    /// <param name="iForcedAttack">是否強制攻擊(不需要有附近的攻擊對象)</param>
    /// <returns>是否成功進行攻擊 false表示附近沒有攻擊對象且沒有強制攻擊</returns>
    public bool Attack(bool iForcedAttack = false)
    {
        bool _Success = false;
        if (!canAttack)
        {
            return _Success; ;
        }

        // The trigger controller supplies the target, kept in nowTarget until StopAttack. With a
        // target the role turns toward it on the y = 0 plane and attacks; without one it attacks
        // only when forced.
        nowTarget = mRoleTriggerController.GetTarget();
        if (nowTarget.Key != null)								// 有找到Target 的話面向 Target 再攻擊
        {
            Vector3 _TargetPosition = nowTarget.Key.transform.position;
            _TargetPosition.y = 0;
            transform.LookAt(_TargetPosition);
            _Success = UseSkill(e_type_skill_usePos.pos_attack, false);
        }
        else if (iForcedAttack)
        {
            _Success = UseSkill(e_type_skill_usePos.pos_attack, false);
        }
        return _Success;
    }

    public void StopAttack(float transitionDuration = 0.2f)
    {
        // Does nothing unless attacking; otherwise returns to Standby, blends to idle over
        // transitionDuration and forgets the target.
        if (isAttacking)
        {
            StandbyState();
			mAnimationCtrl.Standby(transitionDuration);
			nowTarget = new KeyValuePair<RolePartRegister, MonoGameActor>(null, null);
        }
    }


    /// <summary>
    /// 設定布娃娃啟動與否
    /// </summary>
    public void SetRagdollEnable(bool iEnable)
    {
        if (mRagdollController != null)
        {
            mRagdollController.enableRagdoll = iEnable;
        }
    }

    /// <summary>
    /// 角色登場
    /// </summary>
    public void Debut()
    {
        Debug.LogWarning(name + " >> Debut");
        // Runs the debut hook, snaps to the actor's server position, then shows the team tip.
        OnRoleDebut();
        mMoveCtrl.SetPosition(gameActor.Position);
        ShowRoleTeamTips(true);
    }

    /// <summary>
    /// 是否顯示戰鬥隊伍工具
    /// </summary>
    /// <param name="iVisible">是否顯示</param>
    public void ShowRoleTeamTips(bool iVisible)
    {
        if (mRoleTeamTips != null)
        {
            mRoleTeamTips.SetActive(iVisible);
        }
    }
    //=============================================================================
    #endregion 操作方式

    #region AI
    //===============================================================================
    //一切的改變只能外來的Order改變，不然RoleController會不知道要發生甚麼事

    /// <summary>
    /// 停止所有的AI行為
    /// </summary>
    public void StopAllAI()
    {
        Debug.LogWarning("------- 停止所有AI roleType=" + gameActor.RoleType);
        // Stops every coroutine on this component, not only AI ones: RunStiff, ModelDisappear and
        // the recovery timer end too, and interrupted AI orders are not reported over.
        StopAllCoroutines();
        mMoveCtrl.Stop();
        mRotateController.Stop();
    }

    /// <summary>
    /// 執行移動AI
    /// </summary>
    /// <param name="targetPosition">移動的目標位置</param>
    /// <param name="time">可以跑多久</param>
    public virtual void ExeMoveAI(Vector3 targetPosition, float time, AIOrderType order_type)
    {
        // An overlapping order only logs a warning; the new coroutine starts anyway, with the
        // target's y flattened to 0.
        if (isMoveing)
        {
            Debug.LogWarning(name + " AI正在移動中，但卻又收到一次AI移動");
        }
        targetPosition.y = 0;
        StartCoroutine(AIMove(targetPosition, time, order_type));
    }

    /// <summary>
    /// Reports the order over one frame after a failed path search, when the walk ends on its own,
    /// or after time seconds, when it stops the move. Example: time 2 on a 5 s path stops after
    /// about 2 s.
    /// </summary>
    IEnumerator AIMove(Vector3 targetPosition, float time, AIOrderType order_type)
    {
        bool _HasPath = Move(targetPosition);

        if (_HasPath == false)
        {
            yield return null;
        }
        else
        {
            float _Time = 0;
            while (isMoveing)
            {
                _Time += Time.deltaTime;

                if (_Time >= time)
                {
                    StopMove();
                    break;
                }
                yield return null;
            }
        }
        gameActor.NotifyAIOrderOver(order_type);
    }

    /// <summary>
    /// 執行翻滾AI
    /// </summary>
    public virtual void ExeRollAI(Quaternion rotation, AIOrderType order_type)
    {
        if (isRolling)
        {
            Debug.LogWarning(name + " AI正在翻滾中，但卻又收到一次AI翻滾");
        }
        StartCoroutine(AIRoll(rotation, order_type));
    }

    IEnumerator AIRoll(Quaternion rotation, AIOrderType order_type)
    {
        // Faces the given rotation first so the roll goes that way; if the roll is refused,
        // isRolling stays false and the order is reported over at once.
        transform.rotation = rotation;
        Rolling();
        while (isRolling)
        {
            yield return null;
        }
        gameActor.NotifyAIOrderOver(order_type);
    }

    /// <summary>
    /// 執行普通攻擊AI
    /// </summary>
    public virtual void ExeAttackAI(AIOrderType order_type)
    {
        // Only PlayerController roles run this order; others are refused with a warning.
        PlayerController _AIPlayer = this as PlayerController;
        if (_AIPlayer == null)
        {
            Debug.LogWarning(name + " 這個角色不是一個可以進行普通攻擊的角色");
            return;
        }
        StartCoroutine(AIAttack(_AIPlayer, order_type));

    }

    IEnumerator AIAttack(PlayerController iPlayer, AIOrderType order_type)
    {
        // Attack is not forced, so with no target the order ends after one frame. Otherwise it
        // waits while attacking and at least one target remains.
        if (Attack() == false)
        {
            yield return null;
        }
        else
        {
            while (isAttacking && mRoleTriggerController.targetCount != 0)
            {
                yield return null;
            }
        }

        gameActor.NotifyAIOrderOver(order_type);
    }

    /// <summary>
    /// 執行技能AI
    /// </summary>
    public virtual void ExeSkillAI(ActorSkill skill, AIOrderType order_type)
    {
        if (isUseingSkill)
        {
            Debug.LogWarning(name + " AI正在使用技能，但卻又收到一次AI技能");
        }
        StartCoroutine(AISkill(skill, order_type));
    }

    IEnumerator AISkill(ActorSkill skill, AIOrderType order_type)
    {
        // Uses the overload that skips canUseingSkill; pos_skill1 only selects the UseSkill state.
        // It then waits while a skill or roll runs.
        if (UseSkill(skill, e_type_skill_usePos.pos_skill1, true) == false)
        {
            yield return null;
        }
        else
        {
            while (isUseingSkill)
            {
                yield return null;
            }
        }

        gameActor.NotifyAIOrderOver(order_type);
    }

    /// <summary>
    /// 執行播放動畫
    /// </summary>
    public virtual void ExePlayAniAI(eAnimationState ani, int time, AIOrderType order_type)
    {
        float _PlanTime = -1f;
        // time is in milliseconds: 1500 waits 1.5 s.
        if (time > 0)     //非正值的數字全部都抓動畫時間
        {
            _PlanTime = time / 1000f;
        }
        StartCoroutine(AIPlayAni(ani, _PlanTime, order_type));
    }

    IEnumerator AIPlayAni(eAnimationState ani, float time, AIOrderType order_type)
    {
        mAnimationCtrl.Play(ani, 0.1f);
        float _AnimationLenght = time;
        if (_AnimationLenght <= 0)
        {
            string _MotionName = GetStateMotionName(ani);
            _AnimationLenght = mAnimationEventSender.GetAnimationClipLenght(_MotionName);
        }

        float _Time = 0;
        while (_Time < _AnimationLenght)
        {
            _Time += Time.deltaTime;
            yield return null;
        }
        gameActor.NotifyAIOrderOver(order_type);
    }

    /// <summary>
    /// 執行旋轉
    /// </summary>
    public virtual void ExeRotateAI(Quaternion rotation, AIOrderType order_type)
    {
        // A still-enabled rotate controller means a turn is running; the new order is dropped with
        // a warning.
        if (mRotateController.enabled)
        {
            Debug.LogWarning(name + " 上一个旋转未结束");
            return;
        }
        StartCoroutine(AIRotate(rotation, order_type));
    }

    IEnumerator AIRotate(Quaternion rotation, AIOrderType order_type)
    {
        // Turns the actor's rotate speed into a controller speed for this turn, then waits until
        // the rotate controller is no longer enabled.
        float scale = ServerAngle.TransformRotateSpeed(transform.rotation, rotation, gameActor.GetRotateSpeed());
        this.Rotate(rotation, scale);
        while (mRotateController.enabled)
        {
            yield return null;
        }
        gameActor.NotifyAIOrderOver(order_type);
    }

    public virtual void ExeIdleAI(float time, AIOrderType order_type)
    {
        StartCoroutine(AIIdle(time, order_type));
    }

    IEnumerator AIIdle(float time, AIOrderType order_type)
    {
        // Forces idle from any state, dropping a running skill through StandbyState, and reports
        // the order over after time seconds of Unity's WaitForSeconds.
        mAnimationCtrl.Standby(0.2f);
        StandbyState();
        yield return new WaitForSeconds(time);
        gameActor.NotifyAIOrderOver(order_type);
    }
    //===============================================================================
    #endregion AI
}
