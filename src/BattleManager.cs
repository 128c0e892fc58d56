/*
 * Runs one battle session on the client. The constructor subscribes to server message events, and
 * every actor the server adds becomes a scene object: either a controller component added to an
 * acquired model, or a previously registered map object for breakable actors. A map from server
 * actors to those scene objects is kept for later lookups. Loading happens in stages:
 * LoadBattleAsset runs the first batch loader and then the effects loader, waits until every
 * object registered with WaitForFinishedLoading has called FinishedLoading, and then debuts the
 * queued roles; StartBattle later runs the second batch loader for roles that arrived during
 * loading. Damage messages drive a hit-combo counter that ends after BREAK_HIT_COMBO_TIME seconds
 * without a main-player hit. A battle-end message shuts down the camera, UI and music and then
 * shows a victory or failure view, while CloseBattle removes the event subscriptions.
 */
using Network;
using UnityEngine;
using Proto_JavaNet;
using System;
using System.Collections;
using System.Collections.Generic;
using NetworkPlatformInterface;

public class BattleManager
{
    /// <summary>
    /// Seconds measured by adding Time.deltaTime in BreakHitComboTimeWorker; every hit resets the
    /// timer, so a combo ends this long after its last hit, not its first.
    /// </summary>
    public const float BREAK_HIT_COMBO_TIME = 2f;  // 2seconds

    private struct RoleLoadInfo
    {
        public System.Action iFinishCallback;
        public GameActor roleActor;
    }


    /// <summary>
    /// Source of the remaining time and the end flag exposed by battleLeftTime and isBattleEnd.
    /// </summary>
    private Battle battle;
    /// <summary>
    /// Set in InitRoleObject when the hero leader's controller is created; until then mainPlayer
    /// and mainActor are null.
    /// </summary>
    private RoleController mSelfPlayer = null;

    /// <summary>
    /// Either null or a non-empty list taken from a role's scriptableObjectCollect
    /// (GetRoleCamerasettings filters empty lists); RefreshCamreaSettings compares it by reference.
    /// </summary>
    private List<CameraSettings> mCurrentCameraSettings;
    private int mCurrentUseCameraSetttingIndex;

    /// <summary>
    /// SetCameraToPlayer disables the previous component before taking the new player's, so at most
    /// one camera component is enabled through this field.
    /// </summary>
    public ThirdPersonCamera mThirdPersonCamera;

    /// <summary>
    /// Keys are server actors; values are RoleControllers for players and NPCs, or
    /// MapObjectControls for breakable actors. ClearData destroys every value's GameObject.
    /// </summary>
    private Dictionary<GameActor, MonoGameActor> mAllRoles = new Dictionary<GameActor, MonoGameActor>();

    /// <summary>
    /// Filled by AddActor with enemy-team actors other than the main actor. RemoveActor leaves it
    /// unchanged; only ClearData empties it. Order here decides which enemy supplies camera
    /// settings.
    /// </summary>
    private List<GameActor> mEnemyActors = new List<GameActor>();

    /// <summary>
    /// Keyed by MapObjectControl.ID through RegistMapObject; InitBroken looks entries up by the
    /// server's BrokenID.
    /// </summary>
    public Dictionary<int, MapObjectControl> mMapObjects = new Dictionary<int, MapObjectControl>();


    public event Action battleStart;

    /// <summary>
    /// Arguments are whether the player won and whether the remaining time was zero or less when
    /// the end message arrived.
    /// </summary>
    public event Action<bool, bool> battleEnd;

    public event Action playerDeathAnimaEnd;

    public event Action enemyDeathAnimaEnd;

    public event Action<CameraSettings> cameraSettingsChange;

    /// <summary>
    /// Arguments are the current hit count and the combo's total damage.
    /// </summary>
    public event Action<int,int> damageCombo;

    /// <summary>
    /// Receives the skill damage gathered since the last FireSkillDamageCombo call.
    /// </summary>
    public event Action<int> SkillDamageCombo;

    public event Action damageComboStop;

    /// <summary>
    /// Non-null while LoadAssetWorker is running, so LoadBattleAsset refuses a second concurrent
    /// load.
    /// </summary>
    IEnumerator mAsycLoadingBattleAssetTask = null; 


    /// <summary>
    /// First loader: fixed assets, monster models, and roles added before loading began.
    /// </summary>
    BatchAssetLoader mFirstAssetLoader = new BatchAssetLoader();
    /// <summary>
    /// Second loader: roles added after loading began but before StartBattle, which runs it.
    /// </summary>
    BatchAssetLoader mSecondAssetLoader = new BatchAssetLoader();
    /// <summary>
    /// Effects queued by InitRoleObject; StartLoadAndRunOtherLoader runs it after each batch and
    /// then clears it.
    /// </summary>
    BatchAssetLoader mOtherAssetLoader = new BatchAssetLoader();
    /// <summary>
    /// Whichever batch StartLoader started most recently; read by currentAssetLoadProgress.
    /// </summary>
    BatchAssetLoader mNowWorkingAssetLoadre = null;


    /// <summary>
    /// Roles created by first-loader callbacks. LoadAssetWorker debuts them after the first load;
    /// entries can be null when the model could not be acquired.
    /// </summary>
    private List<RoleController> mJoinToSceneRoles = new List<RoleController>();

    /// <summary>
    /// Keyed by each MonoBehaviour's GetHashCode. LoadAssetWorker waits until this is empty, so an
    /// object that registers and never calls FinishedLoading holds loading open indefinitely.
    /// </summary>
    private Dictionary<int, MonoBehaviour> mWaitForInitFinish = new Dictionary<int, MonoBehaviour>();


    /// <summary>
    /// Grows together with mTotalDamage but can be reset on its own by FireSkillDamageCombo without
    /// ending the combo.
    /// </summary>
    int mSkillTotalDamage;

    int mTotalDamage;

    int mTotalHit;

    /// <summary>
    /// Largest combo total seen so far; StopBreakHitComboTime does not reset it.
    /// </summary>
    int mMaxDamage;

    /// <summary>
    /// Non-null while a combo timer coroutine is running, which keeps AddDamage from starting a
    /// second one.
    /// </summary>
    IEnumerator mBreakHitComboTimeWorker;

    /// <summary>
    /// Seconds since the main player's last counted hit.
    /// </summary>
    float mBreakHitTimer;


    /// <summary>
    /// Subscribes at once, so role-added messages that arrive before StartBattle reach the
    /// pre-start loading paths.
    /// </summary>
    public BattleManager(Battle _battle)
    {
        UnityEngine.Debug.LogWarning("------ 战场第一阶段加载 ------");

        battle = _battle;

        RegisterEvent(true);
    }

