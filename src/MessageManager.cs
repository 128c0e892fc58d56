/// <summary>
/// Shows short notices to the player.
/// </summary>
public class MessageManager : Singleton<MessageManager>
{
    public const string MESSAGE_INFO_NAME = "MessageInfo";

    /// <summary>
    /// Shows info in a notice box closed by its OK button.
    /// </summary>
    public void ShowInfo(string info)
    {
        UnityEngine.Debug.Log("MessageManager: " + info);
        Singleton<UIManager>.Instance.DisplayNotice(info, MESSAGE_INFO_NAME);
    }
}
