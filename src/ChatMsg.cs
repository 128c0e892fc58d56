/*
 * Turns incoming chat protocol messages into ChatMsg objects and keeps recent ones in a static
 * list shared by all callers. AddChatMsg fills a new message from the protocol data, drops the
 * oldest entries until at most MAX_CACHE_NUM remain, then appends. The list is therefore ordered
 * oldest first.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChatMsg
{
	private long m_sender_guild_id;
	private string m_sender_name;
	private string chat_text;
	private byte[] chat_voice_data;
	private int m_map_id;
	private e_type_ChatChannel channel;

	/// <summary>
	/// GetCacheChatList returns this list itself, so callers see later additions and removals.
	/// </summary>
	private static List<ChatMsg> cacheChatMsgList = new List<ChatMsg>();
	private static int MAX_CACHE_NUM = 40;

	public static List<ChatMsg> GetCacheChatList()
	{
		return cacheChatMsgList;
	}

	public static ChatMsg AddChatMsg(Proto_JavaNet.ChatMsgInfo data)
	{
		ChatMsg chatMsg = new ChatMsg();
		chatMsg.updateData(data);
		// Trimming happens before the add, so the list can hold up to 41 entries after the call.
		while(cacheChatMsgList.Count > MAX_CACHE_NUM)
		{
			cacheChatMsgList.RemoveAt(0);
		}
		cacheChatMsgList.Add(chatMsg);
		return chatMsg;
	}

	private void updateData(Proto_JavaNet.ChatMsgInfo data)
	{
        m_sender_guild_id       = data.sendPlayerId;
        m_sender_name           = data.sendMsgName;
        chat_text               = data.textMsgContent;
        chat_voice_data         = data.voiceMsgContent;
        m_map_id                = data.mapId;
        channel                 = (e_type_ChatChannel) data.chatType;

        Debug.Log("  ---> ［聊天消息］sender = " + m_sender_guild_id
               + ",senderName = " + m_sender_name
               + ",chatText = " + chat_text
               + ",chatVoiceData=" + Utility.GetByteArrayStr(chat_voice_data)
               + ",mapId =" + m_map_id
               + ",channel =" + channel);
	}

	public string SenderName
	{
		get { return m_sender_name; }
	}

	public e_type_ChatChannel Channel
	{
		get { return channel; }
	}

	public string Text
	{
		get { return chat_text; }
	}
}