    /// <summary>
    /// A duplicate actor is logged and ignored, so the first scene object mapped to it stays in
    /// place. Enemy classification uses mainActor as it is at the time of the call; InitRoleObject
    /// sets mSelfPlayer before calling this, so the hero is never listed as an enemy.
    /// </summary>
    private void AddActor(GameActor iGameActor, MonoGameActor iMonoGameActor)
    {
        if (!mAllRoles.ContainsKey(iGameActor))
        {
            mAllRoles.Add(iGameActor, iMonoGameActor);
            if (iGameActor.GetBattleTeam() == e_type_battle_team.enemy && iGameActor != mainActor)
            {
                mEnemyActors.Add(iGameActor);
            }
        }
        else
        {
            UnityEngine.Debug.LogWarning("注意!!檢查到被要求要建立一個已經存在的Actor");
        }
    }

    /// <summary>
    /// Returns false for an actor that is not tracked. It neither destroys the scene object nor
    /// touches mEnemyActors.
    /// </summary>
    private bool RemoveActor(GameActor iGameActor)
    {
        if (mAllRoles.ContainsKey(iGameActor))
        {
            return mAllRoles.Remove(iGameActor);
        }
        return false;
    }

    /// <summary>
    /// Returns null when the actor is unknown or when its scene object is not a RoleController, for
    /// example a MapObjectControl.
    /// </summary>
    public RoleController GetAcotrGameObject(GameActor iActor)
    {
        return GetMonoAcotrGameObject(iActor) as RoleController;
    }

    /// <summary>
    /// The null check comes before the lookup because Dictionary throws on a null key.
    /// </summary>
    public MonoGameActor GetMonoAcotrGameObject(GameActor iActor)
    {
        if (iActor == null)
        {
            return null;
        }
        if (mAllRoles.ContainsKey(iActor))
        {
            return mAllRoles[iActor];
        }
        return null;
    }

    public RoleController mainPlayer
    {
        get { return mSelfPlayer; }
    }

    public GameActor mainActor
    {
        get { return (mSelfPlayer != null)? mSelfPlayer.gameActor : null; }
    }

    public int battleLeftTime
    {
        get { return battle.RemainTime; }
    }

    public bool isBattleEnd
    {
        get
        {
            return battle.IsBattleEnd;
        }
    }

    /// <summary>
    /// Set when LoadAssetWorker starts and cleared by CloseBattle; RoleJoinTheBattleBeforeStart
    /// uses it to choose between the first and second loader.
    /// </summary>
    public bool isBattleLoad
    {
        get;
        private set;
    }

    /// <summary>
    /// Set by StartBattle and cleared by CloseBattle; decides whether added roles take the
    /// before-start or after-start path.
    /// </summary>
    public bool isBattleStart
    {
        get;
        private set;
    }

    public bool battleUIOpen
    {
        get;
        private set;
    }

    /// <summary>
    /// Makes ShowBattleResultUI run its coroutine only once per battle; StartBattle resets it.
    /// </summary>
    private bool mShowBattleResultUI
    {
        get;
        set;
    }

    /// <summary>
    /// Set when the battle-end message arrives; WaitForReceiveBattleResult polls it every frame.
    /// </summary>
    public bool isBattleResult
    {
        get;
        private set;
    }

    public int mCurrentCameraSettingCount
    {
        get { return (mCurrentCameraSettings == null) ? 0 : mCurrentCameraSettings.Count; }
    }

    public int currentUseCameraSetttingIndex
    {
        get { return mCurrentUseCameraSetttingIndex; }

        // Clamps into range. With three settings, 5 becomes 2 and -1 becomes 0; with no list the
        // index is 0. Because the list is null or non-empty, Count - 1 is never negative here.
        private set
        {
            mCurrentUseCameraSetttingIndex = value;

            if (mCurrentCameraSettings == null)
            {
                mCurrentUseCameraSetttingIndex = 0;
                return;
            }
            mCurrentUseCameraSetttingIndex = Mathf.Clamp(mCurrentUseCameraSetttingIndex, 0, mCurrentCameraSettings.Count - 1);
        }
    }

    /// <summary>
    /// The most recent NPC-type actor whose controller InitRoleObject created.
    /// </summary>
    public RoleController mainEnemyRoleController
    {
        get;
        private set;
    }

    /// <summary>
    /// Queued roles are debuted by LoadAssetWorker once the first load and the init wait have
    /// finished; that loop does not clear this list.
    /// </summary>
    public void JoinToSceneWhitInitFinish(RoleController iRole)
    {
        mJoinToSceneRoles.Add(iRole);
    }

    /// <summary>
    /// A null object or one that is already registered (same hash code) adds nothing.
    /// </summary>
    public void WaitForFinishedLoading(MonoBehaviour iMonoBehaviour)
    {
        if (iMonoBehaviour == null)
        {
            return;
        }
        Debug.LogWarning("WaitForFinishedLoading:" + iMonoBehaviour.name);

        int _GameObjectID = iMonoBehaviour.GetHashCode();
        if (!mWaitForInitFinish.ContainsKey(_GameObjectID))
        {
            mWaitForInitFinish.Add(_GameObjectID, iMonoBehaviour);
        }
    }

    /// <summary>
    /// Objects that were never registered, or were already removed, are ignored.
    /// </summary>
    public void FinishedLoading(MonoBehaviour iMonoBehaviour)
    {
        if (iMonoBehaviour == null)
        {
            return;
        }
        Debug.LogWarning("FinishedLoading:" + iMonoBehaviour.name);

        int _GameObjectID = iMonoBehaviour.GetHashCode();
        if (mWaitForInitFinish.ContainsKey(_GameObjectID))
        {
            mWaitForInitFinish.Remove(_GameObjectID);
        }
    }

    /// <summary>
    /// Reports only the first loader's overall progress, and 0 until that loader has something
    /// loading.
    /// </summary>
    public float allAssetLoadProgress
    {
        get
        {
            if ((mFirstAssetLoader == null) || (mFirstAssetLoader.currentLoading == null))
            {
                return 0;
            }
            return mFirstAssetLoader.progress;
        }
    }

    /// <summary>
    /// Progress of the single asset currently loading inside whichever batch StartLoader started
    /// last, not of the whole batch.
    /// </summary>
    public float currentAssetLoadProgress
    {
        get
        {
            if ((mNowWorkingAssetLoadre == null) || (mNowWorkingAssetLoadre.currentLoading == null))
            {
                return 0;
            }
            return mNowWorkingAssetLoadre.currentLoading.progress;
        }
    }

