using System;

/// <summary>
/// A mail as shown in the mail list.
/// </summary>
public class MailBase
{
    public long Id { get; private set; }

    public void updateData(Proto_JavaNet.MailBase mail)
    {
        throw new NotImplementedException("[remote-b]");
    }
}
