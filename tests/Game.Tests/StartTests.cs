/*
 * Exercises start-up and the first scene, driving it with simulated key presses, clicks and frames
 * at a fixed step. Some tests call MainController.Start directly to check the settings, asset
 * table, tables and text it loads; others build the scene through StartGame. Find and
 * ActiveChildren both look under GameWorld.uiRoot, and ToolTests reuses Find. Dispose runs up to
 * 100 frames while a state transform is still going, then destroys the UI root, so the next test
 * starts without this one's views or their message subscriptions.
 */
using UnityEngine;
using Xunit;

public class StartTests : System.IDisposable
{
    /// <summary>
    /// Every RunFrame call in this class uses this step of about 0.0167 s, so behaviour that counts
    /// frames is the same on each run.
    /// </summary>
    const float FRAME = 1f / 60;

    /// <summary>
    /// The first scene as the player builds it: Main with its debug buttons, one frame run.
    /// </summary>
    public void Dispose()
    {
        // A transform left running would move the next test's new game on.
        for (int i = 0; i < 100 && StateTransform.IsTransform; i++)
            EngineLoop.RunFrame(FRAME);
        // The home view unsubscribes from MsgHandler (a singleton the next test shares) when destroyed.
        Object.DestroyImmediate(GameWorld.uiRoot);
    }

    static Main StartGame()
    {
        // The engine loop is reset first. One frame is run after loading so the scene's components
        // have had an update before the test presses keys or clicks.
        EngineLoop.Reset();
        Main main = Program.LoadFirstScene();
        EngineLoop.RunFrame(FRAME);
        return main;
    }

    internal static GameObject Find(string path)
    {
        // Returns null rather than throwing for an absent path. This lets tests assert that a view
        // has closed as well as click views that exist.
        Transform t = GameWorld.uiRoot.transform.Find(path);
        return t == null ? null : t.gameObject;
    }

    static int ActiveChildren(string name)
    {
        int count = 0;
        foreach (Transform child in GameWorld.uiRoot.transform)
        {
            // Only direct children of the UI root are counted, and only when active themselves. A
            // hidden dialog still in the hierarchy therefore counts as zero.
            if (child.name == name && child.gameObject.activeSelf)
                count++;
        }
        return count;
    }

    [Fact]
    public void StartLoadsSettingsAssetsAndTables()
    {
        EngineLoop.Reset();
        // The tables are emptied and the training maximum zeroed first, so the asserts below pass
        // only if Start reloaded them; the 10 must come from the settings, not from an earlier
        // test.
        CSVSetting.CSVDataBase_Settings.Clear();
        CSVHero.CSVDataBase_Heros.Clear();
        SettingManager.TRAININT_TIME_MAX = 0;

        Assert.True(MainController.Start());

        Assert.True(SettingManager.Local);
        Assert.Equal("127.0.0.1", SettingManager.PlatformIp);
        Assert.Equal("MessageDialog", Singleton<AssetManager>.Instance.GetAssetInfo((int)eUIView.MessageDialog).assetName);
        Assert.NotEmpty(CSVHero.CSVDataBase_Heros);
        Assert.Equal(10, SettingManager.TRAININT_TIME_MAX);
        Assert.True(GameWorld.IsInitTableData);
        Assert.Equal(StateManager.StateDefine.STATE_GUIDE, Singleton<StateManager>.Instance.GetStateType());
        Assert.Equal("Quit the game?", Singleton<GameText>.Instance.GetText(eGameText.Msg_C_Ask_Quit_Game));
    }

    [Fact]
    public void AnAssetTableWithAMalformedLineFailsTheStart()
    {
        EngineLoop.Reset();
        // Read before the shipped AssetTable.txt: a line without its path, then a good line.
        string table = System.IO.Path.Combine(System.AppContext.BaseDirectory, "Resources", "Assets", "AssetTable.bytes");
        // The first line has no path field, so Start must fail. The null lookup shows that the
        // well-formed line after it is not kept either.
        System.IO.File.WriteAllText(table, "3110310,MessageDialog\n3110480,Raid_StandAlone,UI\n");
        try
        {
            Assert.False(MainController.Start());
            Assert.Null(Singleton<AssetManager>.Instance.GetAssetInfo(3110480));
        }
        finally
        {
            // This runs even when an assert fails, so later tests read the shipped table again.
            System.IO.File.Delete(table);
            Singleton<AssetManager>.Instance.Init();
        }
    }