    /// <summary>
    /// Called with true in the constructor and with false in CloseBattle. Both branches must name
    /// the same handlers so that -= removes what += added. A kick notice and a leave result both go
    /// to OnReciveBattleKick.
    /// </summary>
    private void RegisterEvent(bool register)
    {
        if (register)
        {
            // 有角色進入戰場
            Singleton<MsgHandler>.Instance.RoleAddToScene += OnRoleWaitForAddToScene;
            // 玩家退出
            Singleton<MsgHandler>.Instance.BattlePlayerExitResult += OnRemoveRole;
            // 角色被攻擊
            Singleton<MsgHandler>.Instance.AnimationDamage += OnAnimationDamage;
            // 戰鬥中buff產生的玫果
            Singleton<MsgHandler>.Instance.BattleBuff += OnBattleBuff;
            // 戰鬥結束
            Singleton<MsgHandler>.Instance.BattleEndResult += OnReciveBattleEnd;
            // 玩家被踢出
            Singleton<MsgHandler>.Instance.BattleKickNotify += OnReciveBattleKick;
            Singleton<MsgHandler>.Instance.BattleLeaveResult += OnReciveBattleKick;
        }
        else
        {
            // 有角色進入戰場
            Singleton<MsgHandler>.Instance.RoleAddToScene -= OnRoleWaitForAddToScene;
            // 玩家退出
            Singleton<MsgHandler>.Instance.BattlePlayerExitResult -= OnRemoveRole;
            // 角色被攻擊
            Singleton<MsgHandler>.Instance.AnimationDamage -= OnAnimationDamage;
            // 戰鬥中buff產生的玫果
            Singleton<MsgHandler>.Instance.BattleBuff -= OnBattleBuff;
            // 戰鬥結束
            Singleton<MsgHandler>.Instance.BattleEndResult -= OnReciveBattleEnd;
            // 玩家被踢出
            Singleton<MsgHandler>.Instance.BattleKickNotify -= OnReciveBattleKick;
            Singleton<MsgHandler>.Instance.BattleLeaveResult -= OnReciveBattleKick;
        }
    }

    /// <summary>
    /// Resets the UI and result flags so a new battle can open the battle UI and result screen
    /// again, starts a random map BGM, switches to the battle view, fires battleStart, and finally
    /// loads the roles that arrived during loading.
    /// </summary>
    public void StartBattle()
    {
        // 依進入戰場的畫面設定，處理墨水效果與畫質
        PerformanceManager.LoadFogSetting();

        isBattleStart = true;
        battleUIOpen = false;
        mShowBattleResultUI = false;
        isBattleResult = false;

        // load sound resource
        AssetManager.ObjectCallback _PlayBGM = delegate(int iAssetID, UnityEngine.Object iSound, object iCallbackData)
        {
            if (iSound != null && (iSound is AudioClip))
            {
                SoundManager.Instance.PlayBGM(iSound as AudioClip, 2, null, false);
            }
        };
        MapVisualSetting _MapVisualSetting = GameObject.FindObjectOfType<MapVisualSetting>();
        if (_MapVisualSetting == null)
        {
            Debug.LogWarning("找不到場景設定，無法播放音樂");
        }
        else
        {
            // Random.Range with int arguments excludes the upper bound, so three BGM entries give
            // index 0, 1 or 2.
            int _BGMIndex = UnityEngine.Random.Range(0, _MapVisualSetting.BGMList.Count);
            // 使用場景設定的BGM
            Singleton<AssetManager>.Instance.LoadObject(_MapVisualSetting.BGMList[_BGMIndex], _PlayBGM);
        }

        // 開啟介面
        Singleton<UIManager>.Instance.SwitcView(eUIView.Battle);

        // wait to show battle ui
        ScriptThread.Start(WaitForShowBattleUI());

        // 其他角色加載
        if (battleStart != null)
        {
            battleStart();
        }

        Debug.LogWarning("第二次載入開始");
        // Runs the second loader and then the effects loader. Role callbacks in the second loader
        // start WaitRoleInitFinish, which debuts each role.
        ScriptThread.Start(StartLoadAndRunOtherLoader(mSecondAssetLoader));
    }

    /// <summary>
    /// Does nothing unless a battle was started. StopAll ends every ScriptThread coroutine,
    /// including loaders, UI waits and the combo timer, before the flags and subscriptions are
    /// cleared.
    /// </summary>
    public void CloseBattle()
    {
        if (!isBattleStart)
        {
            return;
        }
        ScriptThread.StopAll();

        isBattleStart = false;

        isBattleLoad = false;

        RegisterEvent(false);

        GameWorld.ExitBattle();
    }

    /// <summary>
    /// Destroys every tracked scene object, including map objects registered as actors, then
    /// empties the actor collections. Effects, preloads and battle BGM are cleared first.
    /// </summary>
    public void ClearData()
    {
        Singleton<EffectManager>.Instance.Clear();
        Singleton<AssetManager>.Instance.ClearPreload();
        SoundManager.Instance.StopBGM(2);

        mMapObjects.Clear();

        foreach (KeyValuePair<GameActor, MonoGameActor> _AllRole in mAllRoles)
        {
            if (_AllRole.Value != null)
            {
                UnityEngine.GameObject.Destroy(_AllRole.Value.gameObject);
            }
        }
        mAllRoles.Clear();
        mEnemyActors.Clear();
    }

    /// <summary>
    /// Reuses the player's existing ThirdPersonCamera if there is one and otherwise adds one, and
    /// it disables the previous player's camera first.
    /// </summary>
    public void SetCameraToPlayer(RoleController controller)
    {
        if (mThirdPersonCamera != null)
        {
            mThirdPersonCamera.enabled = false;
        }

        mThirdPersonCamera = controller.gameObject.GetComponent<ThirdPersonCamera>();
        if (mThirdPersonCamera == null)
        {
            mThirdPersonCamera = controller.gameObject.AddComponent<ThirdPersonCamera>();
        }
        mThirdPersonCamera.enabled = true;
    }

