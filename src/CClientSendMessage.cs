/*
 * Turns each client action into a Proto_JavaNet request object, fills it from game objects (items
 * by IndexID, heroes by RoleID, actors by GetTarget, mails by Id) and hands it with its command
 * code to Send. Send picks the route on every call, so the same request code serves stand-alone
 * and networked play. Nothing is returned to the caller; replies come back later and are handled
 * under the same command code. SendGuildItemCompose is the only method here that also stores
 * state, the recipe, for the local server before sending.
 */
using System;
using System.Collections.Generic;
using Proto_JavaNet;

/// <summary>
/// Builds each client request and sends it: to the local server in stand-alone mode, over the
/// network otherwise. A request goes under the code its reply is handled under.
/// </summary>
public static class CClientSendMessage
{
    /// <summary>
    /// The bag page request; CmdCode has no name for it, CClientHandleMessage handles its reply
    /// under this number.
    /// </summary>
    public const CmdCode ITEM_STORE_LIST = (CmdCode)5001;

    /// <summary>
    /// SettingManager.Local is read on each call, so a mode switch takes effect with the next
    /// request; the message goes on exactly as the caller built it.
    /// </summary>
    static void Send(CmdCode cmdCode, object msg)
    {
        if (SettingManager.Local)
        {
            LocalServer.HandleRequest(cmdCode, msg);
        }
        else
        {
            Singleton<Service>.Instance.Send(cmdCode, msg);
        }
    }

    public static void SendGetRaidList()
    {
        // The raid list is asked for under PK_NOTIFY_PK_TASKS with an empty C2STaskList; the
        // command code alone carries the request.
        Send(CmdCode.PK_NOTIFY_PK_TASKS, new C2STaskList());
    }

    public static void SendItemEquip(ActorItem item, GameHero hero)
    {
        C2SItemEquip msg = new C2SItemEquip();
        // The hero goes by its RoleID as heroMiniId; items go by IndexID in every request here,
        // while the compose target uses ItemID.
        msg.heroMiniId = hero.RoleID;
        msg.itemId = item.IndexID;
        Send(CmdCode.ITEM_EQUIP, msg);
    }

    public static void SendItemSell(ActorItem item)
    {
        C2SItemSell msg = new C2SItemSell();
        // deleteIds is a list, but this sends a single item per request.
        msg.deleteIds.Add(item.IndexID);
        Send(CmdCode.ITEM_SELL, msg);
    }

    /// <summary>
    /// Asks to make the recipe's item from the guild items GetItemByComposeIndex picks; the local
    /// server reads the recipe itself from CurComposeRequest.
    /// </summary>
    public static void SendGuildItemCompose(ComposeData composeData)
    {
        C2SItemCompositen msg = new C2SItemCompositen();
        msg.defineItemId = composeData.ComposeItem.ItemID;
        msg.shopId = composeData.ShopRow.shopid;
        msg.defineType = composeData.ShopRow.type;
        // Walks the recipe's needed slots by index and skips slots with no picked item, so
        // equipIds can be shorter than NeedItemList: three needed with one unpicked sends two ids.
        for (int i = 0; i < composeData.NeedItemList.Count; i++)
        {
            ActorItem item = composeData.GetItemByComposeIndex(i);
            if (item != null)
            {
                msg.equipIds.Add(item.IndexID);
            }
        }
        // Set before Send, so the recipe is already in place whenever the local server handles the
        // request; the networked path sends only the ids in msg.
        if (SettingManager.Local)
        {
            Singleton<ServerItemManager>.Instance.CurComposeRequest = composeData;
        }
        Send(CmdCode.ITEM_COMPOSITEN, msg);
    }

    public static void SendEnterRoom(int raidID)
    {
        C2SEnterRoom msg = new C2SEnterRoom();
        // The raid id travels as pointsid.
        msg.pointsid = raidID;
        Send(CmdCode.BATTLE_ENTER_ROOM, msg);
    }

    public static void SendBattleLoadFinish()
    {
        // Load-finish, sync and leave send empty bodies; the command code is the whole message.
        Send(CmdCode.BATTLE_LOAD_FINISH, new C2SBattleLoadFinish());
    }

