using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Handlers of role moves and server animation plays.
/// </summary>
public partial class CClientHandleMessage
{
    /// <summary>
    /// A teammate or monster moves along the points (packed server positions).
    /// </summary>
    private void HandleRoleMove(CNetRecvMsg msg)
    {
        Proto_JavaNet.S2CMoveNotify resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CMoveNotify>();
        GameActor actor = GameWorld.GlobalBattle.GetGameActorByTarget(resMsg.target);
        if (actor == null)
        {
            return;
        }
        List<ServerPoint> moveList = new List<ServerPoint>();
        foreach (int point in resMsg.points)
        {
            moveList.Add(new ServerPoint(point));
        }
        Debug.LogWarning("###收到消息 - 角色移动 RoleType=" + actor.RoleType + " points=" + Utility.GetIntListStr(resMsg.points));
        MsgHandler.doRoleMove(moveList, actor);
    }

    /// <summary>
    /// A teammate or monster stops moving: it goes on to where it stopped and stands there.
    /// </summary>
    private void HandleRoleMoveStop(CNetRecvMsg msg)
    {
        Proto_JavaNet.S2CMoveStopNotify resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CMoveStopNotify>();
        GameActor actor = GameWorld.GlobalBattle.GetGameActorByTarget(resMsg.target);
        if (actor == null)
        {
            return;
        }
        ServerPoint point = new ServerPoint(resMsg.position);
        Debug.LogWarning("###收到消息 - 角色停止移动 RoleType=" + actor.RoleType + " point=" + point);
        MsgHandler.doRoleMove(new List<ServerPoint> { point }, actor);
    }

    /// <summary>
    /// The server plays an animation on an actor.
    /// </summary>
    private void HandleAnimationPlay(CNetRecvMsg msg)
    {
        Proto_JavaNet.S2CAnimPlayNotify resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CAnimPlayNotify>();
        GameActor actor = GameWorld.GlobalBattle.GetGameActorByTarget(resMsg.target);
        if (actor == null)
        {
            return;
        }
        Debug.LogWarning("###收到消息 - 播放动画 RoleType=" + actor.RoleType + " animeId=" + resMsg.animeId + " time=" + resMsg.animTime);
        MsgHandler.doAnimationPlayResult(actor, resMsg.animeId, resMsg.animTime, new ServerPoint(resMsg.position), new ServerAngle(resMsg.angle));
    }
}