    /// <summary>
    /// The callback runs after the scene bundle preload attempt. A failed bundle only logs a
    /// warning and still transitions using the asset name; only a missing AssetInfo stops the
    /// transition.
    /// </summary>
    public void LoadBattleScene(int iMapID)
    {
        AssetManager.LoadAssetCallback _CallBack = delegate(int assetID, bool seccessful, object data)
        {
            AssetInfo _AssetInfo = Singleton<AssetManager>.Instance.GetAssetInfo(iMapID);
            if (_AssetInfo == null)
            {
                UnityEngine.Debug.LogError("載入地圖失敗，不存在這個素材ID : " + iMapID);
                return;
            }
            if (seccessful == false)
            {
                UnityEngine.Debug.LogWarning("scene AssetBundle載入失敗，將會使用專案內的Scene Name:" + _AssetInfo.assetName);
            }
            Singleton<StateTransform>.Instance.TransformState(StateManager.StateDefine.STATE_BATTLE, _AssetInfo.assetName, StateTransform.TransformType.FadeAndLoading);
        };
        Singleton<AssetManager>.Instance.PreloadAssetBundle(iMapID, _CallBack, null);
    }

    /// <summary>
    /// While a load is running, a second call is logged and its callback is never invoked.
    /// </summary>
    public void LoadBattleAsset(Action iFinishCallback)
    {
        if (mAsycLoadingBattleAssetTask == null)
        {
            mAsycLoadingBattleAssetTask = LoadAssetWorker(iFinishCallback);
            ScriptThread.Start(mAsycLoadingBattleAssetTask);
        }
        else
        {
            UnityEngine.Debug.LogWarning("已經在載入中，不可以在載入一次");
        }
    }

    private AssetLoader AddToFirstLoader(int iAssetID, int iPreloadCount)
    {
        UnityEngine.Debug.LogWarning("AddToFirstLoad:" + iAssetID);
        return mFirstAssetLoader.AddAssetID(iAssetID, iPreloadCount);
    }

    private AssetLoader AddToOtherLoader(int iAssetID, int iPreloadCount)
    {
        UnityEngine.Debug.Log("AddToOtherLoader:" + iAssetID);
        return mOtherAssetLoader.AddAssetID(iAssetID, iPreloadCount);
    }

    /// <summary>
    /// Queues fixed assets and one copy of each monster model, runs the first loader and then the
    /// effects loader, waits for every registered object to finish initialising, and debuts queued
    /// roles before calling the finish callback.
    /// </summary>
    IEnumerator LoadAssetWorker(Action iFinishCallback)
    {
        Singleton<AssetManager>.Instance.UnloadUnusedAssets();
        isBattleLoad = true;

        // The second argument is the preload count passed to BatchAssetLoader.AddAssetID.
        AddToFirstLoader(3110430, 18);
        AddToFirstLoader(3110100, 18);
        AddToFirstLoader(3110090, 8);
        AddToFirstLoader(3110090, 3);



        List<int> _MonsterAssetIDs = GameWorld.GlobalBattle.MapObjectsHandler.GetMonsterAssertIDList();
        foreach (int _AssetID in _MonsterAssetIDs)
        {
            AddToFirstLoader(_AssetID, 1);
        }

        Debug.LogWarning("第一次載入開始");
        // Yielding on the started coroutine suspends this worker until both the first loader and
        // the effects loader have finished.
        yield return ScriptThread.Start(StartLoadAndRunOtherLoader(mFirstAssetLoader));

        // Polls once per frame until every WaitForFinishedLoading registration has been matched by
        // FinishedLoading.
        while (mWaitForInitFinish.Count != 0)
        {
            yield return null;
        }

        foreach (RoleController _Role in mJoinToSceneRoles)
        {
            Debug.LogWarning("RoleDebut >> " + (_Role != null ? _Role.name : null));
            RoleDebut(_Role);
        }
        // Cleared before the callback runs, so the callback may start another LoadBattleAsset.
        mAsycLoadingBattleAssetTask = null;

        Debug.LogWarning("====================LOAD FINISH=========================");
        if (iFinishCallback != null)
        {
            iFinishCallback();
        }
        yield break;
    }

    /// <summary>
    /// The effects loader always runs after the given batch, because role callbacks inside that
    /// batch queue their effects into it. Clearing it afterwards keeps the next run from reloading
    /// the same entries.
    /// </summary>
    private IEnumerator StartLoadAndRunOtherLoader(BatchAssetLoader iBatchAssetLoader)
    {
        yield return ScriptThread.Start(StartLoader(iBatchAssetLoader));
        
        yield return ScriptThread.Start(StartLoader(mOtherAssetLoader));
        mOtherAssetLoader.Clear();
    }

    /// <summary>
    /// A null loader ends immediately. Errors are only logged, and the caller continues either way.
    /// </summary>
    private IEnumerator StartLoader(BatchAssetLoader iBatchAssetLoader)
    {
        if (iBatchAssetLoader == null)
        {
            yield break;
        }

        mNowWorkingAssetLoadre = iBatchAssetLoader;
        iBatchAssetLoader.StartLoad();

        while (iBatchAssetLoader.isDone == false)
        {
            yield return null;
        }

        if (string.IsNullOrEmpty(iBatchAssetLoader.error) == false)
        {
            UnityEngine.Debug.LogWarning("LoadBattleAsset Error: " + iBatchAssetLoader.error);
        }
        else
        {
            UnityEngine.Debug.Log("Loader Finish >> " + iBatchAssetLoader);
        }
    }

    /// <summary>
    /// Links a breakable server actor to the scene object registered under its BrokenID. If no such
    /// object has been registered through RegistMapObject, it is silently skipped and never
    /// tracked.
    /// </summary>
    private void InitBroken(GameActor iServerActor)
    {
        if (iServerActor == null)
        {
            UnityEngine.Debug.LogWarning("無法對一個null進行InitBroken處理");
            return;
        }
        GameBroken _ServerBroken = iServerActor as GameBroken;
        if (_ServerBroken == null)
        {
            UnityEngine.Debug.LogWarning("初始化破壞物件發生異常:" + iServerActor.ToString());
            return;
        }

        MapObjectControl _MapObjectControl = null;
        if (mMapObjects.TryGetValue(_ServerBroken.BrokenID, out _MapObjectControl))
        {
            _MapObjectControl.SetGameBrokenData(_ServerBroken);
            AddActor(iServerActor, _MapObjectControl);
        }
    }

    /// <summary>
    /// Acquires the model from AssetManager, so the model must already be loaded; callers reach
    /// this only from a finished loader or after HasPreload. Returns null when the model is
    /// unavailable.
    /// </summary>
    private RoleController InitActor(GameActor iServerActor)
    {
        if (iServerActor == null)
        {
            UnityEngine.Debug.LogWarning("無法對一個null進行InitActor處理");
            return null;
        }
        GameObject _PlayerGameObject = Singleton<AssetManager>.Instance.Acquire(iServerActor.GetModelID());
        if (_PlayerGameObject != null)
        {
            return InitRoleObject(iServerActor, _PlayerGameObject);
        }
        else
        {
            UnityEngine.Debug.LogError(string.Format("無法載入角色的形象 AssetID = {0}", iServerActor.GetModelID()));
        }
        return null;
    }

