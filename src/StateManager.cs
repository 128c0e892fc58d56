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
        StopGuideEvents();
        MsgHandler handler = Singleton<MsgHandler>.Instance;
        handler.CreateRoleResult += OnGuideDone;
        handler.GameLoginResult += OnGuideDone;
        if (Singleton<SaveLoad>.Instance.HasSave)
        {
            // The local server reads the guild, and its id, from the save.
            LocalServer.HandleRequest(Proto_JavaNet.CmdCode.GAME_PRIME_LOGIN, new Proto_JavaNet.C2SGuildLogin());
            return;
        }
        Proto_JavaNet.C2SHeroCreate create = FirstHeroCreate();
        if (create != null)
        {
            LocalServer.HandleRequest(Proto_JavaNet.CmdCode.GAME_CREATE_HERO, create);
        }
    }

    /// <summary>
    /// The request creating the first hero of HeroCreateData; null (logged) when there is none.
    /// </summary>
    Proto_JavaNet.C2SHeroCreate FirstHeroCreate()
    {
        List<HeroCreateData> heroList = HeroCreateData.GetHeroCreateList();
        if (heroList.Count == 0)
        {
            Debug.LogError("StateManager: no hero to create, the born-hero table is empty");
            return null;
        }
        Proto_JavaNet.C2SHeroCreate create = new Proto_JavaNet.C2SHeroCreate();
        create.heroTypeId = heroList[0].HeroId;
        return create;
    }

    /// <summary>
    /// Unsubscribes the guide from the replies of the start.
    /// </summary>
    void StopGuideEvents()
    {
        MsgHandler handler = Singleton<MsgHandler>.Instance;
        handler.CreateRoleResult -= OnGuideDone;
        handler.GameLoginResult -= OnGuideDone;
        handler.LoginGameServerCheck -= OnLoginToken;
        handler.ServerListResult -= OnServerList;
        handler.PlatformLoginResult -= OnLoginChecked;
        handler.CreateRoleResult -= OnRoleCreated;
        handler.CreateSocietyResult -= SendGameLogin;
    }

    /// <summary>
    /// The new game or the login succeeded: on to the world.
    /// </summary>
    void OnGuideDone()
    {
        StopGuideEvents();
        GameGuild guild = GameWorld.MyGuild;
        Debug.Log("StateManager: guild " + guild.GlobalID + " with " + guild.GetAllHeroList().Count + " heroes, " + guild.ItemList.Count + " items");
        Singleton<StateTransform>.Instance.TransformState(StateDefine.STATE_WORLD, StateTransform.TransformType.FadeInOut);
    }

    /// <summary>
    /// Networked start: connect to the server (Service) and log in. Each reply moves the login on:
    /// the platform login's token, the game-start check and the server list, the game-server check,
    /// the role and the society when the account has none, then the game login; its data comes
    /// with GAME_PRIME_LOGIN_CONFIM and the bag pages.
    /// </summary>
    void StartNetworkGuide()
    {
        StopGuideEvents();
        MsgHandler handler = Singleton<MsgHandler>.Instance;
        handler.LoginGameServerCheck += OnLoginToken;
        handler.ServerListResult += OnServerList;
        handler.PlatformLoginResult += OnLoginChecked;
        handler.CreateRoleResult += OnRoleCreated;
        handler.CreateSocietyResult += SendGameLogin;
        handler.GameLoginResult += OnGuideDone;
        if (!Singleton<Service>.Instance.Connect(SettingManager.PlatformIp, SettingManager.PlatformPort))
        {
            return;
        }
        Proto_JavaNet.C2SLogin login = new Proto_JavaNet.C2SLogin();
        login.account = SystemInfo.deviceUniqueIdentifier;
        Debug.Log("StateManager: platform login, account " + login.account);
        Singleton<Service>.Instance.Send(Proto_JavaNet.CmdCode.PLAT_LOGIN, login);
    }

    void OnLoginToken()
    {
        Proto_JavaNet.C2SToken msg = new Proto_JavaNet.C2SToken();
        msg.token = Singleton<UserInfo>.Instance.Token;
        Debug.Log("StateManager: game-start check and server list");
        Singleton<Service>.Instance.Send(Proto_JavaNet.CmdCode.GAME_CHECK_START, msg);
        Singleton<Service>.Instance.Send(Proto_JavaNet.CmdCode.AREA_LIST, msg);
    }

    /// <summary>
    /// Logs in to the server the game-start check chose (it answers before the list).
    /// </summary>
    void OnServerList(List<ServerInfo> serverList)
    {
        UserInfo user = Singleton<UserInfo>.Instance;
        Proto_JavaNet.C2SCheckLogin msg = new Proto_JavaNet.C2SCheckLogin();
        msg.token = user.Token;
        msg.areaId = user.LastSelectServerInfo.ServerID;
        Debug.Log("StateManager: game-server check, server " + msg.areaId + " of " + serverList.Count);
        Singleton<Service>.Instance.Send(Proto_JavaNet.CmdCode.GAME_PRIME_LOGIN_CHECK, msg);
    }

    void OnLoginChecked()
    {
        if (Singleton<UserInfo>.Instance.isHasRole)
        {
            SendGameLogin();
            return;
        }
        Proto_JavaNet.C2SHeroCreate create = FirstHeroCreate();
        if (create != null)
        {
            Debug.Log("StateManager: no role yet, create hero " + create.heroTypeId);
            Singleton<Service>.Instance.Send(Proto_JavaNet.CmdCode.GAME_CREATE_HERO, create);
        }
    }

    void OnRoleCreated()
    {
        Proto_JavaNet.C2SGuildCreate msg = new Proto_JavaNet.C2SGuildCreate();
        msg.name = SystemInfo.deviceUniqueIdentifier;
        Debug.Log("StateManager: create society " + msg.name);
        Singleton<Service>.Instance.Send(Proto_JavaNet.CmdCode.GAME_CREATE_GUILD, msg);
    }

    void SendGameLogin()
    {
        Proto_JavaNet.C2SGuildLogin msg = new Proto_JavaNet.C2SGuildLogin();
        msg.guildId = Singleton<UserInfo>.Instance.ClientID;
        Debug.Log("StateManager: game login, guild " + msg.guildId);
        Singleton<Service>.Instance.Send(Proto_JavaNet.CmdCode.GAME_PRIME_LOGIN, msg);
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
    /// The scene is there: the battle loads its roles and assets, then starts, and the server is
    /// told the loading is over.
    /// </summary>
    void OnBattleSceneLoaded(int level)
    {
        GameWorld.GlobalBattleManager.LoadBattleAsset(delegate()
        {
            GameWorld.GlobalBattleManager.StartBattle();
            CClientSendMessage.SendBattleLoadFinish();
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