    [Fact]
    public void QuitDialogConfirmEndsTheFrameLoop()
    {
        StartGame();
        EngineLoop.PressKey(KeyCode.Escape);
        // A key press is only handled during the frame run after it; that frame opens the quit
        // dialog the click then confirms.
        EngineLoop.RunFrame(FRAME);

        Assert.True(UICamera.Click(Find("MessageDialog/btnConfirm")));

        Assert.True(EngineLoop.QuitRequested);
    }

    [Fact]
    public void QuitDialogCancelGoesOnAndEscapeOpensOneDialogAtATime()
    {
        StartGame();
        EngineLoop.PressKey(KeyCode.Escape);
        EngineLoop.RunFrame(FRAME);
        EngineLoop.PressKey(KeyCode.Escape);
        EngineLoop.RunFrame(FRAME);
        Assert.Equal(1, ActiveChildren(UIManager.MESSAGE_DIALOG_NAME));
        Assert.Equal("Quit the game?", Find("MessageDialog/lblMsg").GetComponent<UILabel>().text);

        Assert.True(UICamera.Click(Find("MessageDialog/btnCancel")));
        // A frame after the cancel lets the dialog close before counting. A third Escape then
        // opens a fresh dialog, which shows that cancel leaves the escape handling working.
        EngineLoop.RunFrame(FRAME);

        Assert.False(EngineLoop.QuitRequested);
        Assert.Equal(0, ActiveChildren(UIManager.MESSAGE_DIALOG_NAME));
        EngineLoop.PressKey(KeyCode.Escape);
        EngineLoop.RunFrame(FRAME);
        Assert.Equal(1, ActiveChildren(UIManager.MESSAGE_DIALOG_NAME));
    }

    [Fact]
    public void DebugButtonsToggleFogAndSetQualityAndResolution()
    {
        Main main = StartGame();
        bool shadowOff = false;
        // The flag is set by the shadow-disable event. The handler is removed in the finally block
        // because OnShadowDisable is reached through the type and would otherwise fire into later
        // tests.
        System.Action onShadowOff = delegate() { shadowOff = true; };
        PerformanceManager.OnShadowDisable += onShadowOff;
        try
        {
            bool fog = RenderSettings.fog;
            // H toggles fog and reports the new value in a MessageBox, which the confirm click
            // must close before the next button.
            UICamera.Click(main.H);
            Assert.Equal(!fog, RenderSettings.fog);
            Assert.Equal("RenderSettings.fog:" + RenderSettings.fog, Find("MessageBox/lblMsg").GetComponent<UILabel>().text);
            UICamera.Click(Find("MessageBox/btnConfirm"));
            Assert.Equal(0, ActiveChildren(UIManager.MESSAGE_BOX_NAME));

            UICamera.Click(main.L);
            // The frame after the L click is what applies quality level 0, turns shadows off and
            // raises the event.
            EngineLoop.RunFrame(FRAME);
            Assert.Equal(0, QualitySettings.GetQualityLevel());
            Assert.True(shadowOff);
            Assert.False(PerformanceManager.shadowEnable);

            UICamera.Click(main.Auto);
            // Both sizes are close to 16:9: 640 × 16 / 9 ≈ 1137.8, and 720 × 16 / 9 = 1280.
            Assert.Equal(640, Screen.height);
            Assert.Equal(1138, Screen.width);
            UICamera.Click(main.Back);
            Assert.Equal(1280, Screen.width);
            Assert.Equal(720, Screen.height);
        }
        finally
        {
            PerformanceManager.OnShadowDisable -= onShadowOff;
        }
    }

    [Fact]
    public void GameTextFormatsAndFallsBackToTheKeyName()
    {
        // The language is set explicitly because no game is started here. Extra arguments fill the
        // text's placeholders; for example, Title_Colon with "Lv" and 3 gives "Lv: 3".
        SettingManager.Language = e_type_language.English;
        GameText text = Singleton<GameText>.Instance;

        Assert.Equal("Lv: 3", text.GetText(eGameText.Title_Colon, text.GetText(eGameText.Lv), 3));
        Assert.Equal("[ffffff]Gem  %[-]", text.GetText(eGameText.Let_Be_Perctnt, text.GetText(eGameText.Gem), "ffffff"));
        Assert.Equal("Pre-Destroy", text.GetText(eGameText.PreDestroy));
        Assert.Equal("Soldier", text.GetText(text.Text_HeroJob, 1));
        // 9 has no job entry, so the number itself comes back as text.
        Assert.Equal("9", text.GetText(text.Text_HeroJob, 9));
    }
}
