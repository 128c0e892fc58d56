using System;

/// <summary>
/// A mail read in full: its text and attachments.
/// </summary>
public class Mail
{
    public void updateData(Proto_JavaNet.S2CReadMail resMsg)
    {
        throw new NotImplementedException("[remote-b]");
    }
}
