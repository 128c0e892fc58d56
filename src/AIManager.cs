/*
 * Loads AI state definitions from the XML text assets in the Resources "ai" folder. They go into a
 * map keyed by an id parsed from each asset name, and each id's states are kept sorted by
 * ascending priority value. Each frame, LogicAIState calls CheckAIExecute first. That call keeps a
 * running state that cannot be interrupted; otherwise it scans the actor's state list for the
 * first state whose trigger fires and whose priority value is lower than the running one, then
 * stops the old state and creates the new one. The running state then advances and is dropped once
 * it reports it is over.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AIManager : Singleton<AIManager>
{
    /// <summary>
    /// Maps an AI id to its states in ascending priority order; filled only by Load and emptied by
    /// Destroy.
    /// </summary>
    Dictionary<int, List<DataAIState>> dataList = new Dictionary<int, List<DataAIState>>();

    public void Destroy()
    {
        dataList.Clear();
    }

    public bool Load()
    {
        TextAsset asset = null;

        // A null entry stops the loop and returns false, and assets already loaded before it stay
        // in dataList.
        UnityEngine.Object[] listAssets = Resources.LoadAll("ai", typeof(TextAsset));
        for (int i = 0; i < listAssets.Length; i++)
        {
            asset = (TextAsset)listAssets[i];

            if (asset == null)
            {
                Debug.LogError(string.Empty);
                return false;
            }

            // The per-file result is ignored, so a duplicate id or a file with no valid state only
            // logs and the loop goes on.
            Load(GetFileID(asset.name), asset.bytes);
        }

        return true;
    }
    
    public bool Load(int ai_id, byte[] array)
    {
        if (array == null)
        {
            Debug.LogError(string.Empty);
            return false;
        }

        // A second asset that maps to the same id is rejected, so the first one loaded is kept.
        if (dataList.ContainsKey(ai_id))
        {
            Debug.LogError(string.Empty);
            return false;
        }

        List<DataAIState> list = new List<DataAIState>();

        XMLParser paser = new XMLParser();
        XMLNode root = paser.Parse(Utility.ToString(array));
        XMLNode node = Utility.SelectSingleNode(root, "root");

        XMLNodeList nodeList = node.GetNodeList("state");
        foreach (XMLNode n in nodeList)
        {
            // A state that fails to parse is skipped rather than failing the whole file.
            DataAIState state = DataAIState.ReadyLoad(n);
            if (state == null)
            {
                Debug.LogError(string.Empty);
                continue;
            }

            AddStateByPriority(list, state);
        }

        // True is returned even when no state parsed; that id is then absent, and GetAIStateList
        // logs and returns null for it.
        if (list.Count > 0)
        {
            dataList.Add(ai_id, list);

            Debug.LogWarning("AI文件<" + ai_id + ">数据加载成功!");
        }
        else
        {
            Debug.LogError("AI文件<" + ai_id + ">数据加载失败!");
        }

        return true;
    }

    /// <summary>
    /// Inserts before the first state with a strictly greater priority value, so equal values keep
    /// file order; with priorities [1,3,3], adding 3 appends to give [1,3,3,3], while adding 2 goes
    /// in at index 1.
    /// </summary>
    void AddStateByPriority(List<DataAIState> list, DataAIState add_state)
    {
        int pri = add_state.priority;

        for (int i = 0; i < list.Count; i++)
        {
            DataAIState state = list[i];
            if (pri < state.priority)
            {
                list.Insert(i, add_state);
                return;
            }
        }

        list.Add(add_state);
    }

    public List<DataAIState> GetAIStateList(int ai_id)
    {
        if (!dataList.ContainsKey(ai_id))
        {
            Debug.LogError("file not find, name = ai_" + ai_id);
            return null;
        }

        Debug.LogWarning("@@@@@@@@@@ 获取AI数据 ai_id=" + ai_id);

        return dataList[ai_id];
    }

    public void LogicAIState(int deltaTime, GameActor actor)
    {
        if (actor == null)
        {
            return;
        }

        if (!CheckAIExecute(actor))
        {
            return;
        }

        if (actor.CurExeAIState != null)
        {
            actor.CurExeAIState.Logic(deltaTime);

            if (actor.CurExeAIState.IsOver())
            {
                actor.CurExeAIState = null;
            }
        }
    }

    public bool CheckAIExecute(GameActor actor)
    {
        // Starting at int.MaxValue makes every state with a smaller value eligible when nothing is
        // running; a lower value outranks a higher one.
        int curPriority = int.MaxValue;
        if (actor.CurExeAIState != null)
        {
            curPriority = actor.CurExeAIState.GetPriority();
            if (!actor.CurExeAIState.IsInterrupt())   // 当前的AI不可打断
            {
                return true;
            }
        }

        // Since the list is sorted ascending, the first state whose trigger fires is the one with
        // the smallest priority value.
        List<DataAIState> stateList = actor.DataAIStateList;
        if (stateList == null || stateList.Count <= 0)
        {
            return false;
        }

        for (int i = 0; i < stateList.Count; i++)
        {
            DataAIState state = stateList[i];
            // 优先级小于等于当前执行AI优先级的，不检查trigger
            if (state.priority >= curPriority)
            {
                continue;
            }

            // The trigger check fills data, and its target is handed to the new AI execution.
            CreateAIStateData data;
            if (state.CheckTrigger(actor, out data))   // 当前AI的优先级大于当前执行的AI
            {
                // 1、打断当前AI
                if (actor.CurExeAIState != null)
                {
                    actor.ForceStopAIState();
                }

                // 2、创建新AI
                state.CreateAIExecute(actor, data.target);

                Debug.LogWarning("@@@@@@@@@@@@@ Use state=" + state.type + " priority=" + state.priority + " RoleType=" + actor.RoleType + " time=" + Time.time + " @@@@@@@@@@@@@");

                return true;
            }
        }

        // When no trigger fired, the AI counts as executing only if a state is still running.
        return actor.CurExeAIState != null;
    }

    /// <summary>
    /// Takes the text after the first underscore, so "ai_12" gives 12; a name with no underscore,
    /// or one only at index 0, is parsed whole, and int.Parse throws on anything non-numeric such
    /// as "ai_1_2".
    /// </summary>
    int GetFileID(string name)
    {
        int idx = name.IndexOf('_');
        if (idx > 0)
        {
            return int.Parse(name.Substring(idx + 1, name.Length - idx - 1));
        }
        else
        {
            return int.Parse(name);
        }
    }
}
