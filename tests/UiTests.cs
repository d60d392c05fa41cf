/*
 * Exercises the game's UI components, scroll helpers and Lua bindings by building GameObjects
 * directly, then firing pointer events through ExecuteEvents or setting control values. Results
 * are checked through the log, component fields or material values. The helpers at the top build
 * RectTransform objects, the UI camera, drags and pointer events. StandIn.RunFrame runs the frame
 * in which components start and update, so each test places its objects and settings before
 * calling it. Lua scripts run through TestLua with C# objects passed in as globals, and
 * TestLua.Call or TestLua.Global reach back into a script after it ran.
 */
using System;
using LuaInterface;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Audio;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The game's UI components over the engine stand-in: events to Lua, scroll linking and culling,
/// mask clip ranges, draw order, font infos, audio routing, and the UI, physics and NavMesh
/// bindings as Lua uses them.
/// </summary>
public class UiTests
{
    // ---- helpers ----

    static GameObject UiObject(string name, Transform parent, float x, float y, Rect rect)
    {
        // Builds a GameObject with a RectTransform, parents it if asked, then sets its world
        // position and local rect, so the position given is the world one whatever the parent.
        GameObject go = new GameObject(name);
        go.AddComponent<RectTransform>();
        if (parent != null)
        {
            go.transform.SetParent(parent);
        }
        go.transform.position = new Vector3(x, y, 0f);
        ((RectTransform)go.transform).rect = rect;
        return go;
    }

    /// <summary>
    /// The UI camera as the game's scene has it: orthographic over the 1080x1920 screen, so a
    /// world point (x, y) is at UI position (x, y) * 1080 / 1920.
    /// </summary>
    static void CameraUI()
    {
        GameObject go = new GameObject("CameraUI");
        Camera camera = go.AddComponent<Camera>();
        // A half-height of 960 with the camera at (540, 960) makes the view cover world y from 0
        // to 1920.
        camera.orthographicSize = 960f;
        go.transform.position = new Vector3(540f, 960f, -10f);
    }

    static int Count(string line)
    {
        // Counts exact matches, which tells a line logged twice apart from one logged once.
        return TestLua.Log.FindAll(l => l == line).Count;
    }

    static void Fire<T>(GameObject go, ExecuteEvents.EventFunction<T> handler) where T : IEventSystemHandler
    {
        // Sends a fresh PointerEventData straight to the object's handlers of type T, with no
        // raycast or EventSystem between them.
        ExecuteEvents.Execute(go, new PointerEventData(), handler);
    }

    // ---- UI events to Lua ----

