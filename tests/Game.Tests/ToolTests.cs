/*
 * Puts test screens and tools into a running game, drives them with clicks, key presses and
 * frames, and reads the results from UI labels, drawn GUI text, message-handler events or a local
 * HTTP listener. Open loads a prefab from Resources/Assets/UI/Test under the UI root and names the
 * instance after the prefab, so that StartTests.Find paths match. It then runs a frame so the tool
 * has started. Static tables and MsgHandler events that a test changes are restored afterwards,
 * since later tests share them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading.Tasks;
using LitJson;
using UnityEngine;
using Xunit;

/// <summary>
/// The test screens and tools, put into the scene after a new game as the player's add command
/// does. The save folder and start-up are LocalTests'.
/// </summary>
public class ToolTests : IDisposable
{
    readonly LocalTests mLocal = new LocalTests();

    public void Dispose()
    {
        mLocal.Dispose();
    }

    static void Open(string prefab)
    {
        // Renaming drops the "(Clone)" suffix of the instance so paths can use the prefab name.
        NGUITools.AddChild(GameWorld.uiRoot, (GameObject)Resources.Load("Assets/UI/Test/" + prefab)).name = prefab;
        LocalTests.Frame();
    }

    static void Click(string path)
    {
        // The path is passed as the assert message, so a failed click names the object.
        Assert.True(UICamera.Click(StartTests.Find(path)), path);
    }

    static string Text(string path)
    {
        return StartTests.Find(path).GetComponent<UILabel>().text;
    }

    [Fact]
    public void ItemShopShowsThirtyItemsAPageAndStaysWithinItsPages()
    {
        LocalTests.StartGame();
        // With more items to make 61, and one without an id (not shown): three pages.
        int table = CSVItem.CSVDataBase_Items.Count;
        // The loop adds rows until the dictionary holds 62 entries. The last row, at i = 61, gets
        // id 0 and is left out, leaving 61 shown: pages of 30, 30 and 1, hence "1/3".
        for (int i = table; i <= 61; i++)
            CSVItem.CSVDataBase_Items.Add(90000 + i, new CSVItem { id = i < 61 ? 90000 + i : 0, strname = "x" });
        try
        {
            Open("TestItemShop");
            Transform cells = StartTests.Find("TestItemShop/cellParent").transform;
            Assert.Equal("1/3", Text("TestItemShop/label_page"));
            Assert.Equal(30, cells.childCount);
            // The third next click from page 1 tries to go past page 3. The label staying at "3/3"
            // checks the upper bound, and the lone cell there is 90060.
            Click("TestItemShop/btn_nextPage");
            Click("TestItemShop/btn_nextPage");
            Click("TestItemShop/btn_nextPage");
            Assert.Equal("3/3", Text("TestItemShop/label_page"));
            Assert.Equal(1, cells.childCount);
            Assert.Equal("90060", cells.GetChild(0).Find("label_id").GetComponent<UILabel>().text);
            Click("TestItemShop/btn_prePage");
            Assert.Equal("2/3", Text("TestItemShop/label_page"));
            Assert.Equal(30, cells.childCount);
            Assert.Equal("90030", cells.GetChild(0).Find("label_id").GetComponent<UILabel>().text);
            Click("TestItemShop/btn_back");
            Assert.Null(StartTests.Find("TestItemShop"));
        }
        finally
        {
            // Exactly the added keys are removed, even after a failed assert, because CSVItem's
            // dictionary is static.
            for (int i = table; i <= 61; i++)
                CSVItem.CSVDataBase_Items.Remove(90000 + i);
        }
    }

    [Fact]
    public void RaidScreenListsEveryRaidAndShowsTheClickedOnesInfo()
    {
        LocalTests.StartGame();
        Open("TestRaid");

        // There is one cell per raid. The cell for raid 4 is named raid4, and clicking it fills
        // the info label with that raid's GetInfo text.
        Assert.Equal(Raid.GetAllRaidList().Count, StartTests.Find("TestRaid/cellParent").transform.childCount);
        Assert.Equal(Raid.GetRaidByID(4).RaidName, Text("TestRaid/cellParent/raid4/label_raidName"));
        Click("TestRaid/cellParent/raid4");
        Assert.Equal(Raid.GetRaidByID(4).GetInfo(), Text("TestRaid/info/label_raidInfo"));
        Click("TestRaid/btn_back");
        Assert.Null(StartTests.Find("TestRaid"));
    }

    [Fact]
    public async Task DeviceInfoPostCarriesTheDeviceAndGameFactsAndAFailedPostIsLogged()
    {
        Program.LoadFirstScene();
        EngineLoop.RunFrame(0.1f);
        GameWorld.main.gameObject.AddComponent<DeviceInfoCatch>();
        Assert.True(Directory.Exists(Path.Combine(Application.persistentDataPath, "Log")));
        // Port 0 lets the operating system pick a free port. The port is read and released at once
        // so the HttpListener can take it.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
        probe.Stop();
        // deviceInfoCatchUrl is a private instance field of the SettingManager singleton.
        // Reflection points the post at the local listener.
        typeof(SettingManager).GetField("deviceInfoCatchUrl", BindingFlags.Instance | BindingFlags.NonPublic)
            .SetValue(Singleton<SettingManager>.Instance, url + "deviceinfo");
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add(url);
        listener.Start();
        // The wait for a request is started before the post, and WaitAsync caps it at 10 s so a
        // missing request cannot hang the run.
        Task<HttpListenerContext> arriving = listener.GetContextAsync();

        DeviceInfoCatch.PostDeviceInfoToServer();

        HttpListenerContext arrived = await arriving.WaitAsync(TimeSpan.FromSeconds(10));
        // The body has the form data=<url-encoded JSON>. Stripping the prefix and decoding gives
        // an object with 35 fields; a few are compared with the device and game values.
        string body = new StreamReader(arrived.Request.InputStream).ReadToEnd();
        // Closing the response answers the client so its request completes.
        arrived.Response.Close();
        Assert.Equal("POST", arrived.Request.HttpMethod);
        JsonData data = JsonMapper.ToObject(WebUtility.UrlDecode(body.Substring("data=".Length)));
        Assert.Equal(35, data.Count);
        Assert.Equal(SystemInfo.deviceUniqueIdentifier, (string)data["deviceUniqueIdentifier"]);
        Assert.Equal("" + DataManager.GameStartCount, (string)data["StartCount"]);
        Assert.Equal("" + DataManager.GamePlayerLevel, (string)data["GameLevel"]);
        Assert.Equal("" + Environment.ProcessorCount, (string)data["processorCount"]);

        // With no one listening, the failure is logged as a warning.
        listener.Stop();
        string warning = null;
        // The callback keeps only warnings. Because the failed post ends in its own time, the loop
        // sleeps and runs frames up to 200 times, about 4 s of sleep in all.
        Application.RegisterLogCallback((condition, stack, type) => warning = type == LogType.Warning ? condition : warning);
        DeviceInfoCatch.PostDeviceInfoToServer();
        for (int i = 0; i < 200 && warning == null; i++)
        {
            System.Threading.Thread.Sleep(20);
            EngineLoop.RunFrame(0.1f);
        }
        Assert.StartsWith("PostToLocalServer ERROR: ", warning);
    }

    [Fact]
    public void ShowFPSDrawsTheFrameRateOfTheLastSecond()
    {
        new GameObject("fps").AddComponent<ShowFPS>();
        // Eleven frames of 0.1 s carry the loop past one second of time. The only text drawn is
        // then the 10 frames of that second, shown with one decimal.
        for (int i = 0; i < 11; i++)
            EngineLoop.RunFrame(0.1f);
        Assert.Equal(new[] { "FPS: 10.0" }, EngineLoop.DrawGUI());
    }

    // Key B plays the recorded lines on the object's actor in order: a negative waypoint is where
    // the actor stands, a turn without speed turns at 90, short, unknown and hit lines do nothing;
    // with no actor (no RoleController) key B only says so.
    [Fact]
    public void NetEventPlayKeyBSendsEachRecordedEventInOrder()
    {
        GameHero hero = LocalTests.StartGame();
        GameObject go = new GameObject("actor");
        go.transform.position = new Vector3(3, 0, 4);
        TestNetEventPlay play = go.AddComponent<TestNetEventPlay>();
        // This first frame starts the component before key B is pressed.
        LocalTests.Frame();
        EngineLoop.PressKey(KeyCode.B);
        LocalTests.Frame();
        Assert.Equal("gameActor为null，请检查后再测试！", Text("MessageBox/lblMsg"));

        // The private actor field is set by reflection to the new game's hero, so the events are
        // sent as that hero.
        typeof(TestNetEventPlay).GetField("actor", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(play, hero);
        // With the object at (3,0,4), every position the handlers receive is (300,400). This
        // covers the mov line's negative waypoint and the point sent with turn, skill and play:
        // 100 server units per metre on x and z.
        play.eventParamList.AddRange(new[] { "mov,10,20,-1,5,7", "turn,45", "turn", "skill,10012,2", "skill,1",
            "play,7,3", "hit,1", "jump,1", "", "Mov,1,1" });
        string got = "";
        MsgHandler h = Singleton<MsgHandler>.Instance;
        // Every handler appends to one string, so the final assert checks which events fired, with
        // what values and in what order. "True" marks an event that carried the hero.
        Action<List<ServerPoint>, GameActor> move = (l, a) => got += (a == hero) + " mov " + string.Join("", l) + ";";
        Action<GameActor, int, ServerPoint, int> turn = (a, angle, p, speed) => got += "turn " + angle + " " + p + " " + speed + ";";
        Action<SingHandleData> skill = d => got += (d.SingActor == hero) + " skill " + d.skillId + " " + d.skillLevel + " " + d.point + " " + d.angle.angle + ";";
        Action<GameActor, int, int, ServerPoint, ServerAngle> anim = (a, id, loops, p, angle) => got += "play " + id + " " + loops + " " + p + ";";
        h.RoleMove += move; h.ActorTurnDirection += turn; h.AttackSingResult += skill; h.AnimationPlayResult += anim;
        EngineLoop.PressKey(KeyCode.B);
        LocalTests.Frame();
        // The handlers are removed straight after the frame because MsgHandler is a singleton
        // shared with later tests.
        h.RoleMove -= move; h.ActorTurnDirection -= turn; h.AttackSingResult -= skill; h.AnimationPlayResult -= anim;
        Assert.Equal("True mov (10,20)(300,400);turn 45 (300,400) 90;True skill 10012 2 (300,400) 0;play 7 3 (300,400);", got);
    }
}
