using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// GameMgr from the first scene, driven by the engine stand-in's frames: unpacking, the updater
/// (state 1), the backup updater (state 2), the game (state 10), screen fitting and the dead-loop
/// watch.
/// </summary>
public class GameStartTests
{
    /// <summary>An updater that installs the packaged Main.lua and moves on to the game, as example/ does.</summary>
    internal const string ToGame = "local gm = SelneRo.GameMgr.instance\n"
        + "SelneRo.Util.WriteFile(gm.lua_path .. 'Main.lua', SelneRo.Util.ReadFile(gm.lua_stream_path .. 'Main.lua'))\n"
        + "gm:GotoState(10)\n";

    /// <summary>Resets the stand-in and packages the scripts under streamingAssetsPath/lua/.</summary>
    internal static void Package(string updater, string main)
    {
        TestLua.Reset();
        string packaged = Application.streamingAssetsPath + "/lua/";
        Directory.CreateDirectory(packaged);
        File.WriteAllText(packaged + "Updater.lua", updater);
        File.WriteAllText(packaged + "updater_filelist", "Updater.lua\n");
        File.WriteAllText(packaged + "Main.lua", main);
    }

    /// <summary>Lays out the first scene: "CanvasUI" with its CanvasScaler, "CameraUI", and the GameMgr object.</summary>
    internal static SelneRo.GameMgr Start()
    {
        new GameObject("CanvasUI").AddComponent<CanvasScaler>();
        new GameObject("CameraUI").AddComponent<Camera>();
        return new GameObject("GameMgr").AddComponent<SelneRo.GameMgr>();
    }

    internal static SelneRo.GameMgr Scene(string updater, string main)
    {
        Package(updater, main);
        return Start();
    }

    static string Unpacked(string name)
    {
        return Application.persistentDataPath + "/lua/" + name;
    }

    static void InOrder(params string[] lines)
    {
        int at = -1;
        foreach (string line in lines)
        {
            int next = TestLua.Log.FindIndex(at + 1, l => l.Contains(line));
            Assert.True(next > at, "not logged in order: " + line);
            at = next;
        }
    }

    [Fact]
    public void GameStartsThroughTheUpdaterAndForwardsFrameHooksToLua()
    {
        SelneRo.GameMgr gm = Scene(ToGame, "print('game runs')\n"
            + "function Update() print('update') end\n"
            + "function LateUpdate() print('late') end\n"
            + "function FixedUpdate() print('fixed') end\n"
            + "function OnGUI() print('gui') end\n"
            + "function OnPause(paused) print('pause ' .. tostring(paused)) end\n");

        // Awake unpacks the updater scripts at once on a desktop platform.
        Assert.True(File.Exists(Unpacked("Updater.lua")));
        Assert.True(File.Exists(Unpacked("UpdaterBackup.lua")));
        Assert.True(File.Exists(Unpacked("updater_filelist")));
        Assert.Equal(Application.persistentDataPath + "/lua/", SelneRo.Util.lua_path);

        // Frame 1 runs the updater, frame 2 the game, frames 2 to 4 its Update.
        StandIn.RunFrames(4);
        Assert.Equal(10, gm.state);
        InOrder("GotoState: 0 to 1", "GotoState: 1 to 10", "game runs", "update");
        Assert.Equal(3, TestLua.Log.Count(l => l == "update"));
        Assert.Equal(3, TestLua.Log.Count(l => l == "late"));
        Assert.Equal(2, TestLua.Log.Count(l => l == "fixed"));
        Assert.Equal(3, TestLua.Log.Count(l => l == "gui"));
        StandIn.SendApplicationPause(true);
        Assert.True(TestLua.Logged("pause true"));

        // A second GameMgr destroys its own object in Awake.
        GameObject second = new GameObject("GameMgr");
        second.AddComponent<SelneRo.GameMgr>();
        Assert.True(second == null);
        Assert.Same(gm, SelneRo.GameMgr.instance);
    }

    /// <summary>
    /// Unpacked scripts from an earlier run are never overwritten, so a broken unpacked updater
    /// runs and fails: state 1 moves to 2 (the backup), a failing backup moves to 10.
    /// </summary>
    [Theory]
    [InlineData("error('bad updater')", ToGame, "__StartLuaUpdater Fail")]
    [InlineData("function Update() error('bad update') end", ToGame, "bad update")]
    [InlineData("error('bad updater')", "error('bad backup')", "XXXXXXXXXX")]
    public void UpdaterErrorsFallBackToTheBackupThenToTheGame(string updater, string backup, string logged)
    {
        Package(ToGame, "print('game runs')");
        Directory.CreateDirectory(Unpacked(""));
        File.WriteAllText(Unpacked("Updater.lua"), updater);
        File.WriteAllText(Unpacked("UpdaterBackup.lua"), backup);
        File.WriteAllText(Unpacked("Main.lua"), "print('game runs')");
        SelneRo.GameMgr gm = Start();

        StandIn.RunFrames(4);
        Assert.Equal(updater, File.ReadAllText(Unpacked("Updater.lua")));
        Assert.Equal(10, gm.state);
        Assert.True(TestLua.Logged(logged));
        InOrder("GotoState: 0 to 1", "GotoState: 1 to 2", "GotoState: 2 to 10", "game runs");
    }

