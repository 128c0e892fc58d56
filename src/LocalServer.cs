using System;
using System.IO;
using Proto_JavaNet;

/// <summary>
/// The server inside the stand-alone game: takes each client request, has the Server*Manager
/// process it and queues the replies for the client. Replies are serialized as on the network,
/// so they reach CClientHandleMessage the same way, on the next MainController.Update.
/// </summary>
public class LocalServer
{
    /// <summary>
    /// Processes the request data (the C2S message of cmdCode) at once.
    /// </summary>
    public static void HandleRequest(CmdCode cmdCode, object data)
    {
        int code = (int)cmdCode;
        switch (cmdCode)
        {
            case CmdCode.GAME_CREATE_HERO:
                Singleton<ServerGuildManager>.Instance.ProcessCreateHero(code, (C2SHeroCreate)data);
                break;
            case CmdCode.GAME_PRIME_LOGIN:
                Singleton<ServerGuildManager>.Instance.ProcessLogin(code, (C2SGuildLogin)data);
                break;
            case CmdCode.PRIME_SET_FIGTH_HERO:
                Singleton<ServerHeroManager>.Instance.ProcessSetFightHero(code, (C2SSetFithtHero)data);
                break;
            case CmdCode.HERO_SKILL_LEARN:
                Singleton<ServerSkillManager>.Instance.ProcessSkillLearn(code, (C2SHeroSkillLearn)data);
                break;
            case CmdCode.HERO_SKILL_RESET:
                Singleton<ServerSkillManager>.Instance.ProcessSkillReset(code, (C2SHeroSkillReset)data);
                break;
            case CmdCode.HERO_SKILL_SET_POS:
                Singleton<ServerSkillManager>.Instance.ProcessSkillSetPos(code, (C2SSetHeroSkillPos)data);
                break;
            case CmdCode.ITEM_SELL:
                Singleton<ServerItemManager>.Instance.ProcessItemSell(code, (C2SItemSell)data);
                break;
            case CmdCode.ITEM_EQUIP:
                Singleton<ServerItemManager>.Instance.ProcessItemEquip(code, (C2SItemEquip)data);
                break;
            case CmdCode.ITEM_EQUIP_AUTO:
                Singleton<ServerItemManager>.Instance.ProcessItemEquipAuto(code, (C2SItemEquipAuto)data);
                break;
            case CClientSendMessage.ITEM_STORE_LIST:
                // This server keeps the whole bag in the client's own guild (GameWorld.MyGuild), so a
                // bag page brings no further items.
                SendResposeToClient(code, new S2CItemList());
                break;
            case CmdCode.ITEM_COMPOSITEN:
                Singleton<ServerItemManager>.Instance.ProcessItemCompose(code, (C2SItemCompositen)data);
                break;
            case CmdCode.ITEM_CLEAN_NEW_TAG:
                Singleton<ServerItemManager>.Instance.ProcessItemCleanNewFlag(code, (C2SCleanItemNewTag)data);
                break;
            case CmdCode.PK_NOTIFY_PK_TASKS:
                Singleton<ServerTaskManager>.Instance.ProcessGetTaskList(code, (C2STaskList)data);
                break;
            case CmdCode.BATTLE_ENTER_ROOM:
                Singleton<ServerBattleManager>.Instance.ProcessEnterRoom(code, (C2SEnterRoom)data);
                break;
            case CmdCode.BATTLE_LOAD_FINISH:
                Singleton<ServerBattleManager>.Instance.ProcessLoadFinish(code, (C2SBattleLoadFinish)data);
                break;
            case CmdCode.BATTLE_BATTLE_SYNC:
                Singleton<ServerBattleManager>.Instance.ProcessBattleSync(code, (C2SBattleSync)data);
                break;
            case CmdCode.BATTLE_LEAVE:
                Singleton<ServerBattleManager>.Instance.ProcessBattleLeave(code, (C2SBattleLeave)data);
                break;
            case CmdCode.BATTLE_ANIMATION_DAMAGE_NOTIFY:
                Singleton<ServerBattleManager>.Instance.ProcessBattleEvent(code, (C2SBattleEvent)data);
                break;
            case CmdCode.BATTLE_TRIGGER_NOTIFY:
                Singleton<ServerBattleManager>.Instance.ProcessAreaTrigger(code, (C2SBattleAreaTrigger)data);
                break;
            case CmdCode.BATTLE_ROLE_EXIT:
                Singleton<ServerBattleManager>.Instance.ProcessBrokenDestroyed(code, (C2SBrokenDestroyed)data);
                break;
            default:
                // No Server*Manager serves it (mail, shop and the other item requests of the test
                // tools): the client gets an error naming it.
                SendCommontError(code, "stand-alone mode has no server for " + cmdCode);
                break;
        }
    }

    /// <summary>
    /// Replies to the request with a success result.
    /// </summary>
    public static void SendCommontSuccess(int cmdCode)
    {
        SendCommontResult(cmdCode, 0, "");
    }

    /// <summary>
    /// Replies to the request with an error result and its message.
    /// </summary>
    public static void SendCommontError(int cmdCode, string info)
    {
        SendCommontResult(cmdCode, 1, info);
    }

    static void SendCommontResult(int cmdCode, int result, string info)
    {
        S2CCommontMsg msg = new S2CCommontMsg();
        msg.cmdCode = cmdCode;
        msg.result = result;
        msg.resultInfo = info;
        SendResposeToClient((int)CmdCode.COMMON_RESULT, msg);
    }

    /// <summary>
    /// Replies with the message under the command code.
    /// </summary>
    public static void SendResposeToClient<T>(int cmdCode, T pro)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            ProtoBuf.Serializer.Serialize(ms, pro);
            MainController.ReceiveMessage(new CNetRecvMsg(cmdCode, ms.ToArray()));
        }
    }
}
