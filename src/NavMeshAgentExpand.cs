/*
 * Adds arrival callbacks to NavMesh agents through a static table keyed by agent.
 * RegisterStopCallback creates the agent's entry, and StartMove sets the destination and arms it.
 * CheckNavMeshAgentStop, which the caller must invoke repeatedly, fires the callback once the
 * agent comes within stopping distance.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

// 請使用 NavMeahAgent的擴充功能
public static class NavMeshAgentExpand
{
    class MoveStateData
    {
        public Action stopCallback; // 結束事件
        public bool isMoving;       // 移動中
        public Vector3 target;      // 目標
    }

    /// <summary>
    /// Entries stay until UnRegisterStopCallback is called, so the table holds a reference to each
    /// registered agent until then.
    /// </summary>
    private static Dictionary<NavMeshAgent, MoveStateData> mCallbacks = new Dictionary<NavMeshAgent, MoveStateData>();

    // 移除暫停事件
    public static void UnRegisterStopCallback(this NavMeshAgent iNavMeshAgent)
    {
        if (mCallbacks.ContainsKey(iNavMeshAgent))
        {
            mCallbacks.Remove(iNavMeshAgent);
        }
    }
    // 註冊暫停事件
    public static void RegisterStopCallback(this NavMeshAgent iNavMeshAgent, Action iCallback)
    {
        // A fresh state starts as not moving, so re-registering in the middle of a move drops the
        // pending arrival.
        MoveStateData _StateData = new MoveStateData();
        _StateData.stopCallback = iCallback;
        _StateData.isMoving = false;
        // 重複註冊會直接換掉舊事件
        if (mCallbacks.ContainsKey(iNavMeshAgent))
        {
            mCallbacks[iNavMeshAgent] = _StateData;
        }
        else
        {
            mCallbacks.Add(iNavMeshAgent, _StateData);
        }
    }

    // 檢查暫停
    public static void CheckNavMeshAgentStop(this NavMeshAgent iNavMeshAgent)
    {
        if (!mCallbacks.ContainsKey(iNavMeshAgent))
            return;
        MoveStateData _StateData = mCallbacks[iNavMeshAgent];
        if (!_StateData.isMoving)
            return;
        // remainingDistance can read zero while a path is still pending, so a pending path is not
        // taken as arrived.
        if (!iNavMeshAgent.pathPending && iNavMeshAgent.remainingDistance < iNavMeshAgent.stoppingDistance)
        {
            _StateData.stopCallback?.Invoke();
            // Clearing isMoving after the callback makes it fire once per StartMove.
            _StateData.isMoving = false;
        }
    }

    public static void StartMove(this NavMeshAgent iNavMeshAgent, Vector3 iPosition)
    {
        // The destination is set even for unregistered agents; only arrival tracking needs
        // registration.
        iNavMeshAgent.SetDestination(iPosition);
        if (!mCallbacks.ContainsKey(iNavMeshAgent))// 沒有註冊的話也不用玩了
            return;
        mCallbacks[iNavMeshAgent].isMoving = true;
        mCallbacks[iNavMeshAgent].target = iPosition;
    }
}
