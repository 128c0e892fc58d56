using System;

/// <summary>
/// Shows short notices to the player.
/// </summary>
public class MessageManager : Singleton<MessageManager>
{
    public void ShowInfo(string info)
    {
        throw new NotImplementedException("[remote-b]");
    }
}
