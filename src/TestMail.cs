/*
 * Debug hooks for the mail requests. Inspector context-menu commands send each request through
 * CClientSendMessage, and the MsgHandler singleton's result events come back to handlers that
 * mostly just log. Only the find-list result keeps data: it stores the returned MailBase list,
 * which the detail, attachment and delete commands then read. So the find-list command must run,
 * and its result arrive, before those three are used.
 */
using UnityEngine;
using System.Collections.Generic;

public class TestMail : MonoBehaviour {

    /// <summary>
    /// Set only by OnFindMailListResult and null until then; the detail and attachment commands
    /// read element 0 of it.
    /// </summary>
    private List<MailBase> mailBaseList;
	void Start () 
    {
        // Handlers are added here and removed in OnDestroy.
        Singleton<MsgHandler>.Instance.GetMailDetailResult += OnGetMailResult;
        Singleton<MsgHandler>.Instance.FindMailListResult += OnFindMailListResult;
        Singleton<MsgHandler>.Instance.GetAttachmentResult += OnGetAttachmentResult;
        Singleton<MsgHandler>.Instance.SendPlayerMailResult += OnSendPlayerMailResult;
        Singleton<MsgHandler>.Instance.SendGmMailResult += OnSendGmMailResult;
        Singleton<MsgHandler>.Instance.DeleteMailResult += OnDeleteMailResult;
        Singleton<MsgHandler>.Instance.NewMailNoticeResult += OnNewMailNotify;
        Singleton<MsgHandler>.Instance.ExtractAttachmentByTypeResult += OnExtractAttachmentByType;
        Singleton<MsgHandler>.Instance.GetMailNumResult += OnGetMailNumResult;
    }

    [ContextMenu("获取邮件列表")]
    public void  TestFindMailList()
    {
        // The reply arrives through FindMailListResult and fills mailBaseList.
        CClientSendMessage.SendFindMailList(e_type_MAIL.MAIL_TYPE_SYSTEM, 1, 10);
    }
    [ContextMenu("获取邮件详情")]
    public void TestGetMailDetail()
    {
        // Uses the first stored mail, so the list must already hold at least one entry.
        CClientSendMessage.SendGetMailDetail(mailBaseList[0]);
    }
    [ContextMenu("获取邮件附件")]
    public void TestGetAttachment()
    {
        CClientSendMessage.SendGetAttachment(mailBaseList[0]);
    }
   
    [ContextMenu("发送玩家邮件")]
    public void TestSendMail()
    {
        // Example: GUID = 100001024
        CClientSendMessage.SendPlayerMail(new GameGuild { GlobalID = 100001024 }, "测试邮件", "测试邮件内容");
    }
    [ContextMenu("发送GM邮件")]
    public void TestSendGmMail()
    {
        CClientSendMessage.SendGmMail("请问可以帮我叮90级吗？", e_type_GM_MAIL.NONE);
        CClientSendMessage.SendGmMail("要被举报的内容", e_type_GM_MAIL.MAIL_REPORT);
    }
    [ContextMenu ("删除邮件")]
    public void TestDelMail()
    {
        // Sends the whole stored list, so every mail from the last find result is named in the
        // delete request, not just the first.
        CClientSendMessage.SendDeleteMail(mailBaseList);
    }

    [ContextMenu("批量获取奖励邮件附件")]
    public void TestGetRewardMailAttachment()
    {
        CClientSendMessage.SendExtractRewardMailAttachment();
    }
    [ContextMenu("获取邮件数量，状态")]
    public void TestGetMailNums()
    {
        CClientSendMessage.SendGetMailNum();

    }
    private void OnGetMailResult(Mail mail)
    {
        Debug.Log("获取邮件详情。");
    }
    private void OnFindMailListResult(int allCount, List<MailBase> mailBaseList, int newCount)
    {
        Debug.Log("查找邮件返回结果。allCount: " + allCount + ", mailBaseList.Count: " + mailBaseList.Count + ", 未读邮件数量：" + newCount);

        // The parameter shares the field's name, so this. is needed to store the result in the
        // field.
        this.mailBaseList = mailBaseList;
    }
    private void OnGetAttachmentResult()
    {
        Debug.Log("提取邮件附件成功。");
    }
    private void OnSendPlayerMailResult()
    {
        Debug.Log("发送玩家邮件成功。");
    }
    private void OnSendGmMailResult()
    {
        Debug.Log("发送GM邮件成功。");
    }
    private void OnDeleteMailResult()
    {
        Debug.Log("删除邮件成功。");
    }
    private void OnNewMailNotify(long mailId, string senderName)
    {
        Debug.Log("有新邮件到达，邮件id:" + mailId + ", 发送者名称:" + senderName);
    }
    private void OnExtractAttachmentByType(List<long> mailIdList, int money1, int money2, int money3, int elite, int prestige, List<ActorItem> mailItems)
    {
        // Logs only how many mails had their attachments extracted.
        Debug.Log("批量提取邮件附件成功!共提取" + mailIdList.Count + "封邮件附件。");
    }
    private void OnGetMailNumResult(Dictionary<e_type_MAIL, MailStatusNum> mailNums)
    {
        Debug.Log("分类获取邮件状态(未读数量，总数)成功。");
    }
    void OnDestroy()
    {
        // Keep this block matching the nine += lines in Start; a handler left subscribed keeps
        // this destroyed component referenced by the singleton.
        Singleton<MsgHandler>.Instance.GetMailDetailResult -= OnGetMailResult;
        Singleton<MsgHandler>.Instance.FindMailListResult -= OnFindMailListResult;
        Singleton<MsgHandler>.Instance.GetAttachmentResult -= OnGetAttachmentResult;
        Singleton<MsgHandler>.Instance.SendPlayerMailResult -= OnSendPlayerMailResult;
        Singleton<MsgHandler>.Instance.SendGmMailResult -= OnSendGmMailResult;
        Singleton<MsgHandler>.Instance.DeleteMailResult -= OnDeleteMailResult;
        Singleton<MsgHandler>.Instance.NewMailNoticeResult -= OnNewMailNotify;
        Singleton<MsgHandler>.Instance.ExtractAttachmentByTypeResult -= OnExtractAttachmentByType;
        Singleton<MsgHandler>.Instance.GetMailNumResult -= OnGetMailNumResult;
    }
    void Update () {
	}

    void OnGUI()
    {
    }
}
