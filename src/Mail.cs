using System.Collections.Generic;

/// <summary>
/// A mail read in full: its text and attachments.
/// </summary>
public class Mail : MailBase
{
    public string Content { get; private set; }
    /// <summary>
    /// Attached items, with only their model ID and count.
    /// </summary>
    public List<ActorItem> ItemList { get; private set; }

    public void updateData(Proto_JavaNet.S2CReadMail resMsg)
    {
        updateData(resMsg.mail);
        Content = resMsg.content;
        ItemList = new List<ActorItem>();
        for (int i = 0; i < resMsg.items.Count; i++)
        {
            ItemList.Add(ActorItem.CreateRewardItem(resMsg.items[i].itemModelId, resMsg.items[i].itemCount));
        }
    }
}
