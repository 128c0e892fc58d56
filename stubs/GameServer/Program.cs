// Stand-in for the game server (networked mode): listens on a port, prints each request and answers from a script file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.Json;
using System.Threading;
using Proto_JavaNet;

/// <summary>
/// Usage: GameServer &lt;port&gt; &lt;script&gt;. Frames as Service does. It holds no answers of its own;
/// the script, one line each (blank and # lines skipped), gives them:
///   send &lt;code&gt; &lt;class&gt; &lt;json&gt;              pushed to each new connection, in script order
///   wait &lt;seconds&gt;                          pause before the next push
///   on &lt;code&gt; send &lt;code&gt; &lt;class&gt; &lt;json&gt;    sent for every request of the first code, in order
/// A code is a CmdCode name or number, a class a Proto_JavaNet message, the json its fields.
/// Each request is printed as "&lt;- code class json" (decoded by its C2S class), each answer "-&gt; ...".
/// </summary>
public static class Program
{
    // The C2S class of each request the client sends.
    static readonly Dictionary<CmdCode, Type> sRequests = new Dictionary<CmdCode, Type>
    {
        { CmdCode.PLAT_LOGIN, typeof(C2SLogin) }, { CmdCode.GAME_CHECK_START, typeof(C2SToken) },
        { CmdCode.AREA_LIST, typeof(C2SToken) }, { CmdCode.GAME_PRIME_LOGIN_CHECK, typeof(C2SCheckLogin) },
        { CmdCode.GAME_CREATE_HERO, typeof(C2SHeroCreate) }, { CmdCode.GAME_CREATE_GUILD, typeof(C2SGuildCreate) },
        { CmdCode.GAME_PRIME_LOGIN, typeof(C2SGuildLogin) }, { CClientSendMessage.ITEM_STORE_LIST, typeof(C2SItemList) },
        { CmdCode.PRIME_SET_FIGTH_HERO, typeof(C2SSetFithtHero) }, { CmdCode.HERO_SKILL_LEARN, typeof(C2SHeroSkillLearn) },
        { CmdCode.HERO_SKILL_RESET, typeof(C2SHeroSkillReset) }, { CmdCode.HERO_SKILL_SET_POS, typeof(C2SSetHeroSkillPos) },
        { CmdCode.PK_NOTIFY_PK_TASKS, typeof(C2STaskList) }, { CmdCode.ITEM_EQUIP, typeof(C2SItemEquip) },
        { CmdCode.ITEM_EQUIP_AUTO, typeof(C2SItemEquipAuto) }, { CmdCode.ITEM_SELL, typeof(C2SItemSell) },
        { CmdCode.ITEM_COMPOSITEN, typeof(C2SItemCompositen) }, { CmdCode.ITEM_CLEAN_NEW_TAG, typeof(C2SCleanItemNewTag) },
        { CmdCode.ITEM_UNLOAD, typeof(C2SItemOperate) }, { CmdCode.ITEM_STRONGHOLD_EQUIP, typeof(C2SItemOperate) },
        { CmdCode.ITEM_RESOLVE, typeof(C2SItemOperate) }, { CmdCode.ITEM_IDENTIFY, typeof(C2SItemOperate) },
        { CmdCode.ITEM_USE, typeof(C2SItemOperate) }, { CmdCode.ITEM_INLAY_GEM, typeof(C2SItemInlay) },
        { CmdCode.ITEM_INLAY_REPICK_GEM, typeof(C2SItemInlayReplace) }, { CmdCode.ENTER_SHOP, typeof(C2SEnterShop) },
        { CmdCode.SHOP_ITEM_BUY, typeof(C2SShopItemBuy) }, { CmdCode.MAIL_QUERY_ALL, typeof(C2SMailList) },
        { CmdCode.MAIL_READ, typeof(C2SMailId) }, { CmdCode.MAIL_EXTRACT_ATTACHMENT, typeof(C2SMailId) },
        { CmdCode.MAIL_SEND_PLAYER, typeof(C2SMailSendPlayer) }, { CmdCode.MAIL_SEND_GM, typeof(C2SMailSendGm) },
        { CmdCode.MAIL_DELETE, typeof(C2SMailDelete) }, { CmdCode.MAIL_EXTRACT_ATTACHMENT_BY_TYPE, typeof(C2SMailExtractByType) },
        { CmdCode.MAIL_GET_NUM_BY_TYPE, typeof(C2SMailNum) }, { CmdCode.CHEAT_ADD_ITEM, typeof(C2SCheatAddItem) },
        { CmdCode.BATTLE_ENTER_ROOM, typeof(C2SEnterRoom) }, { CmdCode.BATTLE_LOAD_FINISH, typeof(C2SBattleLoadFinish) },
        { CmdCode.BATTLE_BATTLE_SYNC, typeof(C2SBattleSync) }, { CmdCode.BATTLE_LEAVE, typeof(C2SBattleLeave) },
        { CmdCode.BATTLE_ANIMATION_DAMAGE_NOTIFY, typeof(C2SBattleEvent) }, { CmdCode.BATTLE_TRIGGER_NOTIFY, typeof(C2SBattleAreaTrigger) },
        { CmdCode.BATTLE_ROLE_EXIT, typeof(C2SBrokenDestroyed) },
    };

