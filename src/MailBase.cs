/// <summary>
/// A mail as shown in the mail list.
/// </summary>
public class MailBase
{
    public long Id { get; private set; }
    public e_type_MAIL MailType { get; private set; }
    public e_type_MAIL_STATUS Status { get; private set; }
    /// <summary>
    /// Whether the mail has an attachment not taken yet.
    /// </summary>
    public e_type_MAIL_APPENDIX_STATUS AppendixStatus { get; private set; }
    public string Title { get; private set; }
    public string SenderName { get; private set; }

    public void updateData(Proto_JavaNet.MailBase mail)
    {
        Id = mail.id;
        MailType = (e_type_MAIL)mail.type;
        Status = (e_type_MAIL_STATUS)mail.status;
        AppendixStatus = (e_type_MAIL_APPENDIX_STATUS)mail.appendixStatus;
        Title = mail.title;
        SenderName = mail.senderName;
    }
}
