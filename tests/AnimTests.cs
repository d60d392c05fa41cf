using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// AnimMgr from Lua through AnimMgrWrap, on the AnimMgr that GameMgr adds in the game's first scene,
/// with the tweens advanced by the engine stand-in's frames (1/30 s each).
/// </summary>
public class AnimTests
{
    // Scripts reach the manager as the game does and keep it global for later calls.
    const string Head = "anim = SelneRo.GameMgr.instance.anim_mgr\nLinear = DG.Tweening.Ease.Linear\n";

    /// <summary>
    /// The first scene: CanvasUI and the GameMgr object. The source script folder beside the data
    /// folder holds an empty Updater.lua, which state 1 runs.
    /// </summary>
    static AnimMgr Scene()
    {
        // Reset gives a fresh working folder, and every path the scene needs is built beneath it.
        string dir = TestLua.Reset();
        Application.dataPath = dir + "/app/data/Assets";
        Directory.CreateDirectory(Application.dataPath);
        Directory.CreateDirectory(dir + "/source/script");
        File.WriteAllText(dir + "/source/script/Updater.lua", "");
        // The canvas object is created before the GameMgr component is added, so it already exists
        // when that component is attached.
        new GameObject("CanvasUI").AddComponent<CanvasScaler>();
        new GameObject("GameMgr").AddComponent<SelneRo.GameMgr>();
        // The test keeps the manager that GameMgr itself holds, so the registries it inspects are
        // the ones the Lua calls fill.
        return SelneRo.GameMgr.instance.anim_mgr;
    }

    /// <summary>
    /// Runs more Lua in the state of an earlier Run.
    /// </summary>
    static void Lua(LuaScriptMgr mgr, string code)
    {
        // Wraps the existing state pointer instead of opening a new state, so globals such as anim
        // and the bound objects from Run stay visible.
        KeraLua.Lua lua = KeraLua.Lua.FromIntPtr(mgr.L);
        // DoString returns true on failure and leaves the error message on top of the stack, which
        // becomes the assertion text.
        Assert.False(lua.DoString(code), lua.ToString(-1));
    }

    static int Count(string line)
    {
        // Counts exact matches only, so a callback that printed twice gives 2 and a partial text
        // gives 0.
        return TestLua.Log.Count(l => l == line);
    }

    static float Distance(Vector3 a, Vector3 b)
    {
        return (float)System.Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
    }

    static void Near(Vector3 expected, Vector3 actual)
    {
        // Vectors are compared by distance with a tolerance of 1e-4, because tweened floats rarely
        // land exactly on the target.
        Assert.True(Distance(expected, actual) < 1e-4f, $"expected ({expected.x}, {expected.y}, {expected.z}), got ({actual.x}, {actual.y}, {actual.z})");
    }

    static int[] Sizes(AnimMgr anim)
    {
        // The order here is fixed: move, around, spin, scale, rotation, number, text colour, image
        // colour, and other tests compare whole arrays in that order.
        return new[] { anim.move_list.Count, anim.around_list.Count, anim.spin_list.Count, anim.scale_list.Count,
            anim.rotation_list.Count, anim.number_list.Count, anim.text_color_list.Count, anim.image_color_list.Count };
    }

    static Transform Ball(string name, Vector3 position)
    {
        Transform tm = new GameObject(name).transform;
        tm.position = position;
        return tm;
    }

