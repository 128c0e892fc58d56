using System.Collections.Generic;

/// <summary>
/// A message box pushed by the server, with options to pick from.
/// </summary>
public class PushMessage
{
    public int Id { get; private set; }
    public string Content { get; private set; }
    public List<string> OptionList { get; private set; }

    public static PushMessage CreatePushMessage(Proto_JavaNet.S2CMessageBox resMsg)
    {
        PushMessage msg = new PushMessage();
        msg.Id = resMsg.id;
        msg.Content = resMsg.contentl;
        msg.OptionList = resMsg.optionsList;
        return msg;
    }
}
