using System;

/// <summary>
/// A simple notice box showing one message.
/// </summary>
public class MessageBox
{
    public void Show(string text)
    {
        throw new NotImplementedException("[start]");
    }
}
