/// <summary>
/// Handler of one received message id.
/// </summary>
public delegate void OnHandleOneMessage(CNetRecvMsg msg);
