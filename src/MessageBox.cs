/// <summary>
/// A simple notice box showing one message, closed by its OK button.
/// </summary>
public class MessageBox
{
    public void Show(string text)
    {
        UnityEngine.Debug.Log("MessageBox: " + text);
        Singleton<UIManager>.Instance.DisplayNotice(text, UIManager.MESSAGE_BOX_NAME);
    }
}
