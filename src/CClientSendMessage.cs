using System;
using System.Collections.Generic;

/// <summary>
/// Builds each client request and sends it: to the local server in stand-alone mode, over the
/// network otherwise.
/// </summary>
public static class CClientSendMessage
{
    public static void SendGetRaidList()
    {
        throw new NotImplementedException("[local]");
    }

    public static void SendEnterRoom(int raidID)
    {
        throw new NotImplementedException("[local]");
    }

    public static void SendBattleSync()
    {
        throw new NotImplementedException("[local]");
    }

    public static void SendBattleLeave()
    {
        throw new NotImplementedException("[local]");
    }

    public static void SendBattleEvent(AttackSendData attackData)
    {
        throw new NotImplementedException("[local]");
    }

    public static void SendBattleAreaTrigger(GameActor gameActor, int npcID, ServerPoint point)
    {
        throw new NotImplementedException("[local]");
    }

    public static void SendBrokenDestroyed(int npcID)
    {
        throw new NotImplementedException("[local]");
    }

    public static void SendCheatCode_AddItem(int itemID, int itemNum)
    {
        throw new NotImplementedException("[local]");
    }

    public static void SendItemStoreList(int page, int pageCount)
    {
        throw new NotImplementedException("[local]");
    }

    public static void SendItemEquip(ActorItem item, GameHero hero)
    {
        throw new NotImplementedException("[local]");
    }

    public static void SendItemUnEquip(ActorItem item, GameHero hero)
    {
        throw new NotImplementedException("[local]");
    }

    public static void SendItemSell(ActorItem item)
    {
        throw new NotImplementedException("[local]");
    }

    public static void SendItemIntensify(ActorItem item)
    {
        throw new NotImplementedException("[local]");
    }

    public static void SendItemInlay(ActorItem item, ActorItem gemItem)
    {
        throw new NotImplementedException("[local]");
    }

    public static void SendItemInlayReplace(ActorItem item, int gemItemID)
    {
        throw new NotImplementedException("[local]");
    }

    public static void SendItemDecom(ActorItem item)
    {
        throw new NotImplementedException("[local]");
    }

    public static void SendItemIndentify(ActorItem item)
    {
        throw new NotImplementedException("[local]");
    }

    public static void SendItemUse(ActorItem item)
    {
        throw new NotImplementedException("[local]");
    }

    public static void SendItemUse(ActorItem item, GameHero hero)
    {
        throw new NotImplementedException("[local]");
    }

    public static void SendGuildItemCompose(ComposeData composeData)
    {
        throw new NotImplementedException("[local]");
    }

    public static void SendEnterItemShop()
    {
        throw new NotImplementedException("[local]");
    }

    public static void SendShopItemBuy(int itemID, int itemNum)
    {
        throw new NotImplementedException("[local]");
    }

    public static void SendFindMailList(e_type_MAIL mailType, int page, int pageCount)
    {
        throw new NotImplementedException("[local]");
    }

    public static void SendGetMailDetail(MailBase mail)
    {
        throw new NotImplementedException("[local]");
    }

    public static void SendGetAttachment(MailBase mail)
    {
        throw new NotImplementedException("[local]");
    }

    public static void SendPlayerMail(GameGuild receiver, string title, string content)
    {
        throw new NotImplementedException("[local]");
    }

    public static void SendGmMail(string content, e_type_GM_MAIL type)
    {
        throw new NotImplementedException("[local]");
    }

    public static void SendDeleteMail(List<MailBase> mailList)
    {
        throw new NotImplementedException("[local]");
    }

    public static void SendExtractRewardMailAttachment()
    {
        throw new NotImplementedException("[local]");
    }

    public static void SendGetMailNum()
    {
        throw new NotImplementedException("[local]");
    }
}