    public static void SendBattleSync()
    {
        Send(CmdCode.BATTLE_BATTLE_SYNC, new C2SBattleSync());
    }

    public static void SendBattleLeave()
    {
        Send(CmdCode.BATTLE_LEAVE, new C2SBattleLeave());
    }

    /// <summary>
    /// Reports an attack of the player's side: the skill, its combo step, where the attacker stood
    /// and the enemies (and their parts) hit.
    /// </summary>
    public static void SendBattleEvent(AttackSendData attackData)
    {
        C2SBattleEvent msg = new C2SBattleEvent();
        // The combo event goes as the integer value of its ComboEventType.
        msg.eventType = (int)attackData.AttackEvent;
        // The attacker is named by GetTarget, the same form the move and animation handlers
        // resolve with GetGameActorByTarget.
        msg.attacker = attackData.Attacker.GetTarget();
        msg.skillId = attackData.UseSkill.SkillID;
        // The skill level is read at send time, not when the attack data was built.
        msg.skillLv = attackData.UseSkill.GetLevel();
        msg.comboIndex = attackData.ComboIndex;
        // The attacker's position is packed through ServerPoint, as SendBattleAreaTrigger also
        // does.
        msg.position = new ServerPoint(attackData.Position).Position;
        foreach (KeyValuePair<GameActor, List<GameNpcPart>> hit in attackData.Targets)
        {
            AttackTarget target = new AttackTarget();
            target.target = hit.Key.GetTarget();
            // An empty part list leaves partIds empty, which reports a hit on the body.
            foreach (GameNpcPart part in hit.Value)
            {
                target.partIds.Add(part.PartID);
            }
            msg.targets.Add(target);
        }
        // Every reported attack, whatever its event type, goes under
        // BATTLE_ANIMATION_DAMAGE_NOTIFY.
        Send(CmdCode.BATTLE_ANIMATION_DAMAGE_NOTIFY, msg);
    }

    public static void SendBattleAreaTrigger(GameActor gameActor, int npcID, ServerPoint point)
    {
        C2SBattleAreaTrigger msg = new C2SBattleAreaTrigger();
        msg.target = gameActor.GetTarget();
        msg.npcId = npcID;
        msg.position = point.Position;
        Send(CmdCode.BATTLE_TRIGGER_NOTIFY, msg);
    }

    public static void SendBrokenDestroyed(int npcID)
    {
        C2SBrokenDestroyed msg = new C2SBrokenDestroyed();
        msg.npcId = npcID;
        // A destroyed breakable object is reported under BATTLE_ROLE_EXIT with its npc id only.
        Send(CmdCode.BATTLE_ROLE_EXIT, msg);
    }

    public static void SendItemStoreList(int page, int pageCount)
    {
        C2SItemList msg = new C2SItemList();
        msg.page = page;
        msg.pageCount = pageCount;
        // Sent under the numbered ITEM_STORE_LIST constant, so the reply matches the handler
        // registered for 5001.
        Send(ITEM_STORE_LIST, msg);
    }

    /// <summary>
    /// An item request naming the item (and the hero it concerns; 0 for none).
    /// </summary>
    static void SendItemOperate(CmdCode code, ActorItem item, int heroMiniId)
    {
        // Shared by unequip, intensify, decompose, identify and both use overloads; only unequip
        // and the hero overload of use pass a non-zero hero id.
        C2SItemOperate msg = new C2SItemOperate();
        msg.itemId = item.IndexID;
        msg.heroMiniId = heroMiniId;
        Send(code, msg);
    }

    public static void SendItemUnEquip(ActorItem item, GameHero hero)
    {
        SendItemOperate(CmdCode.ITEM_UNLOAD, item, hero.RoleID);
    }

    public static void SendItemIntensify(ActorItem item)
    {
        SendItemOperate(CmdCode.ITEM_STRONGHOLD_EQUIP, item, 0);
    }

    public static void SendItemInlay(ActorItem item, ActorItem gemItem)
    {
        C2SItemInlay msg = new C2SItemInlay();
        msg.itemId = item.IndexID;
        msg.gemId = gemItem.IndexID;
        Send(CmdCode.ITEM_INLAY_GEM, msg);
    }

