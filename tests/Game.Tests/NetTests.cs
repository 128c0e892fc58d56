/*
 * Tests networked mode against a TcpListener running inside the test. Each instance takes a free
 * loopback port and writes it into setup.xml with local set to false. It keeps a LocalTests for
 * the save folder and frame loop, and Dispose puts the shipped file back. Some tests read frames
 * directly with Service.Frame and Service.ReadFrame. One runs a fake server on a thread for the
 * whole login, one checks how connection failures are logged, and one checks the bytes each
 * CClientSendMessage call writes. Dispose closes the service first, then the listener and log
 * callback, restores setup.xml, calls SettingManager.Init again, and disposes the LocalTests last.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Proto_JavaNet;
using UnityEngine;
using Xunit;

/// <summary>
/// Networked mode against a listener in the test: setup.xml beside the tests is rewritten to
/// local="false" and the listener's port (as a networked run's copy is) and restored afterwards.
/// The save folder is LocalTests'.
/// </summary>
public class NetTests : IDisposable
{
    /// <summary>
    /// This is the copy of setup.xml in the test output folder.
    /// </summary>
    static readonly string sSetup = Path.Combine(AppContext.BaseDirectory, "Resources", "setup.xml");
    /// <summary>
    /// The shipped text is read before anything rewrites the file, and it is what Dispose writes
    /// back.
    /// </summary>
    readonly string mShipped = File.ReadAllText(sSetup);
    /// <summary>
    /// Field initializers run before the constructor body, so the engine is reset and the folder is
    /// set before the listener starts.
    /// </summary>
    readonly LocalTests mLocal = new LocalTests();
    /// <summary>
    /// Port 0 lets the system choose a free port, which is read back in the constructor.
    /// </summary>
    readonly TcpListener mListener = new TcpListener(IPAddress.Loopback, 0);
    readonly int mPort;

    public NetTests()
    {
        mListener.Start();
        mPort = ((IPEndPoint)mListener.LocalEndpoint).Port;
        // Both replacements need the exact shipped text, including the space after local="true";
        // if either text does not match, Replace leaves it unchanged.
        File.WriteAllText(sSetup, mShipped.Replace("local=\"true\" ", "local=\"false\" ").Replace("port=\"9000\"", "port=\"" + mPort + "\""));
    }

    public void Dispose()
    {
        Singleton<Service>.Instance.Close();
        mListener.Stop();
        Application.RegisterLogCallback(null);
        File.WriteAllText(sSetup, mShipped);
        // Init runs again after the shipped file is back, so later tests do not keep the rewritten
        // settings.
        Singleton<SettingManager>.Instance.Init();
        mLocal.Dispose();
    }

    // Hands out at most 3 bytes a read, as a frame arriving in parts.
    class Trickle : MemoryStream
    {
        public Trickle(byte[] data) : base(data) { }
        public override int Read(byte[] buffer, int offset, int count) { return base.Read(buffer, offset, Math.Min(count, 3)); }
        public override int Read(Span<byte> buffer) { return base.Read(buffer.Slice(0, Math.Min(buffer.Length, 3))); }
    }

    static void Reply(Stream stream, CmdCode code, object msg)
    {
        // A frame is an 8-byte header followed by the message body, as the byte check at the end
        // of this file shows by skipping 8.
        byte[] frame = Service.Frame((int)code, msg);
        stream.Write(frame, 0, frame.Length);
    }

    static T Next<T>(Stream stream, CmdCode code)
    {
        // ReadFrame returns null once the stream ends.
        CNetRecvMsg msg = Service.ReadFrame(stream);
        Assert.Equal(code, (CmdCode)msg.m_nMsgID);
        return msg.DeSerializeProtocol<T>();
    }

    /// <summary>
    /// A bag item of type 3101 with count 1 and the given ID.
    /// </summary>
    static Item BagItem(long id)
    {
        Item item = new Item();
        item.id = id;
        item.modelId = 3101;
        item.count = 1;
        return item;
    }

    [Fact]
    public void FrameRoundTripKeepsZeroMinusOneAndEmptyListsAndJoinsAFrameInParts()
    {
        S2CLoginNotify notify = new S2CLoginNotify();
        // level is set to 0 on purpose, to check that a zero survives the round trip.
        notify.guild = new Guild();
        notify.guild.level = 0;
        S2CCommontMsg result = new S2CCommontMsg();
        result.cmdCode = -1;
        // A message with no field set is framed as its header alone.
        Trickle stream = new Trickle(Service.Frame(1007, notify).Concat(Service.Frame(1001, result)).Concat(Service.Frame(7001, new C2SEnterShop())).ToArray());

        S2CLoginNotify back = Next<S2CLoginNotify>(stream, CmdCode.GAME_PRIME_LOGIN_CONFIM);
        Assert.Equal(0, back.guild.level);
        // guildId was never set, and it reads back as -1.
        Assert.Equal(-1L, back.guild.guildId);
        Assert.Equal(0, back.allItemCount);
        Assert.Empty(back.figthHeros);
        Assert.Empty(back.equipItems);
        Assert.Equal(-1, Next<S2CCommontMsg>(stream, CmdCode.COMMON_RESULT).cmdCode);
        // The third frame has a header and no body.
        Assert.Empty(Service.ReadFrame(stream).m_Data);
        // After the last frame the stream is at its end, and ReadFrame gives null.
        Assert.Null(Service.ReadFrame(stream));
    }

    // The game server's part of the login; each request is noted with what it carried.
    void ServeLogin(int roleNum, ConcurrentQueue<string> requests)
    {
        // Serves one connection and reads frames until the client closes it. Codes not listed get
        // no reply.
        using (TcpClient client = mListener.AcceptTcpClient())
        {
            Stream s = client.GetStream();
            CNetRecvMsg msg;
            while ((msg = Service.ReadFrame(s)) != null)
            {
                switch ((CmdCode)msg.m_nMsgID)
                {
                    case CmdCode.PLAT_LOGIN:
                        requests.Enqueue("PLAT_LOGIN");
                        // The client sends this token, t9, with each later request that carries
                        // one.
                        Reply(s, CmdCode.PLAT_LOGIN, new S2CLogin { token = "t9" });
                        break;
                    case CmdCode.GAME_CHECK_START:
                        requests.Enqueue("GAME_CHECK_START " + msg.DeSerializeProtocol<C2SToken>().token);
                        // The area ID 2 from this reply is sent back in the login check.
                        Reply(s, CmdCode.GAME_CHECK_START, new S2CLoginServerCheck { maxServerId = 2, area = new AreaInfo { id = 2 } });
                        break;
                    case CmdCode.AREA_LIST:
                        requests.Enqueue("AREA_LIST " + msg.DeSerializeProtocol<C2SToken>().token);
                        Reply(s, CmdCode.AREA_LIST, new S2CAreaList { areas = { new AreaInfo { id = 1 }, new AreaInfo { id = 2 } } });
                        break;
                    case CmdCode.GAME_PRIME_LOGIN_CHECK:
                        C2SCheckLogin check = msg.DeSerializeProtocol<C2SCheckLogin>();
                        requests.Enqueue("GAME_PRIME_LOGIN_CHECK " + check.token + " " + check.areaId);
                        // roleNum 0 answers with guild ID 0, which makes the client create a hero
                        // and a guild first; otherwise the reply gives guild ID 7.
                        Reply(s, CmdCode.GAME_PRIME_LOGIN_CHECK, new S2CCheckLogin { guildId = roleNum > 0 ? 7 : 0, roleNum = roleNum });
                        break;
                    case CmdCode.GAME_CREATE_HERO:
                        requests.Enqueue("GAME_CREATE_HERO " + msg.DeSerializeProtocol<C2SHeroCreate>().heroTypeId);
                        // Hero creation is acknowledged by a common result that carries the
                        // request's code, not by a reply of its own type.
                        Reply(s, CmdCode.COMMON_RESULT, new S2CCommontMsg { cmdCode = (int)CmdCode.GAME_CREATE_HERO });
                        break;
                    case CmdCode.GAME_CREATE_GUILD:
                        requests.Enqueue("GAME_CREATE_GUILD");
                        // The new guild's ID 7 is the one the client then logs in with.
                        Reply(s, CmdCode.GAME_CREATE_GUILD, new S2CGuildCreate { guildId = 7 });
                        break;
                    case CmdCode.GAME_PRIME_LOGIN:
                        requests.Enqueue("GAME_PRIME_LOGIN " + msg.DeSerializeProtocol<C2SGuildLogin>().guildId);
                        // allItemCount is 12, for bag items only; the one equipped item comes in
                        // the same notify.
                        S2CLoginNotify notify = new S2CLoginNotify { guild = new Guild { guildId = 7, money1 = 1200, fightHeroId1 = 1 }, allItemCount = 12 };
                        notify.figthHeros.Add(new Hero { @base = new HeroBase { miniId = 1, guildId = 7, tableId = 1001, level = 3 } });
                        notify.allNotFigthHeroBases.Add(new HeroBase { miniId = 2, guildId = 7, tableId = 1002, level = 1 });
                        notify.equipItems.Add(new Item { id = 11, modelId = 2001, count = 1, heroMiniId = 1 });
                        Reply(s, CmdCode.GAME_PRIME_LOGIN_CONFIM, notify);
                        // A common result for the login follows the notify.
                        Reply(s, CmdCode.COMMON_RESULT, new S2CCommontMsg { cmdCode = (int)CmdCode.GAME_PRIME_LOGIN });
                        break;
                    case CClientSendMessage.ITEM_STORE_LIST:
                        C2SItemList page = msg.DeSerializeProtocol<C2SItemList>();
                        requests.Enqueue("ITEM_STORE_LIST " + page.page + " " + page.pageCount);
                        S2CItemList items = new S2CItemList();
                        // With pageCount 10, page 1 gives IDs 100 to 109 and page 2 gives 110 and
                        // 111, stopping at 12 items.
                        for (int i = (page.page - 1) * page.pageCount; i < Math.Min(12, page.page * page.pageCount); i++)
                            items.items.Add(BagItem(100 + i));
                        Reply(s, CClientSendMessage.ITEM_STORE_LIST, items);
                        break;
                }
            }
        }
    }

    [Theory]
    [InlineData(0, new[] { "GAME_CREATE_HERO 1001", "GAME_CREATE_GUILD" })]
    [InlineData(1, new string[0])]
    public void LoginCreatesAMissingRoleAndSocietyThenLoadsTheAccountAndItsBagPages(int roleNum, string[] creates)
    {
        // A concurrent queue is used because the server thread adds to it while the test thread
        // later reads it.
        ConcurrentQueue<string> requests = new ConcurrentQueue<string>();
        Thread server = new Thread(() => ServeLogin(roleNum, requests));
        // A background thread does not keep the test process alive if it is still waiting to
        // accept.
        server.IsBackground = true;
        server.Start();

        Assert.True(MainController.Start());
        // Runs up to 500 frames with a 5 ms sleep each, so the server thread can answer. It stops
        // once the guild holds all 13 items (12 bag items and 1 equipped) and the world state has
        // settled with no transform.
        for (int i = 0; i < 500 && (GameWorld.MyGuild == null || GameWorld.MyGuild.ItemList.Count < 13 || StateTransform.IsTransform
            || Singleton<StateManager>.Instance.GetStateType() != StateManager.StateDefine.STATE_WORLD); i++)
        {
            LocalTests.Frame();
            Thread.Sleep(5);
        }

        // The create requests come between the login check and the guild login, and only when
        // roleNum is 0.
        List<string> expected = new List<string> { "PLAT_LOGIN", "GAME_CHECK_START t9", "AREA_LIST t9", "GAME_PRIME_LOGIN_CHECK t9 2" };
        expected.AddRange(creates);
        expected.AddRange(new[] { "GAME_PRIME_LOGIN 7", "ITEM_STORE_LIST 1 10", "ITEM_STORE_LIST 2 10" });
        Assert.Equal(expected, requests.ToList());
        Assert.Equal(StateManager.StateDefine.STATE_WORLD, Singleton<StateManager>.Instance.GetStateType());
        GameGuild guild = GameWorld.MyGuild;
        Assert.Equal(7, guild.GlobalID);
        Assert.Equal(1200, guild.Money1);
        // 1001 comes from the fight heroes and 1002 from the other hero bases; sorting makes the
        // check independent of their order.
        Assert.Equal(new[] { 1001, 1002 }, guild.GetAllHeroList().Select(h => h.TableID).OrderBy(t => t));
        Assert.Equal(13, guild.ItemList.Count);
        // Item 11 is worn by hero 1, and 111 is the last bag item from page 2.
        Assert.Equal(1, guild.GetItem(11).RoleID);
        Assert.Equal(3101, guild.GetItem(111).ItemID);
    }

    [Fact]
    public void AClosedOrFailedConnectionIsLoggedAndFramesGoOn()
    {
        ConcurrentQueue<string> errors = new ConcurrentQueue<string>();
        // Only error logs that start with "Service" are collected.
        Application.RegisterLogCallback((text, stack, type) => { if (type == LogType.Error && text.StartsWith("Service")) errors.Enqueue(text); });
        // Accepts one connection and closes it at once. The SocketException is caught for the case
        // where the listener stops before anyone connects.
        Thread server = new Thread(() => { try { mListener.AcceptTcpClient().Close(); } catch (SocketException) { } });
        server.IsBackground = true;
        server.Start();

        Assert.True(MainController.Start());
        for (int i = 0; i < 200 && errors.IsEmpty; i++)
        {
            LocalTests.Frame();
            Thread.Sleep(5);
        }
        // Exactly one error is logged for the closed connection.
        Assert.Equal("Service: connection lost: the server closed the connection", Assert.Single(errors));

        Singleton<Service>.Instance.Close();
        // With the listener stopped, the next start cannot connect at all.
        mListener.Stop();
        Assert.True(MainController.Start());
        for (int i = 0; i < 10; i++)
            LocalTests.Frame();
        // The connection error names the address and port it tried.
        Assert.StartsWith("Service: cannot connect to 127.0.0.1:" + mPort, errors.Last());
        // With no connection, the game stays in the guide state.
        Assert.Equal(StateManager.StateDefine.STATE_GUIDE, Singleton<StateManager>.Instance.GetStateType());
    }

    [Fact]
    public void EachSendPutsItsArgumentsIntoItsMessage()
    {
        // No MainController.Start here: settings and the async thread are set up directly before
        // connecting.
        Singleton<SettingManager>.Instance.Init();
        Singleton<AsynThread>.Instance.Init();
        Assert.True(Singleton<Service>.Instance.Connect("127.0.0.1", mPort));
        using TcpClient client = mListener.AcceptTcpClient();
        Stream s = client.GetStream();
        ActorItem item = ActorItem.CreateItem();
        item.IndexID = 11;
        ActorItem gem = ActorItem.CreateItem();
        gem.IndexID = 12;
        GameHero hero = (GameHero)GameActor.CreateGameActor(ACTOR_TYPE.TYPE_PLAYER);
        hero.RoleID = 3;
        List<MailBase> mails = new List<MailBase> { new MailBase(), new MailBase() };
        // The mail list's reply sets the ids.
        typeof(MailBase).GetProperty("Id").SetValue(mails[0], 40L);
        typeof(MailBase).GetProperty("Id").SetValue(mails[1], 41L);

        // The sends run in this order, and the loop below reads the frames back in the same order.
        CClientSendMessage.SendItemStoreList(2, 10);
        CClientSendMessage.SendItemUnEquip(item, hero);
        CClientSendMessage.SendItemIntensify(item);
        CClientSendMessage.SendItemInlay(item, gem);
        CClientSendMessage.SendItemInlayReplace(item, 5001);
        CClientSendMessage.SendItemDecom(item);
        CClientSendMessage.SendItemIndentify(item);
        CClientSendMessage.SendItemUse(item);
        CClientSendMessage.SendItemUse(item, hero);
        CClientSendMessage.SendShopItemBuy(4001, 3);
        CClientSendMessage.SendFindMailList(e_type_MAIL.MAIL_TYPE_SYSTEM, 1, 10);
        CClientSendMessage.SendGetMailDetail(mails[0]);
        CClientSendMessage.SendGetAttachment(mails[1]);
        CClientSendMessage.SendPlayerMail(new GameGuild { GlobalID = 100001024 }, "title", "text");
        CClientSendMessage.SendGmMail("help", e_type_GM_MAIL.MAIL_REPORT);
        CClientSendMessage.SendDeleteMail(mails);

        (CmdCode, object)[] expected =
        {
            (CClientSendMessage.ITEM_STORE_LIST, new C2SItemList { page = 2, pageCount = 10 }),
            (CmdCode.ITEM_UNLOAD, new C2SItemOperate { itemId = 11, heroMiniId = 3 }),
            (CmdCode.ITEM_STRONGHOLD_EQUIP, new C2SItemOperate { itemId = 11 }),
            (CmdCode.ITEM_INLAY_GEM, new C2SItemInlay { itemId = 11, gemId = 12 }),
            (CmdCode.ITEM_INLAY_REPICK_GEM, new C2SItemInlayReplace { itemId = 11, gemItemId = 5001 }),
            (CmdCode.ITEM_RESOLVE, new C2SItemOperate { itemId = 11 }),
            (CmdCode.ITEM_IDENTIFY, new C2SItemOperate { itemId = 11 }),
            (CmdCode.ITEM_USE, new C2SItemOperate { itemId = 11 }),
            (CmdCode.ITEM_USE, new C2SItemOperate { itemId = 11, heroMiniId = 3 }),
            (CmdCode.SHOP_ITEM_BUY, new C2SShopItemBuy { itemId = 4001, itemNum = 3 }),
            (CmdCode.MAIL_QUERY_ALL, new C2SMailList { mailType = (int)e_type_MAIL.MAIL_TYPE_SYSTEM, page = 1, pageCount = 10 }),
            (CmdCode.MAIL_READ, new C2SMailId { mailId = 40 }),
            (CmdCode.MAIL_EXTRACT_ATTACHMENT, new C2SMailId { mailId = 41 }),
            (CmdCode.MAIL_SEND_PLAYER, new C2SMailSendPlayer { guildId = 100001024, title = "title", content = "text" }),
            (CmdCode.MAIL_SEND_GM, new C2SMailSendGm { content = "help", type = (int)e_type_GM_MAIL.MAIL_REPORT }),
            (CmdCode.MAIL_DELETE, new C2SMailDelete { mailIds = { 40, 41 } }),
        };
        // Each frame must carry the expected code, and its body must equal the bytes Service.Frame
        // makes for the expected message, which compares every field at once.
        foreach ((CmdCode code, object msg) in expected)
        {
            CNetRecvMsg sent = Service.ReadFrame(s);
            Assert.Equal(code, (CmdCode)sent.m_nMsgID);
            Assert.Equal(Service.Frame((int)code, msg).Skip(8), sent.m_Data);
        }
    }
}
