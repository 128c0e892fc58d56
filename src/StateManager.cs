using UnityEngine;
using System;
using Object = UnityEngine.Object;
using System.Collections.Generic;

/// <summary>
/// Knows which game state (guide, world, battle) is running and runs its enter, update and exit.
/// The guide starts the game (the first hero or the login) on its first update; the world shows
/// the home view; the battle runs a battle scene.
/// </summary>
public class StateManager : Singleton<StateManager>
{
    public enum StateDefine
    {
        STATE_GUIDE,
        STATE_WORLD,
        STATE_BATTLE
    }

    StateDefine mState = StateDefine.STATE_GUIDE;
    bool mHasState;
    bool mFirstUpdate;
    string mBattleScene;

    public StateManager()
    {
        Singleton<MsgHandler>.Instance.EnterBattleResult += OnEnterBattleResult;
    }

    public StateDefine GetStateType()
    {
        return mState;
    }

    /// <summary>
    /// Leaves the running state and enters state; sceneName is the scene the battle loads.
    /// </summary>
    public void ChangeState(StateDefine state, string sceneName)
    {
        if (mHasState)
        {
            ExitState(mState);
        }
        mState = state;
        mHasState = true;
        mFirstUpdate = true;
        Debug.Log("StateManager: enter " + state);
        EnterState(state, sceneName);
    }

    public void DoUpdate()
    {
        // A state starts once the fade into it is over, so the moves it asks for are not ignored.
        if (!mHasState || !mFirstUpdate || StateTransform.IsTransform)
        {
            return;
        }
        // Cleared first, so a start that throws is not tried again every frame.
        mFirstUpdate = false;
        if (mState == StateDefine.STATE_GUIDE)
        {
            if (SettingManager.Local)
            {
                StartLocalGuide();
            }
            else
            {
                StartNetworkGuide();
            }
        }
    }

    /// <summary>
    /// A scene finished loading (the battle's scene, in the battle state).
    /// </summary>
    public void OnLevelWasLoaded(int level)
    {
        if (mHasState && mState == StateDefine.STATE_BATTLE)
        {
            OnBattleSceneLoaded(level);
        }
    }

    void EnterState(StateDefine state, string sceneName)
    {
        switch (state)
        {
            case StateDefine.STATE_WORLD:
                Singleton<UIManager>.Instance.SwitcView(Singleton<UIManager>.Instance.HOME_VIEW);
                break;
            case StateDefine.STATE_BATTLE:
                EnterBattle(sceneName);
                break;
        }
    }

    void ExitState(StateDefine state)
    {
        if (state == StateDefine.STATE_BATTLE)
        {
            ExitBattle();
        }
    }

    /// <summary>
    /// Stand-alone start: the first hero without a save, the login with one, then the world.
    /// </summary>
    void StartLocalGuide()
    {
        MsgHandler handler = Singleton<MsgHandler>.Instance;
        handler.CreateRoleResult -= OnLocalGuideDone;
        handler.GameLoginResult -= OnLocalGuideDone;
        handler.CreateRoleResult += OnLocalGuideDone;
        handler.GameLoginResult += OnLocalGuideDone;
        if (Singleton<SaveLoad>.Instance.HasSave)
        {
            // The local server reads the guild, and its id, from the save.
            LocalServer.HandleRequest(Proto_JavaNet.CmdCode.GAME_PRIME_LOGIN, new Proto_JavaNet.C2SGuildLogin());
            return;
        }
        List<HeroCreateData> heroList = HeroCreateData.GetHeroCreateList();
        if (heroList.Count == 0)
        {
            Debug.LogError("StateManager: no hero to create, the born-hero table is empty");
            return;
        }
        Proto_JavaNet.C2SHeroCreate create = new Proto_JavaNet.C2SHeroCreate();
        create.heroTypeId = heroList[0].HeroId;
        LocalServer.HandleRequest(Proto_JavaNet.CmdCode.GAME_CREATE_HERO, create);
    }

    /// <summary>
    /// The new game or the login succeeded: on to the world.
    /// </summary>
    void OnLocalGuideDone()
    {
        Singleton<MsgHandler>.Instance.CreateRoleResult -= OnLocalGuideDone;
        Singleton<MsgHandler>.Instance.GameLoginResult -= OnLocalGuideDone;
        GameGuild guild = GameWorld.MyGuild;
        Debug.Log("StateManager: guild " + guild.GlobalID + " with " + guild.GetAllHeroList().Count + " heroes, " + guild.ItemList.Count + " items");
        Singleton<StateTransform>.Instance.TransformState(StateDefine.STATE_WORLD, StateTransform.TransformType.FadeInOut);
    }

    /// <summary>
    /// Networked start: connect to the server (Service) and log in.
    /// </summary>
    void StartNetworkGuide()
    {
        throw new NotImplementedException("[net]");
    }

    /// <summary>
    /// The server put the player in a battle: on to the battle state and its map's scene.
    /// </summary>
    void OnEnterBattleResult(int taskID)
    {
        GameWorld.GlobalBattleManager.LoadBattleScene(GameWorld.GlobalBattle.MapHandler.AssertID);
    }

    /// <summary>
    /// Loads the battle scene sceneName.
    /// </summary>
    void EnterBattle(string sceneName)
    {
        Singleton<BattleResult>.Instance.InitData();
        DataManager.IsEnterBattle = true;
        mBattleScene = sceneName;
        Application.LoadLevel(sceneName);
    }

    /// <summary>
    /// The scene is there: the battle loads its roles and assets, then starts; stand-alone, the
    /// local server is told the loading is over.
    /// </summary>
    void OnBattleSceneLoaded(int level)
    {
        GameWorld.GlobalBattleManager.LoadBattleAsset(delegate()
        {
            GameWorld.GlobalBattleManager.StartBattle();
            if (SettingManager.Local)
            {
                LocalServer.HandleRequest(Proto_JavaNet.CmdCode.BATTLE_LOAD_FINISH, new Proto_JavaNet.C2SBattleLoadFinish());
            }
        });
    }

    /// <summary>
    /// Clears the battle and its scene when the game leaves it.
    /// </summary>
    void ExitBattle()
    {
        // The roles are destroyed at the end of the frame: they stop now, before their actors
        // lose the battle state.
        Battle battle = GameWorld.GlobalBattle;
        foreach (List<GameActor> list in new List<GameActor>[] { battle.allMyPlayers, battle.allEnemyPlayers, battle.allNPCs })
        {
            foreach (GameActor actor in list)
            {
                MonoGameActor role = GameWorld.GlobalBattleManager.GetMonoAcotrGameObject(actor);
                if (role != null)
                {
                    role.gameObject.SetActive(false);
                }
            }
        }
        GameWorld.DestroyBattle();
        Object.Destroy(GameObject.Find(mBattleScene));
    }
}