    public static void SendItemInlayReplace(ActorItem item, int gemItemID)
    {
        C2SItemInlayReplace msg = new C2SItemInlayReplace();
        msg.itemId = item.IndexID;
        // The replacing gem is given as a plain item id rather than an ActorItem.
        msg.gemItemId = gemItemID;
        Send(CmdCode.ITEM_INLAY_REPICK_GEM, msg);
    }

    public static void SendItemDecom(ActorItem item)
    {
        SendItemOperate(CmdCode.ITEM_RESOLVE, item, 0);
    }

    public static void SendItemIndentify(ActorItem item)
    {
        SendItemOperate(CmdCode.ITEM_IDENTIFY, item, 0);
    }

    public static void SendItemUse(ActorItem item)
    {
        SendItemOperate(CmdCode.ITEM_USE, item, 0);
    }

    public static void SendItemUse(ActorItem item, GameHero hero)
    {
        SendItemOperate(CmdCode.ITEM_USE, item, hero.RoleID);
    }

    /// <summary>
    /// Test tools' cheat: asks for itemNum of the item.
    /// </summary>
    public static void SendCheatCode_AddItem(int itemID, int itemNum)
    {
        C2SCheatAddItem msg = new C2SCheatAddItem();
        msg.itemModelId = itemID;
        msg.count = itemNum;
        Send(CmdCode.CHEAT_ADD_ITEM, msg);
    }

    public static void SendEnterItemShop()
    {
        Send(CmdCode.ENTER_SHOP, new C2SEnterShop());
    }

    public static void SendShopItemBuy(int itemID, int itemNum)
    {
        C2SShopItemBuy msg = new C2SShopItemBuy();
        msg.itemId = itemID;
        msg.itemNum = itemNum;
        Send(CmdCode.SHOP_ITEM_BUY, msg);
    }

    public static void SendFindMailList(e_type_MAIL mailType, int page, int pageCount)
    {
        C2SMailList msg = new C2SMailList();
        // The mail type enum goes as its integer value.
        msg.mailType = (int)mailType;
        msg.page = page;
        msg.pageCount = pageCount;
        Send(CmdCode.MAIL_QUERY_ALL, msg);
    }

    public static void SendGetMailDetail(MailBase mail)
    {
        C2SMailId msg = new C2SMailId();
        msg.mailId = mail.Id;
        Send(CmdCode.MAIL_READ, msg);
    }

    public static void SendGetAttachment(MailBase mail)
    {
        C2SMailId msg = new C2SMailId();
        msg.mailId = mail.Id;
        Send(CmdCode.MAIL_EXTRACT_ATTACHMENT, msg);
    }

    public static void SendPlayerMail(GameGuild receiver, string title, string content)
    {
        C2SMailSendPlayer msg = new C2SMailSendPlayer();
        // A player mail is addressed by the receiver guild's GlobalID.
        msg.guildId = receiver.GlobalID;
        msg.title = title;
        msg.content = content;
        Send(CmdCode.MAIL_SEND_PLAYER, msg);
    }

    public static void SendGmMail(string content, e_type_GM_MAIL type)
    {
        C2SMailSendGm msg = new C2SMailSendGm();
        msg.content = content;
        msg.type = (int)type;
        Send(CmdCode.MAIL_SEND_GM, msg);
    }

    public static void SendDeleteMail(List<MailBase> mailList)
    {
        C2SMailDelete msg = new C2SMailDelete();
        // One request carries every id; an empty list sends a request with no mail ids.
        for (int i = 0; i < mailList.Count; i++)
        {
            msg.mailIds.Add(mailList[i].Id);
        }
        Send(CmdCode.MAIL_DELETE, msg);
    }

    public static void SendExtractRewardMailAttachment()
    {
        // Extract-by-type and mail count requests carry no fields.
        Send(CmdCode.MAIL_EXTRACT_ATTACHMENT_BY_TYPE, new C2SMailExtractByType());
    }

    public static void SendGetMailNum()
    {
        Send(CmdCode.MAIL_GET_NUM_BY_TYPE, new C2SMailNum());
    }
}
