/*
 * Runs the game from Main's lifecycle callbacks. Start initializes the managers in a fixed order
 * and stops with false when the asset table, any table or the AI files fail to load; otherwise it
 * enters the guide state. Server replies, local or networked, pass through ReceiveMessage into a
 * locked queue. Update drains that queue into the message handler before it updates async work,
 * performance, the state transform, the states and the battle. FixedUpdate, Update and LateUpdate
 * each forward to the global battle only while one exists.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// The game's main loop, driven by Main's lifecycle callbacks. Start loads the settings, assets
/// and tables and enters the guide state; each frame then hands the received server replies to
/// the message handler and runs the states, the transform between them and the battle.
/// </summary>
public static class MainController
{
    /// <summary>
    /// Null until Start sets it; while it is null, HandleMessages returns at once and replies stay
    /// queued.
    /// </summary>
    static ILogicHandleMessage sMessageHandler;
    /// <summary>
    /// Shared between the threads that call ReceiveMessage and the main thread, so every access
    /// locks on the queue itself.
    /// </summary>
    static readonly Queue<CNetRecvMsg> sReceived = new Queue<CNetRecvMsg>();

    /// <summary>
    /// Starts the game; false when start-up failed.
    /// </summary>
    public static bool Start()
    {
        Debug.Log("MainController.Start");
        Singleton<SettingManager>.Instance.Init();
        PerformanceManager.Init();
        DataManager.CountGameStart();

        Singleton<AssetManager>.Instance.Init();
        // The MessageDialog entry serves as a probe: if it is missing, the asset table as a whole
        // is taken as not loaded.
        if (Singleton<AssetManager>.Instance.GetAssetInfo((int)eUIView.MessageDialog) == null)
        {
            Debug.LogError("MainController: the asset table did not load");
            return false;
        }

        if (!LoadTables())
        {
            return false;
        }
        Debug.Log("MainController: tables loaded");
        // Reached only when every table in LoadTables loaded.
        Singleton<GameWorld>.Instance.InitTableData();

        // A failure here stops start-up before the async manager starts and before the guide state
        // is entered.
        if (!Singleton<AIManager>.Instance.Load())
        {
            Debug.LogError("MainController: the AI files did not load");
            return false;
        }
        Singleton<AsynManager>.Instance.DoStart();

        if (GameWorld.uiRoot == null)
        {
            // Created only when missing and kept across scene loads, so a later Start reuses the
            // same root.
            GameWorld.uiRoot = new GameObject("UIRoot");
            GameObject.DontDestroyOnLoad(GameWorld.uiRoot);
        }

        // Stand-alone, the guide state starts the local server's game; networked, it connects
        // and logs in.
        sMessageHandler = new CClientHandleMessage();
        lock (sReceived)
        {
            // Drops any replies queued before this start, so the new handler begins with an empty
            // queue.
            sReceived.Clear();
        }
        if (SettingManager.Local)
        {
            Debug.Log("MainController: stand-alone, local server");
        }
        else
        {
            Debug.Log("MainController: networked, server " + SettingManager.PlatformIp + ":" + SettingManager.PlatformPort);
        }

        Singleton<StateManager>.Instance.ChangeState(StateManager.StateDefine.STATE_GUIDE, null);
        Debug.Log("MainController: started");
        return true;
    }

    /// <summary>
    /// Queues a reply of the server (local or networked, from any thread) for the next Update.
    /// </summary>
    public static void ReceiveMessage(CNetRecvMsg msg)
    {
        // Callers may be on any thread; the lock keeps this Enqueue from racing the Dequeue in
        // HandleMessages.
        lock (sReceived)
        {
            sReceived.Enqueue(msg);
        }
    }

    public static void FixedUpdate()
    {
        if (GameWorld.GlobalBattle != null)
        {
            GameWorld.GlobalBattle.DoFixedUpdate();
        }
    }

    public static void Update()
    {
        // Messages are handled first, so the states and the battle updated below already see this
        // frame's replies.
        HandleMessages();
        Singleton<AsynManager>.Instance.DoUpdate();
        PerformanceManager.Update();
        Singleton<StateTransform>.Instance.DoUpdate();
        Singleton<StateManager>.Instance.DoUpdate();
        if (GameWorld.GlobalBattle != null)
        {
            GameWorld.GlobalBattle.DoUpdate();
        }
    }

    public static void LateUpdate()
    {
        if (GameWorld.GlobalBattle != null)
        {
            GameWorld.GlobalBattle.DoLateUpdate();
        }
    }

    public static void OnDestroy()
    {
        Singleton<AsynManager>.Instance.DoDestroy();
    }

    public static void OnLevelWasLoaded(int level)
    {
        Debug.Log("MainController: level " + level + " loaded");
        Singleton<StateManager>.Instance.OnLevelWasLoaded(level);
    }

    public static void OnApplicationQuit()
    {
        Debug.Log("MainController: quit");
        // Only the networked game has a Service connection to close.
        if (!SettingManager.Local)
        {
            Singleton<Service>.Instance.Close();
        }
    }

    /// <summary>
    /// Hands the queued replies, in order, to the message handler.
    /// </summary>
    static void HandleMessages()
    {
        // Loops until the queue is empty, so a reply queued while an earlier one is being handled
        // is also handled in this same call.
        while (sMessageHandler != null)
        {
            CNetRecvMsg msg;
            lock (sReceived)
            {
                if (sReceived.Count == 0)
                {
                    return;
                }
                msg = sReceived.Dequeue();
            }
            sMessageHandler.ClientHandleMessage(msg);
        }
    }

    /// <summary>
    /// Every table the game reads, from Resources/Tables; each is emptied first, so a second
    /// start reads it afresh.
    /// </summary>
    static bool LoadTables()
    {
        // The && chain stops at the first table that fails, and Start then returns false. Tables
        // after the failing one are neither cleared nor loaded.
        return LoadTable("Tables/setting", CSVSetting.CSVDataBase_Settings, CSVSetting.LoadCSVSetting)
            && LoadTable("Tables/hero", CSVHero.CSVDataBase_Heros, CSVHero.LoadCSVHero)
            && LoadTable("Tables/hero_exp", CSVHero_exp.CSVDataBase_Hero_exps, CSVHero_exp.LoadCSVHero_exp)
            && LoadTable("Tables/hero_talents", CSVHero_talents.CSVDataBase_Hero_talentss, CSVHero_talents.LoadCSVHero_talents)
            && LoadTable("Tables/hero_godhood", CSVHero_godhood.CSVDataBase_Hero_godhoods, CSVHero_godhood.LoadCSVHero_godhood)
            && LoadTable("Tables/born_guild", CSVBorn_guild.CSVDataBase_Born_guilds, CSVBorn_guild.LoadCSVBorn_guild)
            && LoadTable("Tables/born_item", CSVBorn_item.CSVDataBase_Born_items, CSVBorn_item.LoadCSVBorn_item)
            && LoadTable("Tables/born_skill", CSVBorn_skill.CSVDataBase_Born_skills, CSVBorn_skill.LoadCSVBorn_skill)
            && LoadTable("Tables/born_hero", CSVBorn_hero.CSVDataBase_Born_heros, CSVBorn_hero.LoadCSVBorn_hero)
            && LoadTable("Tables/guild_exp", CSVGuild_exp.CSVDataBase_Guild_exps, CSVGuild_exp.LoadCSVGuild_exp)
            && LoadTable("Tables/guild_skill", CSVGuild_skill.CSVDataBase_Guild_skills, CSVGuild_skill.LoadCSVGuild_skill)
            && LoadTable("Tables/item", CSVItem.CSVDataBase_Items, CSVItem.LoadCSVItem)
            && LoadTable("Tables/item_upgrade", CSVItem_upgrade.CSVDataBase_Item_upgrades, CSVItem_upgrade.LoadCSVItem_upgrade)
            && LoadTable("Tables/skill", CSVSkill.CSVDataBase_Skills, CSVSkill.LoadCSVSkill)
            && LoadTable("Tables/skill_combo", CSVSkill_combo.CSVDataBase_Skill_combos, CSVSkill_combo.LoadCSVSkill_combo)
            && LoadTable("Tables/skill_combosetting", CSVSkill_combosetting.CSVDataBase_Skill_combosettings, CSVSkill_combosetting.LoadCSVSkill_combosetting)
            && LoadTable("Tables/power", CSVPower.CSVDataBase_Powers, CSVPower.LoadCSVPower)
            && LoadTable("Tables/mission", CSVMission.CSVDataBase_Missions, CSVMission.LoadCSVMission)
            && LoadTable("Tables/composite_need", CSVComposite_need.CSVDataBase_Composite_needs, CSVComposite_need.LoadCSVComposite_need)
            && LoadTable("Tables/composite_shop", CSVComposite_shop.CSVDataBase_Composite_shops, CSVComposite_shop.LoadCSVComposite_shop)
            && LoadTable("Tables/monster", CSVMonster.CSVDataBase_Monsters, CSVMonster.LoadCSVMonster)
            && LoadTable("Tables/monster_group", CSVMonster_group.CSVDataBase_Monster_groups, CSVMonster_group.LoadCSVMonster_group);
    }

    static bool LoadTable<T>(string path, Dictionary<long, T> table, Func<string, bool> loader)
    {
        // Clearing first keeps rows of an earlier start out of the table; the loader then fills it
        // from the path.
        table.Clear();
        if (!loader(path))
        {
            Debug.LogError("MainController: table " + path + " did not load");
            return false;
        }
        return true;
    }
}
