using System;

/// <summary>
/// A message box pushed by the server, with options to pick from.
/// </summary>
public class PushMessage
{
    public static PushMessage CreatePushMessage(Proto_JavaNet.S2CMessageBox resMsg)
    {
        throw new NotImplementedException("[remote-b]");
    }
}