    static readonly JsonSerializerOptions sJson = new JsonSerializerOptions { IncludeFields = true };

    // A script line: a push (Request null, or Wait > 0) or the answer to a request code.
    class Line
    {
        public CmdCode? Request;
        public float Wait;
        public CmdCode Code;
        public object Msg;
        public string Text;
    }

    static int Main(string[] args)
    {
        if (args.Length != 2)
        {
            Console.WriteLine("usage: GameServer <port> <script>");
            return 1;
        }
        List<Line> script = new List<Line>();
        string[] lines = File.ReadAllLines(args[1]);
        for (int i = 0; i < lines.Length; i++)
        {
            try
            {
                Line line = Parse(lines[i].Trim());
                if (line != null)
                    script.Add(line);
            }
            catch (Exception ex)
            {
                Console.WriteLine(args[1] + ":" + (i + 1) + ": " + ex.Message);
                return 1;
            }
        }
        TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
        listener.Start();
        Console.WriteLine("listening on " + listener.LocalEndpoint);
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            Thread thread = new Thread(() => Serve(client, script));
            thread.IsBackground = true;
            thread.Start();
        }
    }

    static Line Parse(string text)
    {
        if (text.Length == 0 || text.StartsWith("#"))
            return null;
        string[] words = text.Split((char[])null, 2, StringSplitOptions.RemoveEmptyEntries);
        Line line = new Line();
        if (words[0] == "wait")
        {
            line.Wait = float.Parse(words[1], CultureInfo.InvariantCulture);
            return line;
        }
        if (words[0] == "on")
        {
            words = words[1].Split((char[])null, 2, StringSplitOptions.RemoveEmptyEntries);
            line.Request = Code(words[0]);
            words = words[1].Split((char[])null, 2, StringSplitOptions.RemoveEmptyEntries);
        }
        if (words[0] != "send")
            throw new FormatException("expected send, wait or on: " + text);
        words = words[1].Split((char[])null, 3, StringSplitOptions.RemoveEmptyEntries);
        line.Code = Code(words[0]);
        Type type = typeof(CmdCode).Assembly.GetType("Proto_JavaNet." + words[1]);
        if (type == null)
            throw new FormatException("no message class " + words[1]);
        line.Text = words[0] + " " + words[1] + " " + (words.Length > 2 ? words[2] : "{}");
        line.Msg = JsonSerializer.Deserialize(words.Length > 2 ? words[2] : "{}", type, sJson);
        return line;
    }

    static CmdCode Code(string text)
    {
        CmdCode code;
        if (!Enum.TryParse(text, out code))
            throw new FormatException("no code " + text);
        return code;
    }

    static void Serve(TcpClient client, List<Line> script)
    {
        Console.WriteLine("connected " + client.Client.RemoteEndPoint);
        NetworkStream stream = client.GetStream();
        object sending = new object();
        Thread pushes = new Thread(() =>
        {
            foreach (Line line in script)
            {
                if (line.Wait > 0)
                    Thread.Sleep((int)(line.Wait * 1000));
                else if (line.Request == null)
                    Send(stream, sending, line);
            }
        });
        pushes.IsBackground = true;
        pushes.Start();
        try
        {
            CNetRecvMsg msg;
            while ((msg = Service.ReadFrame(stream)) != null)
            {
                CmdCode code = (CmdCode)msg.m_nMsgID;
                Type type;
                if (sRequests.TryGetValue(code, out type))
                {
                    object request = ProtoBuf.Serializer.NonGeneric.Deserialize(type, new MemoryStream(msg.m_Data));
                    Console.WriteLine("<- " + code + " " + type.Name + " " + JsonSerializer.Serialize(request, type, sJson));
                }
                else
                {
                    Console.WriteLine("<- " + code + " (" + msg.m_Data.Length + " bytes)");
                }
                foreach (Line line in script)
                {
                    if (line.Request == code)
                        Send(stream, sending, line);
                }
            }
        }
        catch (IOException)
        {
        }
        client.Close();
        Console.WriteLine("disconnected");
    }

    static void Send(NetworkStream stream, object sending, Line line)
    {
        byte[] frame = Service.Frame((int)line.Code, line.Msg);
        lock (sending)
        {
            try
            {
                stream.Write(frame, 0, frame.Length);
            }
            catch (Exception ex) when (ex is IOException || ex is ObjectDisposedException)
            {
                return;
            }
        }
        Console.WriteLine("-> " + line.Text);
    }
}