    /// <summary>
    /// Queued effects load the next time StartLoadAndRunOtherLoader runs the effects loader.
    /// </summary>
    private void PreloadEffectAsset(int[] iEffectAssetID)
    {
        foreach (int _EffectID in iEffectAssetID)
        {
            AddToOtherLoader(_EffectID, 1);
        }
    }

    /// <summary>
    /// Picks the controller by actor kind. The hero leader gets MainPlayerController and becomes
    /// mSelfPlayer; other AI players get PlayerController; remaining players and NPC-type actors
    /// get NPCController, and the NPC case also becomes mainEnemyRoleController.
    /// </summary>
    RoleController InitRoleObject(GameActor iActor, GameObject iRoleObject)
    {
        RoleController _Controller = null;
        if (iActor.RoleType == ACTOR_TYPE.TYPE_PLAYER)
        {
            if (iActor == GameWorld.GlobalBattle.HeroLeader)
            {
                _Controller = iRoleObject.AddComponent<MainPlayerController>();
                mSelfPlayer = _Controller;
            }
            else
            {
                bool _IsAI = GameWorld.GlobalBattle.IsAIPlayer(iActor);
                if (_IsAI)
                {
                    _Controller = iRoleObject.AddComponent<PlayerController>();
                }
                else
                {
                    _Controller = iRoleObject.AddComponent<NPCController>();
                }
            }
        }
        else if (iActor.RoleType == ACTOR_TYPE.TYPE_NPC)
        {
            _Controller = iRoleObject.AddComponent<NPCController>();
            mainEnemyRoleController = _Controller;
        }
        else
        {
            UnityEngine.Debug.LogError("暂时抛个错误警告一下，看看是什么问题");
        }

        // Assigned before registration and before the effect IDs are requested from the
        // controller.
        _Controller.gameActor = iActor;

        AddActor(iActor, _Controller);

        int[] _PreloadEffectsIDs = _Controller.GetRoleUseEffectIDs();
        PreloadEffectAsset(_PreloadEffectsIDs);
        return _Controller;
    }

    /// <summary>
    /// Breakable actors go straight to InitBroken whether or not the battle has started; other
    /// actors take the before-start or after-start path depending on isBattleStart.
    /// </summary>
    void OnRoleWaitForAddToScene(GameActor serverPlayer)
    {
        if (serverPlayer == null)
        {
            UnityEngine.Debug.LogWarning("can't create a null GameActor");
            return;
        }
        if (serverPlayer is GameBroken)
        {
            InitBroken(serverPlayer);
            return;
        }

        UnityEngine.Debug.LogWarning("OnRoleWaitForAddToScene:" + isBattleStart + ">>>" + serverPlayer.GetModelID());
        if (isBattleStart == false)
        {
            RoleJoinTheBattleBeforeStart(serverPlayer);
        }
        else
        {
            RoleJoinTheBattleAfterStart(serverPlayer);
        }
    }

    /// <summary>
    /// Once loading has begun, a new role goes into the second loader (run by StartBattle) and
    /// debuts through WaitRoleInitFinish. Before that, it goes into the first loader and is queued
    /// for the debut loop in LoadAssetWorker.
    /// </summary>
    private void RoleJoinTheBattleBeforeStart(GameActor serverPlayer)
    {
        AssetLoader _AssetLoader = AssetLoader.CreateAssetLoader(serverPlayer.GetModelID(), 1);
        if (isBattleLoad == true)
        {
            _AssetLoader.loadingFinish = delegate(AssetLoader loader)
            {
                if (string.IsNullOrEmpty(loader.error))
                {
                    RoleController _RoleController = InitActor(serverPlayer);
                    ScriptThread.Start(WaitRoleInitFinish(_RoleController));
                }
                else
                {
                    UnityEngine.Debug.LogWarning("RoleJoinTheBattleAfterStart 角色載入異常:" + loader.error);
                }
            };
            mSecondAssetLoader.AddAssetLoader(_AssetLoader);
        }
        else
        {
            _AssetLoader.loadingFinish = delegate(AssetLoader loader)
            {
                if (string.IsNullOrEmpty(loader.error))
                {
                    RoleController _RoleController = InitActor(serverPlayer);
                    JoinToSceneWhitInitFinish(_RoleController);

                    UnityEngine.Debug.LogWarning("JoinToSceneWhitInitFinish >> " + (_RoleController != null ? _RoleController.name : null));
                }
                else
                {
                    UnityEngine.Debug.LogWarning("RoleJoinTheBattleBeforeStart 角色載入異常:" + loader.error);
                }
            };
            mFirstAssetLoader.AddAssetLoader(_AssetLoader);
        }
        
    }

    /// <summary>
    /// A preloaded model is instantiated immediately; otherwise a single loader is started and the
    /// role is created in its callback. In both cases the debut waits for the controller's init.
    /// </summary>
    private void RoleJoinTheBattleAfterStart(GameActor serverPlayer)
    {
        int _AssetID = serverPlayer.GetModelID();
        if (Singleton<AssetManager>.Instance.HasPreload(_AssetID))
        {
            RoleController _RoleController = InitActor(serverPlayer);
            ScriptThread.Start(WaitRoleInitFinish(_RoleController));
        }
        else
        {
            AssetLoader _AssetLoader = AssetLoader.CreateAssetLoader(_AssetID, 1);
            _AssetLoader.loadingFinish = delegate(AssetLoader loader)
            {
                if (string.IsNullOrEmpty(loader.error))
                {
                    RoleController _RoleController = InitActor(serverPlayer);
                    ScriptThread.Start(WaitRoleInitFinish(_RoleController));
                }
                else
                {
                    UnityEngine.Debug.LogWarning("RoleJoinTheBattleAfterStart 角色載入異常:" + loader.error);
                }
            };
            _AssetLoader.StartLoadAsset();
        }
    }

    /// <summary>
    /// Waits a frame at a time until the controller reports isInitFinish. A null controller skips
    /// the wait, and RoleDebut then only refreshes the camera settings.
    /// </summary>
    IEnumerator WaitRoleInitFinish(RoleController iRoleController)
    {
        while (iRoleController != null && iRoleController.isInitFinish == false)
        {
            UnityEngine.Debug.LogWarning("WaitRoleInitFinish >>>" + iRoleController.isInitFinish);
            yield return null;
        }

        UnityEngine.Debug.LogWarning("WaitRoleInitFinish >>>" + (iRoleController != null && iRoleController.isInitFinish));

        RoleDebut(iRoleController);
    }