    [Fact]
    public void MoveToReachesItsTargetAtItsDurationAndCallsBackOnce()
    {
        AnimMgr anim = Scene();
        Transform ball = Ball("ball", new Vector3(0, 0, 0));
        // The callback starts the way back on the same target.
        TestLua.Run(Head + @"
anim:MoveTo(ball, {x = 3, y = 0, z = -6}, 1, Linear, function()
    print('arrived')
    anim:MoveTo(ball, {x = 0, y = 0, z = 0}, 1, Linear)
end)", ("ball", ball));

        // After 15 of the 30 frames a linear tween is halfway, so (3, 0, -6) gives (1.5, 0, -3).
        StandIn.RunFrames(15);
        Near(new Vector3(1.5f, 0, -3), ball.position);
        StandIn.RunFrames(14);
        Assert.Equal(0, Count("arrived"));
        // The 30th frame reaches 1 s, so the tween ends here and its callback runs exactly once.
        StandIn.RunFrame();
        Near(new Vector3(3, 0, -6), ball.position);
        Assert.Equal(1, Count("arrived"));
        // The callback's new MoveTo on the same transform is registered under the same key, so the
        // entry is still present.
        Assert.True(anim.move_list.ContainsKey(ball));

        // The return trip has no callback, so the count stays at 1 and the registry empties once
        // it ends.
        StandIn.RunFrames(30);
        Near(new Vector3(0, 0, 0), ball.position);
        Assert.Empty(anim.move_list);
        Assert.Equal(1, Count("arrived"));
    }

    [Fact]
    public void SecondMoveToOnTheSameTargetReplacesTheFirst()
    {
        AnimMgr anim = Scene();
        Transform ball = Ball("ball", new Vector3(0, 0, 0));
        LuaScriptMgr mgr = TestLua.Run(Head + "anim:MoveTo(ball, {x = 10, y = 0, z = 0}, 1, Linear, function() print('first') end)", ("ball", ball));
        StandIn.RunFrames(15);
        // At this point the ball is at (5, 0, 0); the new 0.5 s tween starts from there and drops
        // the first tween without calling it back.
        Lua(mgr, "anim:MoveTo(ball, {x = 5, y = 10, z = 0}, 0.5, DG.Tweening.Ease.InQuad, function() print('second') end)");

        Assert.Single(anim.move_list);
        StandIn.RunFrames(15);
        // After 15 frames, or 0.5 s, the replacement has finished even with InQuad easing, and the
        // next 30 frames leave it in place.
        Near(new Vector3(5, 10, 0), ball.position);
        StandIn.RunFrames(30);
        Near(new Vector3(5, 10, 0), ball.position);
        Assert.Equal(1, Count("second"));
        Assert.Equal(0, Count("first"));
    }

    [Fact]
    public void StopMoveToCompletesOrStopsWhereItIs()
    {
        AnimMgr anim = Scene();
        Transform a = Ball("a", new Vector3(0, 0, 0));
        Transform b = Ball("b", new Vector3(0, 0, 0));
        LuaScriptMgr mgr = TestLua.Run(Head + @"
anim:MoveTo(a, {x = 0, y = 6, z = 0}, 1, Linear, function() print('a done') end)
anim:MoveTo(b, {x = 0, y = 6, z = 0}, 1, Linear, function() print('b done') end)", ("a", a), ("b", b));
        // Ten frames of a 1 s tween toward y = 6 put both balls at y = 2.
        StandIn.RunFrames(10);

        // Passing true jumps to the end position and fires the callback at once.
        Lua(mgr, "anim:StopMoveTo(a, true)");
        Near(new Vector3(0, 6, 0), a.position);
        Assert.Equal(1, Count("a done"));
        Lua(mgr, "anim:StopMoveTo(b, false)");
        // Passing false leaves the ball where it was and drops the callback for good.
        Near(new Vector3(0, 2, 0), b.position);
        Assert.Empty(anim.move_list);

        StandIn.RunFrames(30);
        Near(new Vector3(0, 2, 0), b.position);
        Assert.Equal(1, Count("a done"));
        Assert.Equal(0, Count("b done"));
    }

    [Fact]
    public void StopMoveAnimAndStopRotationAnimStopTheirTwoRegistries()
    {
        AnimMgr anim = Scene();
        Transform ball = Ball("ball", new Vector3(2, 0, 0));
        LuaScriptMgr mgr = TestLua.Run(Head + @"
local function done(name) return function() print(name) end end
anim:MoveTo(ball, {x = 2, y = 5, z = 0}, 1, Linear, done('move'))
anim:AroundTo(ball, {x = 0, y = 0, z = 0}, {x = 0, y = 0, z = 1}, 90, 1, Linear, done('around'))
anim:ScaleTo(ball, {x = 3, y = 3, z = 3}, 1, Linear, done('scale'))
anim:RotationTo(ball, {x = 0, y = 0.7071068, z = 0, w = 0.7071068}, 1, Linear, done('rotation'))
anim:SpinTo(ball, {x = 0, y = 0, z = 90}, 1, Linear, DG.Tweening.RotateMode.Fast, done('spin'))", ("ball", ball));
        StandIn.RunFrames(10);

        // StopMoveAnim clears both the move and around registries for this transform but leaves
        // the rotation registry alone.
        Lua(mgr, "anim:StopMoveAnim(ball, false)");
        Assert.Empty(anim.move_list);
        Assert.Empty(anim.around_list);
        Assert.Single(anim.rotation_list);
        // StopRotationAnim completes rotation and then spin, so the spin's end is applied last.
        Lua(mgr, "anim:StopRotationAnim(ball, true)");
        Assert.Empty(anim.rotation_list);
        Assert.Empty(anim.spin_list);
        Assert.Equal(new[] { "rotation", "spin" }, TestLua.Log.Where(l => l == "rotation" || l == "spin"));
        // The final rotation is 90 degrees about z, which is the spin's target and not the y turn
        // of RotationTo.
        Assert.Equal(0.7071068f, ball.rotation.z, 4);
        Assert.Equal(0.7071068f, ball.rotation.w, 4);

        Vector3 stopped = ball.position;
        StandIn.RunFrames(20);
        Near(stopped, ball.position);
        // The scale tween was never stopped and runs on to its end and callback.
        Near(new Vector3(3, 3, 3), ball.localScale);
        Assert.Equal(1, Count("scale"));
        Assert.Equal(0, Count("move") + Count("around"));
    }

    [Fact]
    public void NumberToCountsAndColourTweensEndAtTheirColour()
    {
        AnimMgr anim = Scene();
        Text text = new GameObject("text").AddComponent<Text>();
        Image image = new GameObject("image").AddComponent<Image>();
        text.color = new Color(1, 1, 1, 1);
        image.color = new Color(1, 1, 1, 1);
        TestLua.Run(Head + @"
anim:NumberTo(text, 0, 100, 1, Linear, function() print('counted') end)
anim:TextColorTo(text, {r = 1, g = 0, b = 0, a = 1}, 1, Linear)
anim:ImageColorTo(image, {r = 0, g = 0.5, b = 1, a = 0}, 0.5, DG.Tweening.Ease.OutQuad, function() print('coloured') end)",
            ("text", text), ("image", image));

        // One frame is 1/30 of the way from 0 to 100, about 3.33, which the text shows as 3.
        StandIn.RunFrame();
        Assert.Equal("3", text.text);
        StandIn.RunFrames(14);
        Assert.Equal("50", text.text);
        // The image tween lasts 0.5 s, so after 15 frames it has ended exactly on its colour
        // despite the OutQuad easing.
        Assert.Equal(new Color(0, 0.5f, 1, 0), image.color);
        Assert.Equal(1, Count("coloured"));
        Assert.Empty(anim.image_color_list);

        StandIn.RunFrames(15);
        Assert.Equal("100", text.text);
        Assert.Equal(new Color(1, 0, 0, 1), text.color);
        Assert.Equal(1, Count("counted"));
        Assert.Empty(anim.number_list);
        Assert.Empty(anim.text_color_list);
    }

    [Fact]
    public void MovePathPassesThroughItsPoints()
    {
        AnimMgr anim = Scene();
        Transform a = Ball("a", new Vector3(0, 0, 0));
        Transform b = Ball("b", new Vector3(0, 0, 0));
        // Without a callback: linear, segments of equal length taken in equal times. With one, the
        // callback comes before the path type: a Catmull-Rom curve, symmetric about its middle point.
        TestLua.Run(Head + @"
local P = DG.Tweening
anim:MovePath(a, {{x = 1, y = 0, z = 0}, {x = 1, y = 1, z = 0}, {x = 0, y = 1, z = 0}}, 1.5, Linear,
    P.PathType.Linear, P.PathMode.Full3D, 10)
anim:MovePath(b, {{x = 1, y = 1, z = 0}, {x = 2, y = 0, z = 0}}, 1, Linear, function() print('curved') end,
    P.PathType.CatmullRom, P.PathMode.TopDown2D, 10)", ("a", a), ("b", b));

        // Ball b is at frame 8, just past a quarter of its 1 s curve.
        StandIn.RunFrames(8);
        Assert.True(b.position.y > b.position.x, "the curve rises more steeply than the straight way");
        StandIn.RunFrames(7);
        // Ball a's three unit segments take 0.5 s, or 15 frames, each, so after frame 15 it
        // reaches the first point.
        Near(new Vector3(1, 0, 0), a.position);
        Near(new Vector3(1, 1, 0), b.position);
        StandIn.RunFrames(15);
        Near(new Vector3(1, 1, 0), a.position);
        // After 30 frames b's 1 s curve has ended, while a is at its second point with one segment
        // left.
        Near(new Vector3(2, 0, 0), b.position);
        Assert.Equal(1, Count("curved"));
        // Frame 46 is past a's 45-frame end, so both paths are over and the move registry is
        // empty.
        StandIn.RunFrames(16);
        Near(new Vector3(0, 1, 0), a.position);
        Assert.Empty(anim.move_list);
    }

    [Fact]
    public void AroundToKeepsTheDistanceToTheCenter()
    {
        Scene();
        Transform ball = Ball("ball", new Vector3(3, 0, 0));
        TestLua.Run(Head + @"
anim:AroundTo(ball, {x = 1, y = 0, z = 0}, {x = 0, y = 0, z = 1}, 180, 1, Linear, function() print('around') end)",
            ("ball", ball));

        // The radius from center (1, 0, 0) to start (3, 0, 0) is 2, and the check after every
        // frame shows it never changes.
        for (int i = 1; i <= 30; i++)
        {
            StandIn.RunFrame();
            Assert.Equal(2f, Distance(ball.position, new Vector3(1, 0, 0)), 4);
            if (i == 15)
            {
                // Halfway through, the ball has turned 90 of the 180 degrees about z, from (3, 0,
                // 0) to (1, 2, 0).
                Near(new Vector3(1, 2, 0), ball.position);
            }
        }
        // The full 180 degrees puts it opposite its start, at (-1, 0, 0).
        Near(new Vector3(-1, 0, 0), ball.position);
        // The rotation turned with it: half a turn about z.
        Assert.Equal(1f, ball.rotation.z, 4);
        Assert.Equal(1, Count("around"));
    }

    [Fact]
    public void JumpToLandsSnappedAndPunchScaleToReturnsToItsScale()
    {
        AnimMgr anim = Scene();
        Transform ball = Ball("ball", new Vector3(0, 0, 0));
        TestLua.Run(Head + @"
anim:JumpTo(ball, {x = 4.4, y = 0, z = 0}, 2, 1, 1, true, Linear, function() print('landed') end)
anim:PunchScaleTo(ball, {x = 1, y = 1, z = 1}, 1, 4, 0)", ("ball", ball));

        float least = 1, most = 1;
        for (int i = 1; i <= 30; i++)
        {
            StandIn.RunFrame();
            least = System.Math.Min(least, ball.localScale.x);
            most = System.Math.Max(most, ball.localScale.x);
            if (i == 15)
            {
                // At the midpoint x is half of 4.4, snapped to 2, and y is the full jump height of
                // 2.
                Near(new Vector3(2, 2, 0), ball.position);
            }
        }
        // With elasticity 0 the punch only swells above the start scale and never shrinks below 1.
        Assert.True(most > 1.5f && least == 1, "punched out, never in with elasticity 0");
        // Snapping rounds the target x of 4.4 to 4 on landing.
        Near(new Vector3(4, 0, 0), ball.position);
        Near(new Vector3(1, 1, 1), ball.localScale);
        Assert.Equal(1, Count("landed"));
        // The punch runs in the scale registry and leaves it once it ends.
        Assert.Empty(anim.scale_list);
    }

    [Fact]
    public void PlayAnimPlaysTheStateOnTheRootsAnimator()
    {
        Scene();
        GameObject hero = new GameObject("hero");
        Animator animator = hero.AddComponent<Animator>();
        TestLua.Run(Head + "anim:PlayAnim(hero, 'Run')", ("hero", hero));
        // The hero object is its own root, so its own Animator has to enter the Run state.
        Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("Run"));
    }

    [Fact]
    public void GotoStateLeavesEveryRegistryEmpty()
    {
        AnimMgr anim = Scene();
        Transform ball = Ball("ball", new Vector3(0, 0, 0));
        Text text = new GameObject("text").AddComponent<Text>();
        Image image = new GameObject("image").AddComponent<Image>();
        LuaScriptMgr mgr = TestLua.Run(Head + @"
local function done() print('called back') end
local zero, one = {x = 0, y = 0, z = 0}, {x = 1, y = 1, z = 1}
anim:MoveTo(ball, one, 1, Linear, done)
anim:AroundTo(ball, zero, {x = 0, y = 0, z = 1}, 90, 1, Linear, done)
anim:SpinTo(ball, one, 1, Linear, DG.Tweening.RotateMode.FastBeyond360, done)
anim:ScaleTo(ball, zero, 1, Linear, done)
anim:RotationTo(ball, {x = 0, y = 0, z = 0, w = 1}, 1, Linear, done)
anim:NumberTo(text, 0, 9, 1, Linear, done)
anim:TextColorTo(text, {r = 0, g = 0, b = 0, a = 0}, 1, Linear, done)
anim:ImageColorTo(image, {r = 0, g = 0, b = 0, a = 0}, 1, Linear, done)",
            ("ball", ball), ("text", text), ("image", image));
        // Three frames in, each of the eight registries holds exactly one tween.
        StandIn.RunFrames(3);
        Assert.Equal(new[] { 1, 1, 1, 1, 1, 1, 1, 1 }, Sizes(anim));

        Lua(mgr, "SelneRo.GameMgr.instance:GotoState(5)");
        // Changing to state 5 empties every registry, matching an array of eight zeros.
        Assert.Equal(new int[8], Sizes(anim));

        Vector3 position = ball.position;
        StandIn.RunFrames(30);
        Near(position, ball.position);
        // After 3 frames the count from 0 to 9 had reached 0.9, shown as 0, and it stays there
        // because the tweens were dropped without callbacks.
        Assert.Equal("0", text.text);
        Assert.Equal(0, Count("called back"));
    }
}
