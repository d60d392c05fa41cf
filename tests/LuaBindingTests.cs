/*
 * Each test resets TestLua and runs a Lua chunk through TestLua.Run with named C# objects as
 * globals. It then checks the lines Lua's print produced in TestLua.Log, values read back with
 * TestLua.Global, or the message pcall returned. Tests that keep the returned LuaScriptMgr use it
 * to run the chunk's Update or to read globals after the script ends. Lua's print separates values
 * with tabs and writes booleans in lower case, which the expected strings follow.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.Impl;
using Xunit;

/// <summary>
/// Scripts reach C# through the generated bindings that LuaBinder registers: methods, overloads,
/// fields, enums, equality, class types and the errors raised into Lua.
/// </summary>
public class LuaBindingTests
{
    [Fact]
    public void ScriptCallsMethodsAndFieldsOfObjectsHandedIn()
    {
        TestLua.Reset();
        UIDepth depth = new GameObject("panel").AddComponent<UIDepth>();

        // depth.order reads 7 after SetSortingOrder(7), and assigning SelneRo.Util.lua_path from
        // Lua changes the C# static, checked afterward.
        TestLua.Run(@"
            depth:SetSortingOrder(7)
            print('read', depth.order, depth.isUI)
            depth.order = 3.9
            depth.isUI = false
            local path = SelneRo.Util.lua_path
            SelneRo.Util.lua_path = path .. 'sub/'
            print('static', SelneRo.Util.lua_path == path .. 'sub/')
        ", ("depth", depth));

        Assert.Equal(7, depth.GetComponent<Canvas>().sortingOrder);
        Assert.True(TestLua.Logged("read\t7\ttrue"));
        // The int setter truncates the Lua number.
        Assert.Equal(3, depth.order);
        Assert.False(depth.isUI);
        Assert.True(TestLua.Logged("static\ttrue"));
        Assert.EndsWith("sub/", SelneRo.Util.lua_path);
    }

    [Fact]
    public void OverloadsAreChosenByArgumentCountAndType()
    {
        TestLua.Reset();
        List<string> calls = new List<string>();
        Action<bool> one = ok => calls.Add("one " + ok);
        Action<bool, string> two = (ok, error) => calls.Add("two " + ok);

        // Profile(...) calls the class table as a constructor, like New; with three arguments the
        // state comes out as Offline.
        TestLua.Run(@"
            local Profile = UnityEngine.SocialPlatforms.Impl.UserProfile
            local State = UnityEngine.SocialPlatforms.UserState
            print('none', Profile.New().userName)
            local named = Profile('ann', 'id7', true)
            print('three', named.userName, named.id, named.isFriend, named.state == State.Offline)
            local full = Profile.New('bob', 'id8', false, State.Playing, nil)
            print('five', full, full.state == State.Playing)
            print('one arg', pcall(Profile.New, 'x'))
            local user = UnityEngine.SocialPlatforms.Impl.LocalUser.New()
            user:Authenticate(two)
            user:Authenticate(one)
            user:Authenticate(function(ok, error) print('lua auth', ok, error) end)
            user:LoadFriends(function(ok) print('lua friends', ok) end)
        ", ("one", one), ("two", two));

        Assert.True(TestLua.Logged("none\tnil"));
        Assert.True(TestLua.Logged("three\tann\tid7\ttrue\ttrue"));
        // print on a UserProfile uses its ToString, of the form name (id, state).
        Assert.True(TestLua.Logged("five\tbob (id8, Playing)\ttrue"));
        // No constructor overload takes one argument, so pcall returns false with the binding's
        // message.
        Assert.True(TestLua.Logged("one arg\tfalse\tinvalid arguments to method: UnityEngine.SocialPlatforms.Impl.UserProfile.New"));
        // Action<bool, string> selects the two-argument Authenticate overload and Action<bool> the
        // one-argument one, in call order; C# formats true as True.
        Assert.Equal(new[] { "two True", "one True" }, calls);
        // A Lua function takes the (success, message) form.
        Assert.True(TestLua.Logged("lua auth\ttrue\tnil"));
        Assert.True(TestLua.Logged("lua friends\ttrue"));
    }

    [Fact]
    public void PlatformCallbacksGivenAsLuaFunctionsReceiveThePlatformsResult()
    {
        TestLua.Reset();
        // Social.Active is set to the library's Local platform, and the script receives it as
        // platform.
        Social.Active = new Local();

        TestLua.Run(@"
            platform:Authenticate(platform.localUser, function(ok, error) print('auth', ok, error) end)
            platform:ReportScore(42, 'board', function(ok) print('report', ok) end)
            platform:LoadScores('board', function(scores) print('scores', scores.Length) end)
            platform:LoadScores(platform:CreateLeaderboard(), function(ok) print('board', ok) end)
            print('no callback', pcall(platform.Authenticate, platform, platform.localUser))
        ", ("platform", Social.Active));

        Assert.True(TestLua.Logged("auth\ttrue\tnil"));
        Assert.True(Social.localUser.authenticated);
        Assert.True(TestLua.Logged("report\ttrue"));
        // LoadScores with a board id hands the callback an array, of length 1 here; with a
        // leaderboard object the callback gets a bool.
        Assert.True(TestLua.Logged("scores\t1"));
        Assert.True(TestLua.Logged("board\ttrue"));
        // The error names ISocialPlatform, the declared type of Social.Active.
        Assert.True(TestLua.Logged("no callback\tfalse\tinvalid arguments to method: UnityEngine.SocialPlatforms.ISocialPlatform.Authenticate"));
    }

    [Fact]
    public void EnumsReadAsValuesAndIntToEnumTruncates()
    {
        TestLua.Reset();
        UserProfile profile = new UserProfile("cy", "id9", false, UserState.OnlineAndAway, null);

        TestLua.Run(@"
            local State = UnityEngine.SocialPlatforms.UserState
            print('name', State.Online, DG.Tweening.Ease.OutQuad, DG.Tweening.RotateMode.LocalAxisAdd)
            print('int', State.IntToEnum(4) == State.Playing, State.IntToEnum(2.9) == State.OnlineAndBusy)
            print('pushed', profile.state == State.OnlineAndAway, profile.state == State.Online)
            print('number', pcall(UnityEngine.SocialPlatforms.Impl.UserProfile.New, 'a', 'b', true, 1, nil))
        ", ("profile", profile));

        // Enum values print by name.
        Assert.True(TestLua.Logged("name\tOnline\tOutQuad\tLocalAxisAdd"));
        // IntToEnum(2.9) truncates to 2, the value of OnlineAndBusy, and 4 is Playing.
        Assert.True(TestLua.Logged("int\ttrue\ttrue"));
        Assert.True(TestLua.Logged("pushed\ttrue\tfalse"));
        // An enum parameter takes only enum objects, not plain numbers.
        Assert.True(TestLua.Logged("number\tfalse\tbad argument #4 to 'New' (UserState expected, got number)"));
    }

    [Fact]
    public void EqualityUsesTheBindingsEqAndGetClassTypeGivesTheType()
    {
        TestLua.Reset();
        UIDepth a = new GameObject("a").AddComponent<UIDepth>();
        UIDepth b = new GameObject("b").AddComponent<UIDepth>();

        // again is a second global holding the same component as a, so a == again is true while a
        // == b is false.
        LuaScriptMgr mgr = TestLua.Run(@"
            print('live', a == b, a == again)
            classType = UIDepth.GetClassType()
            print('type', classType == a.GetClassType())
            function Update() print('destroyed', a == b) end
        ", ("a", a), ("b", b), ("again", a));
        UnityEngine.Object.DestroyImmediate(a, false);
        UnityEngine.Object.DestroyImmediate(b, false);
        // Update runs the chunk's Update after both components are destroyed.
        mgr.Update();

        Assert.True(TestLua.Logged("live\tfalse\ttrue"));
        // GetClassType hands Lua the System.Type itself, and the same Type object comes back to
        // C#.
        Assert.Same(typeof(UIDepth), TestLua.Global(mgr, "classType"));
        Assert.True(TestLua.Logged("type\ttrue"));
        // Unity's == makes two destroyed components equal.
        Assert.True(TestLua.Logged("destroyed\ttrue"));
    }

    [Fact]
    public void WrongUseRaisesLuaErrorsThatPcallCatches()
    {
        TestLua.Reset();
        UIDepth depth = new GameObject("panel").AddComponent<UIDepth>();

        TestLua.Run(@"
            local function err(f, ...) local ok, e = pcall(f, ...) return e end
            print('count', err(depth.SetSortingOrder, depth))
            print('self', err(depth.SetSortingOrder, nil, 1))
            print('member', err(function() return depth.nothing end))
            print('table', err(function() return UIDepth.order end))
            print('new', err(UIDepth.New))
            print('number', err(depth.SetSortingOrder, depth, 'x'))
            print('exception', err(SelneRo.Util.ReadFile, SelneRo.Util.lua_path .. 'missing.txt'))
            print('still running')
        ", ("depth", depth));

        Assert.True(TestLua.Logged("count\tno overload for method 'SetSortingOrder' takes '1' arguments"));
        Assert.True(TestLua.Logged("self\tUIDepth expected as self, got nil"));
        // Main.lua:5 is where depth.nothing sits in the chunk: the verbatim string begins with an
        // empty line, followed by err, count, self and member.
        Assert.True(TestLua.Logged("member\tMain.lua:5: unknown member name nothing"));
        Assert.True(TestLua.Logged("table\tunknown member name order"));
        Assert.True(TestLua.Logged("new\tUIDepth class does not have a constructor function"));
        Assert.True(TestLua.Logged("number\tbad argument #2 to 'SetSortingOrder' (number expected, got string)"));
        // A C# exception thrown inside a bound call becomes a Lua error whose text starts with the
        // exception's type name.
        Assert.True(TestLua.Logged("exception\tFileNotFoundException: "));
        // Each error is caught by pcall, so the script runs on to its last line.
        Assert.True(TestLua.Logged("still running"));
    }

    [Fact]
    public void LuaErrorsReachCSharpAsExceptions()
    {
        TestLua.Reset();
        LuaScriptMgr mgr = TestLua.Run(@"
            function Add(a, b) return a + b, 'sum' end
            function Fail(x) error('failed with ' .. x) end
            function Update() local t = nil; return t.field end
        ");
        LuaFunction add = (LuaFunction)TestLua.Global(mgr, "Add");
        LuaFunction fail = (LuaFunction)TestLua.Global(mgr, "Fail");

        // Lua returns numbers as double, and both results of Add arrive as one object array.
        Assert.Equal(new object[] { 5.0, "sum" }, add.Call(2, 3));
        LuaException e = Assert.Throws<LuaException>(() => fail.Call("x"));
        // Main.lua:3 points at Fail: the verbatim string starts with an empty line, then Add, then
        // Fail.
        Assert.Equal("Main.lua:3: failed with x", e.Message);
        e = Assert.Throws<LuaException>(() => mgr.Update());
        Assert.Contains("attempt to index a nil value", e.Message);
        // TraceBack after the failed Update still names Update as the function that failed.
        Assert.Contains("in function 'Update'", mgr.TraceBack());
        // The state stays usable after an error.
        Assert.Equal(new object[] { 3.0, "sum" }, add.Call(1, 2));
        // Start loads Main.lua from lua_path, so writing text that is not Lua there makes a fresh
        // LuaScriptMgr's Start throw.
        System.IO.File.WriteAllText(SelneRo.Util.lua_path + "Main.lua", "this is not lua");
        Assert.Throws<LuaException>(() => new LuaScriptMgr().Start());
    }

    [Fact]
    public void DelegateFactoryDelegatesCallTheLuaFunction()
    {
        TestLua.Reset();
        GameObject go = new GameObject("button");

        // Each DelegateFactory entry wraps a Lua function in the named C# delegate type; the
        // script stores them as globals, and C# casts and invokes them below.
        LuaScriptMgr mgr = TestLua.Run(@"
            action = DelegateFactory.UnityEngine_Events_UnityAction(function() print('action') end)
            withObject = DelegateFactory.Action_GameObject(function(o) print('object', o == go) end)
            listener = DelegateFactory.EventTriggerListener_EventTriggerDelegate(function(o, d) print('listener', o == go, d) end)
            downUp = DelegateFactory.DownUpTrigger_EventTriggerDelegate(function(o, d) print('downup', o == go, d) end)
            print('new', pcall(DelegateFactory.New))
        ", ("go", go));
        ((UnityEngine.Events.UnityAction)TestLua.Global(mgr, "action"))();
        ((Action<GameObject>)TestLua.Global(mgr, "withObject"))(go);
        ((EventTriggerListener.EventTriggerDelegate)TestLua.Global(mgr, "listener"))(go, null);
        ((DownUpTrigger.EventTriggerDelegate)TestLua.Global(mgr, "downUp"))(go, null);

        Assert.True(TestLua.Logged("action"));
        Assert.True(TestLua.Logged("object\ttrue"));
        // The null event data reaches Lua as nil.
        Assert.True(TestLua.Logged("listener\ttrue\tnil"));
        Assert.True(TestLua.Logged("downup\ttrue\tnil"));
        // DelegateFactory cannot be constructed from Lua.
        Assert.True(TestLua.Logged("new\tfalse\tDelegateFactory class does not have a constructor function"));
    }

    [Fact]
    public void ArraysVectorsAndByteStringsCrossAsDesigned()
    {
        TestLua.Reset();
        // NewVector3Array(2.7) makes a length-2 array; arr[1] takes a table with x, y and z,
        // arr.Length and #arr agree, indices start at 0, and the untouched arr[0] stays at zero.
        LuaScriptMgr mgr = TestLua.Run(@"
            local arr = SelneRo.Util.NewVector3Array(2.7)
            arr[1] = {x = 1, y = 2, z = 3}
            print('array', arr.Length, #arr, arr[0].x, arr[1].z)
            points = arr
            local bytes = SelneRo.Util.ByteArrayToString({72, 0, 105})
            print('buffer', #bytes, bytes:byte(3))
            local back = SelneRo.Util.StringToByteArray('A\0B')
            print('bytes', back.Length, back[2])
        ");

        Assert.True(TestLua.Logged("array\t2\t2\t0.0\t3.0"));
        // The array stored in the global points comes back to C# as a Vector3[] holding the
        // assigned element.
        Assert.Equal(new Vector3(1, 2, 3), ((Vector3[])TestLua.Global(mgr, "points"))[1]);
        // ByteArrayToString keeps the zero byte, so the Lua string has 3 bytes and its third is
        // 105; StringToByteArray('A\0B') likewise gives 3 bytes, the last being 66.
        Assert.True(TestLua.Logged("buffer\t3\t105"));
        Assert.True(TestLua.Logged("bytes\t3\t66"));
    }
}