    // 變更攝影機設定
    public void UseNextCameraSetting()
    {
        if (mCurrentCameraSettingCount == 0)
        {
            UnityEngine.Debug.LogWarning("沒有可用的攝影機設定");
            return;
        }

        if (mCurrentCameraSettingCount == 1)
        {
            return;
        }

        if (currentUseCameraSetttingIndex == mCurrentCameraSettingCount - 1)
        {
            currentUseCameraSetttingIndex = 0;
        }
        else
        {
            currentUseCameraSetttingIndex++;
        }

        SendCameraSettingChanhed();
    }

    /// <summary>
    /// Returns the settings of the first enemy in mEnemyActors order whose controller has a
    /// non-empty list. The main player's settings are used only when enemies exist but none of them
    /// has settings; with no enemies the result is null.
    /// </summary>
    private List<CameraSettings> GetCurrentCameraSetting()
    {
        List<GameActor> _ActorList = GetEvemyTeamMembers();
        if (_ActorList == null || _ActorList.Count == 0)
        {
            return null;
        }

        foreach (GameActor _Actor in _ActorList)
        {
            RoleController _Role = GetMonoAcotrGameObject(_Actor) as RoleController;
            List<CameraSettings> _CameraSettings = GetRoleCamerasettings(_Role);
            if (_CameraSettings == null)
            {
                continue;
            }
            else
            {
                return _CameraSettings;
            }
        }

        
        return GetRoleCamerasettings(mainPlayer);
    }

    /// <summary>
    /// Returns null for a missing role, a missing collection, or an empty list, so callers only
    /// ever receive a non-empty list.
    /// </summary>
    private List<CameraSettings> GetRoleCamerasettings(RoleController iRole)
    {
        if (iRole == null)
        {
            return null;
        }
        if (iRole.scriptableObjectCollect == null)
        {
            return null;
        }
        List<CameraSettings> _CameraSettings = iRole.scriptableObjectCollect.cameraSettings;
        if (_CameraSettings == null || _CameraSettings.Count == 0)
        {
            return null;
        }
        return _CameraSettings;
    }

    /// <summary>
    /// The comparison is by reference, so returning the same list again keeps the current index and
    /// raises no event. A different list resets the index to 0 before the first entry is sent.
    /// </summary>
    public void RefreshCamreaSettings()
    {
        List<CameraSettings> _CameraSettings = GetCurrentCameraSetting();
        if (_CameraSettings == mCurrentCameraSettings)
        {
            return;
        }
        mCurrentCameraSettings = _CameraSettings;
        currentUseCameraSetttingIndex = 0;
        SendCameraSettingChanhed();
    }

    /// <summary>
    /// The setting is looked up only when something is subscribed to cameraSettingsChange.
    /// </summary>
    private void SendCameraSettingChanhed()
    {
        if (cameraSettingsChange != null)
        {
            CameraSettings _CameraSettings = mCurrentCameraSettings[mCurrentUseCameraSetttingIndex];
            cameraSettingsChange(_CameraSettings);
        }
    }

    public int maxDamage
    {
        get { return mMaxDamage; }

        private set 
        {
            mMaxDamage = value;
        }
    }

    /// <summary>
    /// Example: hits at t=0 and t=1.5 both reset the timer, so the combo ends at about t=3.5 when
    /// the timer reaches 2.
    /// </summary>
    IEnumerator BreakHitComboTimeWorker()
    {
        while (mBreakHitTimer < BREAK_HIT_COMBO_TIME)
        {
            mBreakHitTimer += Time.deltaTime;
            yield return null;
        }
        StopBreakHitComboTime();
    }

    /// <summary>
    /// The HP value is negated before it is added, so a value of -120 adds 120. maxDamage follows
    /// the running total: combos reaching 120 and then 300 leave it at 300, and a later combo of 50
    /// leaves it at 300.
    /// </summary>
    void AddDamage(int iDamageValue)
    {
        mTotalDamage += -iDamageValue;
        mSkillTotalDamage += -iDamageValue;
        maxDamage = Mathf.Max(maxDamage, mTotalDamage);
        mTotalHit++;

        // Resetting the timer keeps an existing worker alive instead of starting a new one.
        mBreakHitTimer = 0;

        if (damageCombo != null)
        {
            damageCombo(mTotalHit, mTotalDamage);
        }
        if (mBreakHitComboTimeWorker == null)
        {
            mBreakHitComboTimeWorker = BreakHitComboTimeWorker();
            ScriptThread.Start(mBreakHitComboTimeWorker);
        }
    }

    /// <summary>
    /// Ends the combo by zeroing the hit, damage, skill and timer values while keeping maxDamage.
    /// Clearing the worker handle lets the next hit start a fresh timer.
    /// </summary>
    void StopBreakHitComboTime()
    {
        mTotalDamage = 0;
        mTotalHit = 0;
        mBreakHitTimer = 0;
        mSkillTotalDamage = 0;

        if (mBreakHitComboTimeWorker != null)
        {
            ScriptThread.Stop(mBreakHitComboTimeWorker);
        }

        mBreakHitComboTimeWorker = null;

        if (damageComboStop != null)
        {
            damageComboStop();
        }
    }

    /// <summary>
    /// Fires only when the skill total is positive, then resets only that total; the hit combo
    /// continues.
    /// </summary>
    public void FireSkillDamageCombo()
    {
        if (mSkillTotalDamage <= 0)
        {
            return;
        }
        if (SkillDamageCombo != null)
        {
            SkillDamageCombo(mSkillTotalDamage);
        }
        mSkillTotalDamage = 0;
    }

    /// <summary>
    /// Settings are refreshed after each debut because a newly added enemy may supply camera
    /// settings.
    /// </summary>
    void RoleDebut(RoleController iRoleController)
    {
        if (iRoleController != null)
        {
            iRoleController.Debut();
        }

        RefreshCamreaSettings();
    }

    public void NotifyPlayerDeathAnimeEnd()
    {
        if (playerDeathAnimaEnd != null)
        {
            playerDeathAnimaEnd();
        }
    }

    public void NotifyEnemyDeathAnimeEnd()
    {
        if (enemyDeathAnimaEnd != null)
        {
            enemyDeathAnimaEnd();
        }
    }