    [Fact]
    public void EventRegister_EachControlEventReachesLua_UnregisteRemovesIt()
    {
        TestLua.Reset();
        GameObject go = new GameObject("form");
        InputField input = go.AddComponent<InputField>();
        Toggle toggle = go.AddComponent<Toggle>();
        Slider slider = go.AddComponent<Slider>();
        Dropdown dropdown = go.AddComponent<Dropdown>();
        EventRegister reg = go.AddComponent<EventRegister>();
        // Registers one handler per control. The nil toggle registration is expected to leave the
        // earlier toggle handler working, because "toggle false" is still counted once. Unregiste
        // is a global so the test can call it later through TestLua.Call.
        LuaScriptMgr mgr = TestLua.Run(@"
            reg:RegisteInputFieldOnValueChanged(function(v) print('input ' .. v) end)
            reg:RegisteInputFieldOnEndEdit(function(v) print('end ' .. v) end)
            reg:RegisteToggleOnValueChanged(function(v) print('toggle ' .. tostring(v)) end)
            reg:RegisteSliderOnValueChanged(function(v) print(string.format('slider %g', v)) end)
            reg:RegisteDropdownOnValueChanged(function(v) print(string.format('dropdown %d', v)) end)
            reg:RegisteToggleOnValueChanged(nil)
            function Unregiste()
                reg:UnregisteInputFieldOnValueChanged()
                reg:UnregisteInputFieldOnEndEdit()
                reg:UnregisteToggleOnValueChanged()
                reg:UnregisteSliderOnValueChanged()
                reg:UnregisteDropdownOnValueChanged()
            end", ("reg", reg));

        input.text = "abc";
        // No one edits the field, so its end-of-edit event is invoked directly.
        input.onEndEdit.Invoke("abc");
        toggle.isOn = false;
        slider.value = 0.5f;
        dropdown.value = 2;
        // Each change above must log its line exactly once. Setting isOn to false logs, so the
        // toggle must start switched on.
        string[] lines = { "input abc", "end abc", "toggle false", "slider 0.5", "dropdown 2" };
        foreach (string line in lines)
        {
            Assert.Equal(1, Count(line));
        }

        TestLua.Call(mgr, "Unregiste");
        // After unregistering, each value is moved away and back, because setting a control to the
        // value it already has raises no change event. None of the five lines may be logged again.
        input.text = "x";
        input.text = "abc";
        input.onEndEdit.Invoke("abc");
        toggle.isOn = true;
        toggle.isOn = false;
        slider.value = 0f;
        slider.value = 0.5f;
        dropdown.value = 0;
        dropdown.value = 2;
        foreach (string line in lines)
        {
            Assert.Equal(1, Count(line));
        }
    }

    [Fact]
    public void EventRegister_RegisteringTwiceCallsTwice_MissingControlIsIgnored()
    {
        TestLua.Reset();
        GameObject go = new GameObject("form");
        Toggle toggle = go.AddComponent<Toggle>();
        EventRegister reg = go.AddComponent<EventRegister>();
        // The same function registered twice is called twice. Registering and unregistering on the
        // absent Slider must not raise, which the final print proves.
        TestLua.Run(@"
            local f = function(v) print('toggle ' .. tostring(v)) end
            reg:RegisteToggleOnValueChanged(f)
            reg:RegisteToggleOnValueChanged(f)
            reg:RegisteSliderOnValueChanged(f)
            reg:UnregisteSliderOnValueChanged()
            print('done')", ("reg", reg));

        toggle.isOn = false;
        Assert.Equal(2, Count("toggle false"));
        Assert.True(TestLua.Logged("done"));
    }

    [Fact]
    public void EventTriggerListener_CallsTheLuaDelegateOnItsEvent_NotAfterRemoveAllListeners()
    {
        TestLua.Reset();
        GameObject go = new GameObject("button");
        go.AddComponent<EventTriggerListener>();
        LuaScriptMgr mgr = TestLua.Run(@"
            local listener = EventTriggerListener.Get(target)
            listener:RegisteEvent('OnClick', DelegateFactory.EventTriggerListener_EventTriggerDelegate(function(obj, data)
                print('click ' .. tostring(obj == target))
            end))
            listener:RegisteEvent('OnDrag', DelegateFactory.EventTriggerListener_EventTriggerDelegate(function() print('drag') end))
            function Remove() listener:RemoveAllListeners() end", ("target", go));

        Fire(go, ExecuteEvents.pointerClickHandler);
        Fire(go, ExecuteEvents.dragHandler);
        Fire(go, ExecuteEvents.pointerDownHandler);
        // Only registered events reach Lua: pointer down has no handler, and the click handler
        // receives the GameObject as obj.
        Assert.Equal(new[] { "click true", "drag" }, TestLua.Log.ToArray());

        TestLua.Call(mgr, "Remove");
        Fire(go, ExecuteEvents.pointerClickHandler);
        Fire(go, ExecuteEvents.dragHandler);
        // After RemoveAllListeners neither event logs, so the log still holds just the two earlier
        // lines.
        Assert.Equal(2, TestLua.Log.Count);
    }

    [Fact]
    public void DownUpTrigger_CallsTheLuaDelegateOnItsPointerEvent_NotAfterRemoveAllListeners()
    {
        TestLua.Reset();
        GameObject go = new GameObject("pad");
        DownUpTrigger trigger = go.AddComponent<DownUpTrigger>();
        LuaScriptMgr mgr = TestLua.Run(@"
            trigger:RegisteEvent('OnPointerDown', DelegateFactory.DownUpTrigger_EventTriggerDelegate(function() print('down') end))
            trigger:RegisteEvent('OnPointerUp', DelegateFactory.DownUpTrigger_EventTriggerDelegate(function() print('up') end))
            trigger:RegisteEvent('OnPointerUp', DelegateFactory.DownUpTrigger_EventTriggerDelegate(function() print('up 2') end))
            function Remove() trigger:RemoveAllListeners() end", ("trigger", trigger));

        Fire(go, ExecuteEvents.pointerDownHandler);
        Fire(go, ExecuteEvents.pointerUpHandler);
        Fire(go, ExecuteEvents.pointerEnterHandler);
        // The second OnPointerUp registration replaces the first, so only 'up 2' prints, and
        // pointer enter has no handler.
        Assert.Equal(new[] { "down", "up 2" }, TestLua.Log.ToArray());

        TestLua.Call(mgr, "Remove");
        Fire(go, ExecuteEvents.pointerDownHandler);
        Fire(go, ExecuteEvents.pointerUpHandler);
        Assert.Equal(2, TestLua.Log.Count);
    }

    [Fact]
    public void GameObjTrigger_RegisteredPointerTypeCallsLuaWithTrue_UnknownTypeRaises()
    {
        TestLua.Reset();
        GameObject go = new GameObject("card");
        GameObjTrigger trigger = go.AddComponent<GameObjTrigger>();
        // 'drag' is not a name the trigger knows. The call raises, and pcall turns it into false
        // plus error text that names KeyNotFoundException.
        TestLua.Run(@"
            trigger:RegisteTriggerEvent('click', function(v) print('old ' .. tostring(v)) end)
            trigger:RegisteTriggerEvent('click', function(v) print('click ' .. tostring(v)) end)
            trigger:RegisteTriggerEvent('pointer_down', function(v) print('down ' .. tostring(v)) end)
            local ok, err = pcall(function() trigger:RegisteTriggerEvent('drag', function() end) end)
            print('drag ' .. tostring(ok) .. ' ' .. tostring(err))", ("trigger", trigger));

        Assert.True(TestLua.Logged("drag false"));
        Assert.True(TestLua.Logged("KeyNotFoundException"));
        // Clearing the log leaves only the pointer events below to compare.
        TestLua.Log.Clear();
        Fire(go, ExecuteEvents.pointerClickHandler);
        Fire(go, ExecuteEvents.pointerDownHandler);
        Fire(go, ExecuteEvents.pointerUpHandler);
        // A click runs only the second click callback, passing true, and pointer up has no entry.
        Assert.Equal(new[] { "click true", "down true" }, TestLua.Log.ToArray());
        // Registering a name again replaces its callback but keeps the one trigger entry.
        Assert.Equal(2, trigger.triggers.Count);
    }

    // ---- scroll views ----

    [Fact]
    public void ScrollRectEx_ForwardsItsDragToTheLinkedScrollRects()
    {
        TestLua.Reset();
        // Every view and content in this test shares a 400x400 rect centred on its position.
        Rect rect = new Rect(-200f, -200f, 400f, 400f);
        GameObject linked = UiObject("linked", null, 0f, 0f, rect);
        ScrollRect linkedRect = linked.AddComponent<ScrollRect>();
        linkedRect.content = (RectTransform)UiObject("content", linked.transform, 0f, 0f, rect).transform;
        // The linked view scrolls only horizontally, so it follows the drag on x alone.
        linkedRect.vertical = false;
        // An object with no ScrollRect sits in the link list and must be skipped without error.
        GameObject plain = new GameObject("no scroll rect");

        GameObject main = UiObject("main", null, 0f, 0f, rect);
        // The test expects ScrollRectEx, once the frame has run, to forward drags to the views
        // named on ScrollViewExParam.
        main.AddComponent<ScrollViewExParam>().scroll_together_array = new[] { linked, plain };
        ScrollRectEx mainRect = main.AddComponent<ScrollRectEx>();
        mainRect.content = (RectTransform)UiObject("content", main.transform, 0f, 0f, rect).transform;
        StandIn.RunFrame();

        PointerEventData data = new PointerEventData();
        ExecuteEvents.Execute(main, data, ExecuteEvents.beginDragHandler);
        data.position = new Vector2(-300f, 50f);
        ExecuteEvents.Execute(main, data, ExecuteEvents.dragHandler);
        ExecuteEvents.Execute(main, data, ExecuteEvents.endDragHandler);
        // A drag from (0, 0) to (-300, 50) moves the main content by that delta. The linked
        // content moves -300 on x and keeps y at 0 because its vertical scrolling is off.
        Assert.Equal(-300f, mainRect.content.position.x);
        Assert.Equal(50f, mainRect.content.position.y);
        Assert.Equal(-300f, linkedRect.content.position.x);
        Assert.Equal(0f, linkedRect.content.position.y);

        // The end of the drag reached the linked view too: a stray drag moves neither.
        data.position = new Vector2(500f, 500f);
        ExecuteEvents.Execute(main, data, ExecuteEvents.dragHandler);
        Assert.Equal(-300f, linkedRect.content.position.x);
        Assert.Equal(-300f, mainRect.content.position.x);

        // Two views that list each other pass a drag on once, not back and forth.
        GameObject other = UiObject("other", null, 0f, 0f, rect);
        other.AddComponent<ScrollViewExParam>().scroll_together_array = new[] { main };
        ScrollRectEx otherRect = other.AddComponent<ScrollRectEx>();
        otherRect.content = (RectTransform)UiObject("content", other.transform, 0f, 0f, rect).transform;
        StandIn.RunFrame();
        // main's own link list is replaced with other, so the two views now list each other.
        mainRect.scroll_together_array = new[] { other };
        data.position = new Vector2();
        ExecuteEvents.Execute(other, data, ExecuteEvents.beginDragHandler);
        data.position = new Vector2(100f, 0f);
        ExecuteEvents.Execute(other, data, ExecuteEvents.dragHandler);
        // other moves by 100, and main moves from -300 to -200, exactly one step of 100, so the
        // drag was not passed back and applied a second time.
        Assert.Equal(100f, otherRect.content.position.x);
        Assert.Equal(-200f, mainRect.content.position.x);
    }

    /// <summary>
    /// A 400x400 ScrollRect at the screen's centre (UI x 103.75..503.75, y 340..740) whose content
    /// holds an item, with one child, at each offset; the culling margin is half the view on the
    /// scrolled axes and a huge one on the other. Returns each item's child.
    /// </summary>
    static GameObject[] OptimizedScroll(bool horizontal, bool vertical, Rect contentRect, params Vector2[] offsets)
    {
        CameraUI();
        GameObject view = UiObject("view", null, 540f, 960f, new Rect(-200f, -200f, 400f, 400f));
        ScrollRect scroll = view.AddComponent<ScrollRect>();
        scroll.horizontal = horizontal;
        scroll.vertical = vertical;
        scroll.content = (RectTransform)UiObject("content", view.transform, 540f, 960f, contentRect).transform;
        GameObject[] icons = new GameObject[offsets.Length];
        for (int i = 0; i < offsets.Length; i++)
        {
            // Each item is a 100x100 child of content at its offset from the centre (540, 960).
            // Its single icon child's active flag shows whether the item was culled.
            GameObject item = UiObject("item" + i, scroll.content, 540f + offsets[i].x, 960f + offsets[i].y, new Rect(-50f, -50f, 100f, 100f));
            icons[i] = new GameObject("icon" + i);
            icons[i].transform.SetParent(item.transform);
        }
        ScrollRectOptimize optimize = view.AddComponent<ScrollRectOptimize>();
        optimize.horizontal_optimize_range = horizontal ? 0.5 : 5;
        optimize.vertical_optimize_range = vertical ? 0.5 : 5;
        return icons;
    }

    /// <summary>Drags the view by (x, y) and runs a frame, in which it reports its new position.</summary>
    static void Drag(GameObject view, float x, float y)
    {
        PointerEventData data = new PointerEventData();
        // The drag is sent as begin, move and end, in the order a real gesture gives them, so the
        // view never keeps a half-finished drag.
        ExecuteEvents.Execute(view, data, ExecuteEvents.beginDragHandler);
        data.position = new Vector2(x, y);
        ExecuteEvents.Execute(view, data, ExecuteEvents.dragHandler);
        ExecuteEvents.Execute(view, data, ExecuteEvents.endDragHandler);
        StandIn.RunFrame();
    }

    static bool[] Shown(GameObject[] icons)
    {
        // activeSelf reads each icon's own flag, not whether its parents are active.
        return Array.ConvertAll(icons, icon => icon.activeSelf);
    }

    [Fact]
    public void ScrollRectOptimize_HorizontalScroll_SwitchesOffChildrenOfItemsFarOutside_AndBackOn()
    {
        TestLua.Reset();
        // Items sit at x offsets 0, 1000 and 2000 in content 2400 wide. With a margin of half a
        // view, the two far items are well outside the 400-wide view and only the first keeps its
        // icon.
        GameObject[] icons = OptimizedScroll(true, false, new Rect(-200f, -200f, 2400f, 400f),
            new Vector2(0f, 0f), new Vector2(1000f, 0f), new Vector2(2000f, 0f));
        GameObject view = GameObject.Find("view");
        StandIn.RunFrame();
        Assert.Equal(new[] { true, false, false }, Shown(icons));
        // Items keep their slot: only their children go.
        Assert.True(icons[1].transform.parent.gameObject.activeSelf);

        // Dragging the content 1000 to the left puts the second item at the centre and the first
        // item 1000 away, so their states swap. Dragging back restores them.
        Drag(view, -1000f, 0f);
        Assert.Equal(new[] { false, true, false }, Shown(icons));
        Drag(view, 1000f, 0f);
        Assert.Equal(new[] { true, false, false }, Shown(icons));
    }

    [Fact]
    public void ScrollRectOptimize_VerticalScroll_SwitchesOffChildrenOfItemsFarOutside_AndBackOn()
    {
        TestLua.Reset();
        // The content reaches 2200 downward, with items at 0, -1000 and -2000 below the centre.
        GameObject[] icons = OptimizedScroll(false, true, new Rect(-200f, -2200f, 400f, 2400f),
            new Vector2(0f, 0f), new Vector2(0f, -1000f), new Vector2(0f, -2000f));
        GameObject view = GameObject.Find("view");
        StandIn.RunFrame();
        Assert.Equal(new[] { true, false, false }, Shown(icons));

        // Dragging up by 1000 brings the item at -1000 to the centre.
        Drag(view, 0f, 1000f);
        Assert.Equal(new[] { false, true, false }, Shown(icons));
        Drag(view, 0f, -1000f);
        Assert.Equal(new[] { true, false, false }, Shown(icons));
    }

    [Fact]
    public void ScrollRectOptimize_BothAxes_HidesOnlyItemsOutsideOnBoth_AndSkipsIgnoredLayout()
    {
        TestLua.Reset();
        // With both axes scrolled, an item is hidden only when it lies outside on x and on y. The
        // fourth item, at (1000, -2000), is expected to be the only one hidden.
        GameObject[] icons = OptimizedScroll(true, true, new Rect(-200f, -2200f, 2400f, 2400f),
            new Vector2(1000f, 0f), new Vector2(0f, -1000f), new Vector2(1000f, -1000f), new Vector2(1000f, -2000f), new Vector2(2000f, -2000f));
        // Each axis keeps its own margin: half the view on x, one and a half views on y.
        GameObject.Find("view").GetComponent<ScrollRectOptimize>().vertical_optimize_range = 1.5;
        // The last item is far outside on both axes, but it is marked ignoreLayout, and the test
        // expects its icon left on.
        icons[4].transform.parent.gameObject.AddComponent<LayoutElement>().ignoreLayout = true;
        StandIn.RunFrame();
        Assert.Equal(new[] { true, true, true, false, true }, Shown(icons));
    }

    // ---- mask, depth, font, audio ----

    [Fact]
    public void SelneRoMask_SetsItsClipRangeOnParticleAndMeshMaterials()
    {
        TestLua.Reset();
        CameraUI();
        GameObject canvas = new GameObject("CanvasUI");
        canvas.transform.localScale = new Vector3(2f, 2f, 2f);
        GameObject mask = UiObject("mask", null, 540f, 960f, new Rect(-200f, -100f, 400f, 200f));
        mask.transform.SetParent(canvas.transform);

        GameObject particle = new GameObject("particle");
        particle.transform.SetParent(mask.transform);
        Material particleMat = new Material(Shader.Find("UI/Clip"));
        // The particle's clip values are expected on its shared material itself.
        particle.AddComponent<ParticleSystem>().GetComponent<Renderer>().sharedMaterial = particleMat;
        GameObject mesh = new GameObject("mesh");
        mesh.transform.SetParent(mask.transform);
        // The mesh is inactive, yet its material instance is still expected to receive the clip
        // range.
        mesh.SetActive(false);
        Material meshMat = new Material(Shader.Find("UI/Clip"));
        MeshRenderer meshRenderer = mesh.AddComponent<MeshRenderer>();
        meshRenderer.sharedMaterial = meshMat;

        // The mask is added after every renderer under it exists, and the frame that follows
        // writes the ranges.
        mask.AddComponent<SelneRoMask>();
        StandIn.RunFrame();

        // The mask at the centre: UI range x 340..740, y 860..1060 over 1080 by 1920, to -1..1,
        // times the mask's scale within the canvas (1 / 2), is a window centred on 0.
        float[] expected = { -0.18519f, 0.18519f, -0.05208f, 0.05208f };
        string[] keys = { "_MinX", "_MaxX", "_MinY", "_MaxY" };
        // On the renderer, materials[0] is the renderer's own material instance, which is where
        // the mesh's values are expected.
        Material meshInstance = meshRenderer.materials[0];
        for (int i = 0; i < keys.Length; i++)
        {
            Assert.Equal(expected[i], particleMat.GetFloat(keys[i]), 4);
            Assert.Equal(expected[i], meshInstance.GetFloat(keys[i]), 4);
            // The mesh got its own copy, so the shared asset stays unclipped.
            Assert.Equal(0f, meshMat.GetFloat(keys[i]));
        }
    }

    [Fact]
    public void UIDepth_SetsCanvasOrder_OrRendererOrderWithLineWidthCollapsedAtZero()
    {
        TestLua.Reset();
        GameObject panel = new GameObject("panel");
        // isUI is left at its default, so UIDepth is expected to give the panel a Canvas with
        // overrideSorting and order 5.
        panel.AddComponent<UIDepth>().order = 5;

        GameObject effect = new GameObject("effect");
        UIDepth depth = effect.AddComponent<UIDepth>();
        // With isUI false, the order goes to the renderers under the object instead, and no Canvas
        // is added.
        depth.isUI = false;
        depth.order = 2;
        GameObject part = new GameObject("part");
        part.transform.SetParent(effect.transform);
        MeshRenderer renderer = part.AddComponent<MeshRenderer>();
        XLineRenderer line = part.AddComponent<XLineRenderer>();
        line.max_width = 1.5f;
        StandIn.RunFrame();

        Canvas canvas = panel.GetComponent<Canvas>();
        Assert.True(canvas.overrideSorting);
        Assert.Equal(5, canvas.sortingOrder);
        Assert.Equal(2, renderer.sortingOrder);
        Assert.Null(effect.GetComponent<Canvas>());

        // SetSortingOrder(0) is expected to collapse the line's max_width to 0 and set the order
        // to 0. A non-zero order then brings max_width back to 1.5, its earlier value.
        TestLua.Run(@"
            depth:SetSortingOrder(0)
            print(string.format('width %g order %d', line.max_width, depth.order))
            depth:SetSortingOrder(7)
            print(string.format('width %g', line.max_width))
            panel:SetSortingOrder(9)", ("depth", depth), ("line", line), ("panel", panel.GetComponent<UIDepth>()));
        Assert.True(TestLua.Logged("width 0 order 0"));
        Assert.True(TestLua.Logged("width 1.5"));
        // Order 7 reaches the child renderer, and order 9 reaches the panel's canvas.
        Assert.Equal(7, renderer.sortingOrder);
        Assert.Equal(9, canvas.sortingOrder);
    }

    [Fact]
    public void FontUtil_GivesOneEntryPerCharacter()
    {
        TestLua.Reset();
        Font font = new Font("Arial");
        // "aba" repeats a character on purpose: each position gets its own entry, so the result
        // has three entries.
        XCharacterInfo[] infos = FontUtil.GetCharacterInfos("aba", font, 24);
        Assert.Equal(new[] { "a", "b", "a" }, Array.ConvertAll(infos, info => info.ch));
        // characterInfo.index holds the character code, and every entry's size is the requested
        // 24.
        Assert.Equal(new[] { 'a', 'b', 'a' }, Array.ConvertAll(infos, info => (char)info.characterInfo.index));
        Assert.All(infos, info => Assert.Equal(24, info.characterInfo.size));
        // An empty string gives an empty array, not null.
        Assert.Empty(FontUtil.GetCharacterInfos("", font, 24));
    }

    [Fact]
    public void AudioMixerMgr_RoutesToTheFirstMatchingGroup_FalseWhenNone()
    {
        TestLua.Reset();
        GameObject go = new GameObject("audio");
        AudioMixerMgr mixerMgr = go.AddComponent<AudioMixerMgr>();
        // Groups are named by their path, and only MusicVolume is exposed as a parameter.
        mixerMgr.audio_mixer = new AudioMixer(new[] { "Master", "Master/Music", "Master/SFX", "Master/SFX/UI" }, "MusicVolume");
        AudioSource source = go.AddComponent<AudioSource>();

        // "SFX" is expected to pick Master/SFX, not Master/SFX/UI, and the group name read back is
        // the last part of the path.
        Assert.True(mixerMgr.SetSoundSourceOutput(source, "SFX"));
        Assert.Equal("SFX", source.outputAudioMixerGroup.name);
        Assert.True(mixerMgr.SetSoundSourceOutput(source, "Master"));
        Assert.Equal("Master", source.outputAudioMixerGroup.name);
        // No group is named Voice, so the call returns false and the source keeps its previous
        // output.
        Assert.False(mixerMgr.SetSoundSourceOutput(source, "Voice"));
        Assert.Equal("Master", source.outputAudioMixerGroup.name);

        float volume;
        // SetFloat succeeds only for an exposed name: MusicVolume reads back -12, and Pitch
        // returns false.
        Assert.True(mixerMgr.SetFloat("MusicVolume", -12f));
        Assert.True(mixerMgr.audio_mixer.GetFloat("MusicVolume", out volume));
        Assert.Equal(-12f, volume);
        Assert.False(mixerMgr.SetFloat("Pitch", 1f));
    }

    // ---- bindings from Lua ----

    [Fact]
    public void XLineRenderer_FieldsFromLua()
    {
        TestLua.Reset();
        XLineRenderer line = new GameObject("line").AddComponent<XLineRenderer>();
        Material mat = new Material(Shader.Find("Line"));
        AnimationCurve curve = new AnimationCurve();
        Transform target = new GameObject("target").transform;
        // loop_count 2.9 and sheet_y 3.7 are expected to print 2 and 3 under %d. The colors table
        // becomes a C# array with a Length and indices from 0, so colors[1] is the second colour,
        // with alpha 0.5.
        TestLua.Run(@"
            line.mat = mat
            line.width = curve
            line.use_max_width = true
            line.max_width = 2.5
            line.original_max_width = 3
            line.life_time = 1.5
            line.loop_count = 2.9
            line.use_tile = true
            line.tile_size = 0.25
            line.sheet_y = 3.7
            line.sheet_fps = 12
            line.colors = { {r = 1, g = 0, b = 0, a = 1}, {r = 0, g = 0, b = 1, a = 0.5} }
            line.test_replay = true
            line.target = target
            print(string.format('read %g %g %d %d %g %s %s', line.max_width, line.tile_size, line.loop_count,
                line.sheet_y, line.colors[1].a, tostring(line.use_tile), tostring(line.target ~= nil)))
            print('length ' .. line.colors.Length)
            print('new ' .. tostring(pcall(XLineRenderer.New)))
            line:OnDestroy()", ("line", line), ("mat", mat), ("curve", curve), ("target", target));

        Assert.True(TestLua.Logged("read 2.5 0.25 2 3 0.5 true true"));
        Assert.True(TestLua.Logged("length 2"));
        // XLineRenderer can't be constructed from Lua: New raises and pcall returns false.
        Assert.True(TestLua.Logged("new false"));
        Assert.Same(mat, line.mat);
        Assert.Same(curve, line.width);
        Assert.True(line.use_max_width && line.use_tile && line.test_replay);
        Assert.Equal(new[] { 3f, 1.5f, 12f }, new[] { line.original_max_width, line.life_time, line.sheet_fps });
        Assert.Equal(new Color(0f, 0f, 1f, 0.5f), line.colors[1]);
        // OnDestroy let the target go.
        Assert.Null(line.target);
    }

    [Fact]
    public void Joint2D_FieldsAndCallsFromLua()
    {
        TestLua.Reset();
        GameObject go = new GameObject("hinge");
        Joint2D joint = go.AddComponent<Joint2D>();
        Rigidbody2D body = new GameObject("body").AddComponent<Rigidbody2D>();
        // A fresh joint is expected to report a breakForce equal to math.huge and collision off.
        TestLua.Run(@"
            print('default ' .. tostring(joint.breakForce == math.huge) .. ' ' .. tostring(joint.enableCollision))
            joint.connectedBody = body
            joint.enableCollision = true
            joint.breakForce = 250
            joint.breakTorque = 40
            print(string.format('read %g %g %s', joint.breakForce, joint.breakTorque, tostring(joint.enableCollision)))
            local f = joint:GetReactionForce(0.02)
            print(string.format('force %g %g %g %g', f.x, f.y, joint:GetReactionTorque(0.02), joint.reactionTorque))
            print('set read-only ' .. tostring(pcall(function() joint.reactionTorque = 1 end)))
            made = UnityEngine.Joint2D.New()
            print('new with arg ' .. tostring(pcall(UnityEngine.Joint2D.New, 1)))", ("joint", joint), ("body", body));

        Assert.True(TestLua.Logged("default true false"));
        Assert.True(TestLua.Logged("read 250 40 true"));
        // Nothing is simulated, so no force acts on the joint.
        Assert.True(TestLua.Logged("force 0 0 0 0"));
        // reactionTorque has no setter reachable from Lua, so assigning it raises.
        Assert.True(TestLua.Logged("set read-only false"));
        // New takes no arguments: the bare call above succeeds, and passing one raises.
        Assert.True(TestLua.Logged("new with arg false"));
        Assert.Same(body, joint.connectedBody);
    }

    [Fact]
    public void SpriteState_FieldsAndEqualsFromLua()
    {
        TestLua.Reset();
        Texture2D texture = new Texture2D(8, 8);
        Sprite pressed = Sprite.Create(texture, new Rect(0f, 0f, 8f, 8f), new Vector2(0.5f, 0.5f));
        Sprite disabled = Sprite.Create(texture, new Rect(0f, 0f, 4f, 4f), new Vector2(0.5f, 0.5f));
        // Equals compares field by field: the second state differs from the first until its
        // pressed and disabled sprites match.
        LuaScriptMgr mgr = TestLua.Run(@"
            local SpriteState = UnityEngine.UI.SpriteState
            state = SpriteState.New()
            state.pressedSprite = pressed
            state.disabledSprite = disabled
            local other = SpriteState.New()
            print('equal ' .. tostring(state:Equals(other)))
            other.pressedSprite = pressed
            other.disabledSprite = disabled
            print('equal ' .. tostring(state:Equals(other)))
            print('highlighted ' .. tostring(state.highlightedSprite == nil))
            print('new with arg ' .. tostring(pcall(SpriteState.New, 1)))", ("pressed", pressed), ("disabled", disabled));

        Assert.Equal(new[] { "equal false", "equal true", "highlighted true", "new with arg false" }, TestLua.Log.ToArray());
        // The global read back holds the sprites set from Lua, and the highlighted sprite, never
        // set, stays null.
        SpriteState state = (SpriteState)TestLua.Global(mgr, "state");
        Assert.Same(pressed, state.pressedSprite);
        Assert.Same(disabled, state.disabledSprite);
        Assert.Null(state.highlightedSprite);
    }

    [Fact]
    public void NavMesh_CallsAndFieldsFromLua()
    {
        TestLua.Reset();
        NavMeshData data = new NavMeshData();
        LuaScriptMgr mgr = TestLua.Run(@"
            local NavMesh = UnityEngine.AI.NavMesh
            NavMesh.avoidancePredictionTime = 0.5
            NavMesh.pathfindingIterationsPerFrame = 2.9
            NavMesh.onPreUpdate = function() print('pre update') end
            print(string.format('fields %d %g %d', NavMesh.AllAreas, NavMesh.avoidancePredictionTime, NavMesh.pathfindingIterationsPerFrame))

            NavMesh.SetAreaCost(2, 4.5)
            print(string.format('cost %g %g', NavMesh.GetAreaCost(2), NavMesh.GetAreaCost(0)))
            print(string.format('area %d %d', NavMesh.GetAreaFromName('Jump'), NavMesh.GetAreaFromName('Lava')))

            kept = NavMesh.AddNavMeshData(data)
            removed = NavMesh.AddNavMeshData(data, {x = 1, y = 0, z = 0}, {x = 0, y = 0, z = 0, w = 1})
            NavMesh.RemoveNavMeshData(removed)
            local settings = NavMesh.CreateSettings()
            print(string.format('settings %d %s', NavMesh.GetSettingsCount(), NavMesh.GetSettingsNameFromID(0)))

            local found, hit = NavMesh.SamplePosition({x = 0, y = 0, z = 0}, nil, 1.5, NavMesh.AllAreas)
            local blocked = NavMesh.Raycast({x = 0, y = 0, z = 0}, {x = 5, y = 0, z = 0}, nil, NavMesh.AllAreas)
            print('queries ' .. tostring(found) .. ' ' .. tostring(hit ~= nil) .. ' ' .. tostring(blocked))
            print('bad raycast ' .. tostring(pcall(NavMesh.Raycast, {x = 0, y = 0, z = 0}, {x = 5, y = 0, z = 0}, nil, 'mask')))
            print('new ' .. tostring(pcall(NavMesh.New)))", ("data", data));

        // AllAreas is -1, 2.9 iterations read back as 2, an unset area cost is 1, Jump is area 2
        // and an unknown name gives -1. After CreateSettings there are two settings, and id 0 is
        // named Humanoid. SamplePosition finds nothing but still returns a hit value, Raycast
        // reports no block, and both the string mask and New raise.
        string[] expected = { "fields -1 0.5 2", "cost 4.5 1", "area 2 -1", "settings 2 Humanoid",
            "queries false true false", "bad raycast false", "new false" };
        Assert.Equal(expected, TestLua.Log.ToArray());
        // The first data added stays valid, while the second was removed, so its instance reports
        // invalid.
        Assert.True(((NavMeshDataInstance)TestLua.Global(mgr, "kept")).valid);
        Assert.False(((NavMeshDataInstance)TestLua.Global(mgr, "removed")).valid);

        // onPreUpdate was assigned a Lua function, so invoking the C# delegate must run it and log
        // its line.
        NavMesh.onPreUpdate();
        Assert.True(TestLua.Logged("pre update"));
    }
}
