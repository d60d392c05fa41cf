/*
 * Tests each component GameMgr adds by packaging Lua scripts, building the first scene and
 * advancing frames. It then checks files under persistentDataPath, EffectMgr.DebugInfo strings,
 * BundleMgr's request list and the lines TestLua records from Lua print. Package resets TestLua
 * and writes the scripts, so it must run before Start adds GameMgr.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// The components GameMgr adds to its object (OutLog, EffectMgr, BundleMgr, ListenerMgr), taken
/// from GameMgr in the first scene and run over the engine stand-in's frames.
/// </summary>
public class ComponentTests
{
    /// <summary>
    /// Uses the ToGame updater with an empty Main.lua, so the game reaches state 10 without
    /// defining any Lua frame hooks.
    /// </summary>
    static SelneRo.GameMgr Scene()
    {
        return GameStartTests.Scene(GameStartTests.ToGame, "");
    }

    [Fact]
    public void OutLogArchivesPrunesWritesEachLineAndShowsErrorsInLua()
    {
        // Only the registered show function prefixes lines with 'shown: ', which lets the asserts
        // below tell which log levels reach Lua; Main's Update fails on every frame.
        GameStartTests.Package(GameStartTests.ToGame, "OutLog.RegisterShowLogFunction(function(text) print('shown: ' .. text) end)\n"
            + "OutLog.LuaLog('lua log') OutLog.LuaWarn('lua warn') OutLog.LuaError('lua error')\n"
            + "function Update() error('game fails') end\n");
        string dir = Application.persistentDataPath;
        File.WriteAllText(dir + "/outLog.txt", "last session");
        // The archive name checked after Start is built from this write time, formatted
        // yyyy-MM-dd_HH-mm-ss, so it is set explicitly.
        DateTime last = DateTime.Now.AddDays(-1);
        File.SetLastWriteTime(dir + "/outLog.txt", last);
        Directory.CreateDirectory(dir + "/logs");
        File.WriteAllText(dir + "/logs/old.txt", "");
        // Ages of 11 and 9 days lie on either side of the pruning cutoff: only the older file is
        // expected to be removed.
        File.SetLastWriteTime(dir + "/logs/old.txt", DateTime.Now.AddDays(-11));
        File.WriteAllText(dir + "/logs/recent.txt", "");
        File.SetLastWriteTime(dir + "/logs/recent.txt", DateTime.Now.AddDays(-9));
        OutLog outLog = GameStartTests.Start().out_log;

        Assert.Equal("last session", File.ReadAllText(dir + "/logs/SelneRoLog_" + last.ToString("yyyy-MM-dd_HH-mm-ss") + ".txt"));
        Assert.False(File.Exists(dir + "/logs/old.txt"));
        Assert.True(File.Exists(dir + "/logs/recent.txt"));

        // Frame 2 starts the game, whose Update then fails.
        StandIn.RunFrames(2);
        Debug.Log("plain line");
        Debug.LogError("error line");

        // Error-level lines reach the Lua function whether they come from Debug, OutLog.LuaError
        // or a failing Lua Update; Log and Warning lines do not.
        Assert.True(TestLua.Logged("shown: error line"));
        Assert.True(TestLua.Logged("shown: lua error"));
        Assert.Contains(TestLua.Log, line => line.StartsWith("shown: ") && line.Contains("game fails"));
        Assert.False(TestLua.Logged("shown: plain line"));
        Assert.False(TestLua.Logged("shown: lua warn"));
        string written;
        // FileShare.ReadWrite lets this reader open outLog.txt even if another handle still has it
        // open for writing.
        using (StreamReader reader = new StreamReader(new FileStream(dir + "/outLog.txt", FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
        {
            written = reader.ReadToEnd();
        }
        foreach (string line in new[] { "[Log] OutLog Start", "[Log] plain line", "[Error] error line", "[Log] lua log", "[Warning] lua warn", "[Error] lua error" })
        {
            Assert.Contains(line, written);
        }

        // Destroyed, it no longer takes the engine's log lines.
        Object.DestroyImmediate(outLog, false);
        // logMessageReceived is read through its non-public static backing field, hence
        // GetValue(null); the check looks for any handler whose target is the destroyed OutLog.
        Delegate handlers = (Delegate)typeof(Application).GetField("logMessageReceived", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
        Assert.DoesNotContain(handlers.GetInvocationList(), handler => ReferenceEquals(handler.Target, outLog));
    }

    /// <summary>Duration 1 s and destroy_delay 1 s; a frame is 1/30 s.</summary>
    [Fact]
    public void EffectMgrExpiresHidesPoolsAndReusesEffects()
    {
        EffectMgr effects = Scene().effect_mgr;
        GameObject prefab = new GameObject("spark");
        GameObject part = new GameObject("part");
        part.transform.SetParent(prefab.transform);
        part.AddComponent<MeshRenderer>();
        part.AddComponent<ParticleSystem>();
        part.AddComponent<TrailRenderer>();
        StandIn.RunFrame();

        // Both times are 1 s, i.e. 30 frames each at 1/30 s, so the effect should hide after frame
        // 30 and pool after frame 60.
        GameObject effect = effects.CreateEffect(prefab, new Vector3(1f, 2f, 3f), new Quaternion(0f, 0f, 0f, 1f), 1f, 1f);
        MeshRenderer mesh = effect.GetComponentsInChildren<MeshRenderer>()[0];
        ParticleSystem particles = effect.GetComponentsInChildren<ParticleSystem>()[0];
        TrailRenderer trail = effect.GetComponentsInChildren<TrailRenderer>()[0];
        // One trail point gives positionCount 1, so its reset to 0 on pooling can be seen.
        trail.AddPosition(new Vector3(1f, 1f, 1f));
        Assert.Equal(2f, effect.transform.position.y);
        Assert.Equal("1/1/0", effects.DebugInfo());

        // 20 frames is about 0.67 s, within the 1 s duration; 40 frames is about 1.33 s, past it
        // but inside the destroy delay, so renderers and particles stop while the object stays
        // active.
        StandIn.RunFrames(20);
        Assert.True(mesh.enabled);
        StandIn.RunFrames(20);
        Assert.False(mesh.enabled);
        Assert.False(particles.isPlaying);
        Assert.True(effect.activeSelf);
        // 70 frames is about 2.33 s, past the 2 s of duration plus delay, so the effect is
        // deactivated and pooled, moving DebugInfo from 1/1/0 to 0/1/1.
        StandIn.RunFrames(30);
        Assert.False(effect.activeSelf);
        Assert.Equal(0, trail.positionCount);
        Assert.Equal("0/1/1", effects.DebugInfo());

        // Reused from the pool and shown again.
        Assert.Same(effect, effects.CreateEffect(prefab, new Vector3(), new Quaternion(), 0f, 0f));
        Assert.True(effect.activeSelf);
        Assert.True(mesh.enabled);
        Assert.Equal("1/1/1", effects.DebugInfo());

        // A delay under 0.01 s pools at once; DestroyEffect pools a live effect.
        GameObject other = effects.CreateEffect(prefab, new Vector3(), new Quaternion(), 0f, 0f);
        effects.DeactiveEffect(other);
        Assert.False(other.activeSelf);
        effects.DestroyEffect(effect);
        Assert.Equal("0/2/1", effects.DebugInfo());

        // Unity's == null reports the pooled objects as destroyed once a frame has passed after
        // CleanPool.
        effects.CleanPool();
        StandIn.RunFrame();
        Assert.True(effect == null);
        Assert.True(other == null);
        Assert.Equal("0/0/0", effects.DebugInfo());
    }

    [Fact]
    public void BundleMgrCleansUpToTheFirstRequestStillLoading()
    {
        BundleMgr bundles = Scene().bundle_mgr;
        string file = Application.persistentDataPath + "/ui.bundle";
        File.WriteAllBytes(file, new byte[] { 1, 2, 3 });
        // done reads an existing file and failed a missing one; the frame below lets both finish,
        // while loading starts after it and is still in progress at the first clean.
        WWW done = new WWW(file);
        WWW failed = new WWW("file://" + Application.persistentDataPath + "/missing.bundle");
        StandIn.RunFrame();
        AssetBundleCreateRequest loading = AssetBundle.LoadFromFileAsync(file);
        bundles.NotifyStartLoading(done);
        bundles.NotifyStartLoading(loading);
        bundles.NotifyStartLoading(failed);
        AssetBundle first = done.assetBundle;

        // Newest first: the failed request goes, the loading one stops the walk.
        Assert.False(bundles.CleanLoadingBundle());
        Assert.Equal(new object[] { done, loading }, bundles.loading_bundle);
        Assert.True(first != null);

        StandIn.RunFrame();
        AssetBundle second = loading.assetBundle;
        // With loading finished the walk reaches the end and returns true, emptying the list and
        // unloading both bundles.
        Assert.True(bundles.CleanLoadingBundle());
        Assert.Empty(bundles.loading_bundle);
        Assert.True(first == null);
        Assert.True(second == null);
    }

    [Fact]
    public void ListenerMgrHandsCameraShakeAndSoundToLua()
    {
        ListenerMgr listener = Scene().listener_mgr;
        GameObject hero = new GameObject("hero");
        AudioClip clip = AudioClip.Create("hit", 100, 1, 44100, false);
        Assert.False(listener.CameraShake("small", hero, true));
        Assert.False(listener.PlaySound(clip, 5f, new Vector3(1f, 2f, 3f), hero));

        // The named pairs become the Lua globals hero and clip, so the hooks can compare what they
        // receive with them.
        LuaScriptMgr mgr = TestLua.Run("local listener = SelneRo.GameMgr.instance.listener_mgr\n"
            + "hooks = {}\n"
            + "function hooks:shake(kind, obj, important) print('shake', self == hooks, kind, obj == hero, important) end\n"
            + "function hooks:sound(sound, range, offset, obj) print('sound', sound == clip, range, offset.x + offset.y * 10 + offset.z * 100, obj == hero) end\n"
            + "listener:RegisterCameraShake(hooks, hooks.shake)\n"
            + "listener:RegisterPlaySound(hooks, hooks.sound)\n"
            + "function Unregister() listener:UnregisterCameraShake() listener:UnregisterPlaySound() end\n",
            ("hero", hero), ("clip", clip));

        Assert.True(listener.CameraShake("small", hero, true));
        // self == hooks being true shows the registered table is passed as the first argument.
        Assert.True(TestLua.Logged("shake\ttrue\tsmall\ttrue\ttrue"));
        Assert.True(listener.PlaySound(clip, 5f, new Vector3(1f, 2f, 3f), hero));
        // The offset packs x + 10y + 100z, so (1, 2, 3) gives 1 + 20 + 300 = 321, printed as a
        // float.
        Assert.True(TestLua.Logged("sound\ttrue\t5.0\t321.0\ttrue"));

        TestLua.Call(mgr, "Unregister");
        Assert.False(listener.CameraShake("small", hero, true));
        Assert.False(listener.PlaySound(clip, 5f, new Vector3(1f, 2f, 3f), hero));
    }
}