    /// <summary>
    /// The first registration for an ID wins; later ones with the same ID are logged and ignored.
    /// </summary>
    public void RegistMapObject(MapObjectControl iMapObjectControl)
    {
        if (mMapObjects.ContainsKey(iMapObjectControl.ID))
        {
            UnityEngine.Debug.LogWarning("重複註冊的場景物件 :  " + iMapObjectControl.ID);
            return;
        }
        mMapObjects.Add(iMapObjectControl.ID, iMapObjectControl);
    }

    // 開啟戰鬥UI
    public void OpenBattleUI()
    {
        if (battleUIOpen)
        {
            return;
        }
        Singleton<UIAnimationManager>.Instance.PlayAnimationGroup("PlayGame", true);
        battleUIOpen = true;
    }

    // 隱藏戰鬥UI
    public void CloseBattleUI()
    {
        if (!battleUIOpen)
        {
            return;
        }
        Singleton<UIAnimationManager>.Instance.PlayAnimationGroup("PlayGame", false);
        battleUIOpen = false;
    }

    private void OnReciveBattleKick()
    {
        CloseBattle();
    }

    /// <summary>
    /// The flag is set first, so a WaitForReceiveBattleResult coroutine that is already waiting
    /// proceeds. If time remains, the result screen is left to a ShowBattleResultUI call, with a
    /// 15-second fallback; if time has run out, it is shown immediately.
    /// </summary>
    private void OnReciveBattleEnd()
    {
        isBattleResult = true;

        // end battle
        BattleResult _BattleResultData = Singleton<BattleResult>.Instance;

        if (_BattleResultData == null)
        {
            UnityEngine.Debug.LogError("收到一個null的戰鬥結束通知");
            return;
        }

        // 停掉鏡頭動畫
        if (mThirdPersonCamera != null)
        {
            mThirdPersonCamera.enabled = false;
        }

        // 關掉戰鬥UI
        CloseBattleUI();

        // 戰鬥音樂關閉
        SoundManager.Instance.StopBGM(2);

        // 開啟戰鬥結算
        if (battleLeftTime > 0)
        {
            ScriptThread.Start(WaitForShowBattleResultUI());
        }
        else
        {
            ShowBattleResultUI();
        }

        bool _IsWin = _BattleResultData.IsWin();

        if (battleEnd != null)
        {
            battleEnd(_IsWin, battleLeftTime <= 0);
        }
    }

    /// <summary>
    /// Repeated calls after the first do nothing until StartBattle resets the flag.
    /// </summary>
    public void ShowBattleResultUI()
    {
        if (mShowBattleResultUI) return;
        mShowBattleResultUI = true;

        ScriptThread.Start(WaitForReceiveBattleResult());
    }

    /// <summary>
    /// Handles only actors whose scene object is a RoleController; destroys its GameObject and
    /// stops tracking it.
    /// </summary>
    void OnRemoveRole(GameActor serverPlayer)
    {
        if (serverPlayer == null)
        {
            UnityEngine.Debug.LogWarning("OnRemoveRole異常，參數不可以是null");
            return;
        }

        RoleController _RoleController = GetAcotrGameObject(serverPlayer);
        if (_RoleController == null)
        {
            UnityEngine.Debug.LogWarning("收到不存在的玩家，但要求刪除的指令" + serverPlayer.ToString());
            return;
        }

        UnityEngine.GameObject.Destroy(_RoleController.gameObject);

        RemoveActor(_RoleController.gameActor);
    }

    // 失敗
    private void OnPlayerFailure()
    {
        if (battleLeftTime <= 0)
        {
            Singleton<UIManager>.Instance.SwitcView(eUIView.BattleTimeUp);
        }
        else
        {
            Singleton<UIManager>.Instance.SwitcView(eUIView.BattleFail);
        }

        // 60s say = 7100066

        AssetManager.ObjectCallback _PlayBGM = delegate(int iAssetID, UnityEngine.Object iSound, object iCallbackData)
        {
            if (iSound != null && (iSound is AudioClip))
            {
                SoundManager.Instance.PlayBGM(iSound as AudioClip, 2, null, true);
            }
        };
        Singleton<AssetManager>.Instance.LoadObject(7100066, _PlayBGM);
    }

    // 戰鬥勝利
    private void OnPlayerVictory()
    {
        Singleton<UIManager>.Instance.SwitcView(eUIView.BattleVictory);

        // 60s say = 7100056
        AssetManager.ObjectCallback _PlayBGM = delegate(int iAssetID, UnityEngine.Object iSound, object iCallbackData)
        {
            if (iSound != null && (iSound is AudioClip))
            {
                SoundManager.Instance.PlayBGM(iSound as AudioClip, 2, null, true);
            }
        };
        Singleton<AssetManager>.Instance.LoadObject(7100056, _PlayBGM);
    }

    /// <summary>
    /// Ignores unknown and dead targets, and applies stiffness only while the target's FightGameObj
    /// reports IsStiff.
    /// </summary>
    void OnBattleBuff(GameActor target, GameActor attacker)
    {
        if (target == null)
        {
            return;
        }

        RoleController _Controller = GetAcotrGameObject(target);
        if (_Controller == null)
        {
            return;
        }
        if (_Controller.isDeath)
        {
            return;
        }

        if (target.FightGameObj.IsStiff)
        {
            _Controller.RoleStiff(attacker);
        }
    }

