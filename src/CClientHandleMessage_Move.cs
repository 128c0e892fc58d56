using System;

/// <summary>
/// Handlers of role moves and server animation plays.
/// </summary>
public partial class CClientHandleMessage
{
    /// <summary>
    /// A teammate or monster moves.
    /// </summary>
    private void HandleRoleMove(CNetRecvMsg msg)
    {
        throw new NotImplementedException("[roles]");
    }

    /// <summary>
    /// A teammate or monster stops moving.
    /// </summary>
    private void HandleRoleMoveStop(CNetRecvMsg msg)
    {
        throw new NotImplementedException("[roles]");
    }

    /// <summary>
    /// The server plays an animation on an actor.
    /// </summary>
    private void HandleAnimationPlay(CNetRecvMsg msg)
    {
        throw new NotImplementedException("[roles]");
    }
}
