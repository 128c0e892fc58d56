/// <summary>
/// Receiver of the messages that reach the client (from the local server or the network).
/// </summary>
public interface ILogicHandleMessage
{
    void ClientHandleMessage(CNetRecvMsg msg);
}