    // 角色受到角色攻擊
    void OnAnimationDamage(AttackHandleData iAttackHandleData)
    {
        // 戰鬥資料為空
        if (iAttackHandleData == null)
        {
            UnityEngine.Debug.LogWarning("UnityObjectManager.OnAttackResult, iAttackHandleData = null");
            return;
        }

        // 沒有傷害
        if (iAttackHandleData.GetTargetEffectResult == null || iAttackHandleData.GetTargetEffectResult.Count <= 0)
        {
            UnityEngine.Debug.LogWarning("UnityObjectManager.OnAttackResult, iAttackHandleData list error");
            return;
        }

        // 需要先算自己自己攻擊敵人所造成的傷害
        foreach (TargetEffectResult _TargetEffectResult in iAttackHandleData.GetTargetEffectResult)
        {
            MonoGameActor _Attacker = GetMonoAcotrGameObject(_TargetEffectResult.Attacker);
            //攻擊方
            bool _IsShowHUD = _Attacker == mainPlayer;

            if (_IsShowHUD)
            {
                AddDamage(_TargetEffectResult.HPValue);
            }

            GameActor _TargetActor = _TargetEffectResult.HitTarget;
            if (_TargetActor == null)
            {
                UnityEngine.Debug.LogWarning("警告!!收到一個受擊者為NULL的通知");
                continue;
            }
            MonoGameActor _Target = GetMonoAcotrGameObject(_TargetActor);
            if (_Target == null)
            {
                UnityEngine.Debug.LogWarning("警告!!收到一個不存在的角色被攻擊的通知");
                continue;
            }

            _Target.NotifyActorHurt();

            // NPC-type targets get HUD numbers created with the shock option off.
            bool _HasShock = (_Target.gameActor.RoleType != ACTOR_TYPE.TYPE_NPC);

            GameObject _TargetGameObject = _Target.gameObject;

            if (_TargetEffectResult.NpcPart != null)
            {
                //受擊部位
                RolePartRegister _FirstPart = _Target.GetFirstPart(_TargetEffectResult.NpcPart.PartID);
                if (_FirstPart == null)
                {
                    UnityEngine.Debug.LogWarning("被攻擊的部位為NULL:" + _TargetEffectResult.NpcPart.PartID);
                    // A missing part skips the rest of the processing for this target.
                    continue;
                }

                // 受擊部位顫抖
                _FirstPart.Shock();

                _FirstPart.Hit();

                ScriptableObjectCollect _TargetSetting = _TargetGameObject.GetComponent<ScriptableObjectCollect>();

                Singleton<EffectManager>.Instance.CreateHUDNumber(_FirstPart.gameObject, _TargetEffectResult.HPValue, _TargetEffectResult.Critical, _HasShock);
                if (_Attacker != null)
                {
                    Vector3 _CloseEffectLocation = _Attacker.Position + _Attacker.transform.forward * (Vector3.Distance(_FirstPart.transform.position, _Attacker.Position) / 2);
                    Singleton<EffectManager>.Instance.CreateEffect(_TargetSetting.modelMotionNameData.hurtEffectID, _CloseEffectLocation);
                }
                Vector3 _GroundLocation = _FirstPart.gameObject.transform.position;
                _GroundLocation.y = 0;

                Singleton<EffectManager>.Instance.CreateEffect(_TargetSetting.modelMotionNameData.bloodEffectID, _GroundLocation);
            }
            else
            {
                Singleton<EffectManager>.Instance.CreateHUDNumber(_TargetGameObject, _TargetEffectResult.HPValue, _TargetEffectResult.Critical, _HasShock);

                ScriptableObjectCollect _TargetSetting = _TargetGameObject.GetComponent<ScriptableObjectCollect>();

                if (_TargetSetting != null)
                {
                    
                    if (_Attacker != null)
                    {
                        Vector3 _CloseEffectLocation = _Attacker.Position + _Attacker.transform.forward * (Vector3.Distance(_TargetGameObject.transform.position, _Attacker.Position) / 2);
                        Singleton<EffectManager>.Instance.CreateEffect(_TargetSetting.modelMotionNameData.hurtEffectID, _CloseEffectLocation);
                    }
                    Vector3 _GroundLocation = _TargetGameObject.transform.position;
                    _GroundLocation.y = 0;

                    Singleton<EffectManager>.Instance.CreateEffect(_TargetSetting.modelMotionNameData.bloodEffectID, _GroundLocation);
                }

                _Target.HitEffect();
            }
        }
    }

    /// <summary>
    /// Wait for receive battle result.
    /// </summary>
    /// <returns>The for receive battle result.</returns>
    IEnumerator WaitForReceiveBattleResult()
    {
        BattleResult battleResultData = Singleton<BattleResult>.Instance;

        while (!isBattleResult)
        {
            yield return null;
        }

        bool _Win = battleResultData.IsWin();
        UnityEngine.Debug.LogWarning("=============== _Win=" + _Win);

        if (_Win)
        {
            OnPlayerVictory();
        }
        else
        {
            OnPlayerFailure();
        }
    }

    /// <summary>
    /// Waits one second, then keeps waiting frame by frame while the main player reports
    /// isStopAction, before opening the battle UI.
    /// </summary>
    IEnumerator WaitForShowBattleUI()
    {
        //等一等
        yield return new WaitForSeconds(1f);

        //如果還是動畫中
        while (mainPlayer.isStopAction)
        {
            yield return null;
        }
        OpenBattleUI();
    }

    /// <summary>
    /// Fallback that opens the result screen if nothing else has shown it 15 seconds after a battle
    /// ended with time remaining.
    /// </summary>
    IEnumerator WaitForShowBattleResultUI()
    {
        yield return new WaitForSeconds(15);

        if (mShowBattleResultUI == false)
        {
            UnityEngine.Debug.LogWarning("偵測到*戰鬥結算*介面沒有正常被啟動，現在啟動*戰鬥結算*界面");
            ShowBattleResultUI();
        }
    }

    /// <summary>
    /// Returns -1 when either actor has no RoleController. Real distances are never negative, so
    /// callers can tell the two cases apart.
    /// </summary>
    public float GetDistanceByTwoActor(GameActor actor1, GameActor actor2)
    {
        RoleController actor1Object = GetAcotrGameObject(actor1);
        RoleController actor2Object = GetAcotrGameObject(actor2);
        if (actor1Object == null || actor2Object == null)
        {
            return -1;
        }

        return Vector3.Distance(actor1Object.transform.position, actor2Object.transform.position);
    }

    /// <summary>
    /// Player-team actors other than the main actor, collected into a new array on each call.
    /// </summary>
    public GameActor[] GetPlayerTeamMembers()
    {
        List<GameActor> _Ret = new List<GameActor>();
        foreach(KeyValuePair<GameActor, MonoGameActor> _Pair in mAllRoles)
        {
            if (_Pair.Key.GetBattleTeam() == e_type_battle_team.player && _Pair.Key != mainActor)
            {
                _Ret.Add(_Pair.Key);
            }
        }
        return _Ret.ToArray();
    }

    /// <summary>
    /// Returns the internal list itself, so changes made by a caller change the manager's enemy
    /// list.
    /// </summary>
    public List<GameActor> GetEvemyTeamMembers()
    {
        return mEnemyActors;
    }

    /// <summary>
    /// Returns the first enemy other than the main actor in dictionary enumeration order, which the
    /// Dictionary contract does not guarantee to be insertion order.
    /// </summary>
    public GameActor GetFirstEnemy()
    {
        foreach (KeyValuePair<GameActor, MonoGameActor> _Pair in mAllRoles)
        {
            if (_Pair.Key.GetBattleTeam() == e_type_battle_team.enemy && _Pair.Key != mainActor)
            {
                return _Pair.Key;
            }
        }
        return null;
    }
}