    [Fact]
    public void AnErrorInTheGameIsOnlyLogged()
    {
        SelneRo.GameMgr gm = Scene(ToGame, "function Update() error('game fails') end");

        StandIn.RunFrames(4);
        Assert.Equal(10, gm.state);
        Assert.Equal(0, gm.next_state);
        Assert.Equal(3, TestLua.Log.Count(l => l.Contains("game fails")));
        Assert.False(TestLua.Logged("GotoState: 10"));
    }

    /// <summary>
    /// The first LateUpdate fits the screen to the 1080x1920 design (0.8 at 1500 and over) and
    /// sets the canvas scaler to match width below a 0.55 aspect, height otherwise.
    /// </summary>
    [Theory]
    [InlineData(720, 1280, 720, 1280, 1f)]
    [InlineData(1080, 1600, 864, 1280, 1f)]
    [InlineData(1440, 2560, 864, 1536, 1f)]
    [InlineData(1440, 3120, 708, 1536, 0f)]
    public void FirstLateUpdateFitsTheScreenAndTheCanvasScaler(int w, int h, int fit_w, int fit_h, float match)
    {
        Scene(ToGame, "");
        Screen.width = w;
        Screen.height = h;

        StandIn.RunFrame();
        Assert.Equal((fit_w, fit_h), (Screen.width, Screen.height));
        CanvasScaler scaler = GameObject.Find("CanvasUI").GetComponent<CanvasScaler>();
        Assert.Equal(CanvasScaler.ScreenMatchMode.MatchWidthOrHeight, scaler.screenMatchMode);
        Assert.Equal(match, scaler.matchWidthOrHeight);

        // Only once.
        Screen.width = w;
        StandIn.RunFrame();
        Assert.Equal(w, Screen.width);
    }

    /// <summary>On Android each script is read through WWW, one per frame; a failed read writes nothing.</summary>
    [Fact]
    public void AndroidUnpacksThroughWww()
    {
        Package(ToGame, "print('game runs')");
        File.Delete(Application.streamingAssetsPath + "/lua/updater_filelist");
        Application.platform = RuntimePlatform.Android;
        SelneRo.GameMgr gm = Start();

        Assert.False(File.Exists(Unpacked("Updater.lua")));
        StandIn.RunFrame();
        Assert.Equal(ToGame, File.ReadAllText(Unpacked("Updater.lua")));
        Assert.False(File.Exists(Unpacked("UpdaterBackup.lua")));
        StandIn.RunFrames(2);
        Assert.Equal(ToGame, File.ReadAllText(Unpacked("UpdaterBackup.lua")));
        Assert.False(File.Exists(Unpacked("updater_filelist")));
        Assert.True(TestLua.Logged("get " + Application.streamingAssetsPath + "/lua/updater_filelist fail"));

        StandIn.RunFrames(2);
        Assert.Equal(10, gm.state);
        Assert.True(TestLua.Logged("game runs"));
    }

    [Fact]
    public void DeadLoopWatchEndsAStuckUpdateAndNamesItsFunction()
    {
        SelneRo.GameMgr gm = Scene(ToGame, "function Spin()\n  while true do end\nend\n"
            + "local n = 0\n"
            + "function Update()\n  n = n + 1\n  if n == 2 then Spin() end\n  print('update ' .. n)\nend\n");
        string debug_file = Application.persistentDataPath + "/dead_loop.txt";
        gm.debug_mgr.debug_file = debug_file;

        // Frame 3's Update never returns on its own; frame 4's runs again.
        StandIn.RunFrames(4);
        Assert.StartsWith("Spin", gm.debug_mgr.func_name);
        Assert.True(TestLua.Logged("dead loop in Lua function Spin"));
        Assert.Contains("dead loop in Lua function Spin", File.ReadAllText(debug_file));
        Assert.True(TestLua.Logged("update 3"));
        Assert.Equal(10, gm.state);

        // OnDestroy ends the watch thread.
        Thread t = gm.debug_mgr.t;
        Object.DestroyImmediate(gm.gameObject, true);
        Assert.True(t.Join(1000));
    }
}
