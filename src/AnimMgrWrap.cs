/*
 * Exposes AnimMgr, a MonoBehaviour that drives DOTween animations, to Lua by registering static
 * callbacks under the library name "AnimMgr". Each callback reads its arguments from the Lua
 * stack, where the AnimMgr receiver always sits at slot 1. It converts them to Unity and DOTween
 * types through the small Get helpers and forwards them to the AnimMgr method of the same name.
 * Tweening callbacks choose between an overload with or without a trailing Lua callback by
 * counting stack entries, while stop callbacks demand an exact count. Eight dictionaries that map
 * each animated target to its Tween can be read and replaced from Lua through get_ and set_ pairs,
 * which find the receiver via GetSelfForMember.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using LuaInterface;

public class AnimMgrWrap
{
    /// <summary>
    /// Must run for a Lua state before any script uses AnimMgr. It hands both tables to
    /// RegisterLib, which binds each Lua-side name to the callback beside it.
    /// </summary>
    public static void Register(IntPtr L)
    {
        // Method table. "New" maps to _CreateAnimMgr and "__eq" maps to Lua_Eq, so the Lua
        // equality operator on AnimMgr values is answered by a Unity object comparison. Every
        // other entry uses the same name as the AnimMgr method it forwards to.
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("CleanAll", CleanAll),
            new LuaMethod("PlayAnim", PlayAnim),
            new LuaMethod("JumpTo", JumpTo),
            new LuaMethod("MoveTo", MoveTo),
            new LuaMethod("LocalMoveTo", LocalMoveTo),
            new LuaMethod("MovePath", MovePath),
            new LuaMethod("StopMoveTo", StopMoveTo),
            new LuaMethod("ScaleTo", ScaleTo),
            new LuaMethod("PunchScaleTo", PunchScaleTo),
            new LuaMethod("StopScaleTo", StopScaleTo),
            new LuaMethod("RotationTo", RotationTo),
            new LuaMethod("SpinTo", SpinTo),
            new LuaMethod("StopSpinTo", StopSpinTo),
            new LuaMethod("AroundTo", AroundTo),
            new LuaMethod("StopAroundTo", StopAroundTo),
            new LuaMethod("StopMoveAnim", StopMoveAnim),
            new LuaMethod("StopRotationAnim", StopRotationAnim),
            new LuaMethod("NumberTo", NumberTo),
            new LuaMethod("StopNumberTo", StopNumberTo),
            new LuaMethod("ImageColorTo", ImageColorTo),
            new LuaMethod("StopImageColorTo", StopImageColorTo),
            new LuaMethod("TextColorTo", TextColorTo),
            new LuaMethod("StopTextColorTo", StopTextColorTo),
            new LuaMethod("New", _CreateAnimMgr),
            new LuaMethod("GetClassType", GetClassType),
            new LuaMethod("__eq", Lua_Eq),
        };

        // Field table that pairs each exposed dictionary with a getter and a setter. The
        // dictionaries are keyed by the Transform, Text or Image being animated, and each value is
        // a Tween.
        LuaField[] fields = new LuaField[]
        {
            new LuaField("rotation_list", get_rotation_list, set_rotation_list),
            new LuaField("around_list", get_around_list, set_around_list),
            new LuaField("spin_list", get_spin_list, set_spin_list),
            new LuaField("scale_list", get_scale_list, set_scale_list),
            new LuaField("move_list", get_move_list, set_move_list),
            new LuaField("number_list", get_number_list, set_number_list),
            new LuaField("image_color_list", get_image_color_list, set_image_color_list),
            new LuaField("text_color_list", get_text_color_list, set_text_color_list),
        };

        // typeof(MonoBehaviour) is passed as the base type for this library.
        LuaScriptMgr.RegisterLib(L, "AnimMgr", typeof(AnimMgr), regs, fields, typeof(MonoBehaviour));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateAnimMgr(IntPtr L)
    {
        // Scripts cannot create an AnimMgr: calling AnimMgr.New raises a Lua error, so Lua can
        // only work with AnimMgr instances it obtains some other way.
        LuaDLL.luaL_error(L, "AnimMgr class does not have a constructor function");
        // Returns 0, following the Lua C function convention in which the return value counts the
        // results left on the stack.
        return 0;
    }

    /// <summary>
    /// Set once, so GetClassType pushes the same Type object on every call.
    /// </summary>
    static Type classType = typeof(AnimMgr);

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    /// <summary>
    /// Used by every field getter and setter. It takes the receiver from stack slot 1 and, when
    /// that is null, raises a Lua error whose wording depends on what slot 1 holds. memberName is
    /// used only to build that message.
    /// </summary>
    static AnimMgr GetSelfForMember(IntPtr L, string memberName)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        AnimMgr obj = (AnimMgr)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            // When slot 1 holds a Lua table, the message calls the member unknown. For any other
            // type, nil included, it reports an attempt to index a nil value.
            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name " + memberName);
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index " + memberName + " on a nil value");
            }
        }

        return obj;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_rotation_list(IntPtr L)
    {
        AnimMgr obj = GetSelfForMember(L, "rotation_list");
        // Each getter pushes the dictionary through PushObject and returns 1, the count of values
        // Lua receives.
        LuaScriptMgr.PushObject(L, obj.rotation_list);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_around_list(IntPtr L)
    {
        AnimMgr obj = GetSelfForMember(L, "around_list");
        LuaScriptMgr.PushObject(L, obj.around_list);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_spin_list(IntPtr L)
    {
        AnimMgr obj = GetSelfForMember(L, "spin_list");
        LuaScriptMgr.PushObject(L, obj.spin_list);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_scale_list(IntPtr L)
    {
        AnimMgr obj = GetSelfForMember(L, "scale_list");
        LuaScriptMgr.PushObject(L, obj.scale_list);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_move_list(IntPtr L)
    {
        AnimMgr obj = GetSelfForMember(L, "move_list");
        LuaScriptMgr.PushObject(L, obj.move_list);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_number_list(IntPtr L)
    {
        AnimMgr obj = GetSelfForMember(L, "number_list");
        LuaScriptMgr.PushObject(L, obj.number_list);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_image_color_list(IntPtr L)
    {
        AnimMgr obj = GetSelfForMember(L, "image_color_list");
        LuaScriptMgr.PushObject(L, obj.image_color_list);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_text_color_list(IntPtr L)
    {
        AnimMgr obj = GetSelfForMember(L, "text_color_list");
        LuaScriptMgr.PushObject(L, obj.text_color_list);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_rotation_list(IntPtr L)
    {
        AnimMgr obj = GetSelfForMember(L, "rotation_list");
        // Setters read the replacement from slot 3, with the receiver at slot 1, and return 0
        // because they push nothing. GetNetObject is asked for a Dictionary<Transform, Tween>. The
        // field is replaced as a whole, so Tweens held only in the previous dictionary are no
        // longer referenced by this field.
        obj.rotation_list = (Dictionary<Transform, Tween>)LuaScriptMgr.GetNetObject(L, 3, typeof(Dictionary<Transform, Tween>));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_around_list(IntPtr L)
    {
        AnimMgr obj = GetSelfForMember(L, "around_list");
        obj.around_list = (Dictionary<Transform, Tween>)LuaScriptMgr.GetNetObject(L, 3, typeof(Dictionary<Transform, Tween>));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_spin_list(IntPtr L)
    {
        AnimMgr obj = GetSelfForMember(L, "spin_list");
        obj.spin_list = (Dictionary<Transform, Tween>)LuaScriptMgr.GetNetObject(L, 3, typeof(Dictionary<Transform, Tween>));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_scale_list(IntPtr L)
    {
        AnimMgr obj = GetSelfForMember(L, "scale_list");
        obj.scale_list = (Dictionary<Transform, Tween>)LuaScriptMgr.GetNetObject(L, 3, typeof(Dictionary<Transform, Tween>));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_move_list(IntPtr L)
    {
        AnimMgr obj = GetSelfForMember(L, "move_list");
        obj.move_list = (Dictionary<Transform, Tween>)LuaScriptMgr.GetNetObject(L, 3, typeof(Dictionary<Transform, Tween>));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_number_list(IntPtr L)
    {
        AnimMgr obj = GetSelfForMember(L, "number_list");
        // number_list and text_color_list are keyed by Text, and image_color_list by Image, so
        // these three setters request those dictionary types instead of the Transform-keyed one.
        obj.number_list = (Dictionary<Text, Tween>)LuaScriptMgr.GetNetObject(L, 3, typeof(Dictionary<Text, Tween>));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_image_color_list(IntPtr L)
    {
        AnimMgr obj = GetSelfForMember(L, "image_color_list");
        obj.image_color_list = (Dictionary<Image, Tween>)LuaScriptMgr.GetNetObject(L, 3, typeof(Dictionary<Image, Tween>));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_text_color_list(IntPtr L)
    {
        AnimMgr obj = GetSelfForMember(L, "text_color_list");
        obj.text_color_list = (Dictionary<Text, Tween>)LuaScriptMgr.GetNetObject(L, 3, typeof(Dictionary<Text, Tween>));
        return 0;
    }

    /// <summary>
    /// Receiver lookup for method calls, as opposed to field access. It reads slot 1 through
    /// GetUnityObjectSelf together with the class name.
    /// </summary>
    static AnimMgr GetSelf(IntPtr L)
    {
        return (AnimMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "AnimMgr");
    }

    /// <summary>
    /// Thin typed readers shared by the method callbacks. Each one casts what LuaScriptMgr returns
    /// for the given slot to the component type the AnimMgr method expects.
    /// </summary>
    static Transform GetTransform(IntPtr L, int index)
    {
        return (Transform)LuaScriptMgr.GetUnityObject(L, index, typeof(Transform));
    }

    static Text GetText(IntPtr L, int index)
    {
        return (Text)LuaScriptMgr.GetUnityObject(L, index, typeof(Text));
    }

    static Image GetImage(IntPtr L, int index)
    {
        return (Image)LuaScriptMgr.GetUnityObject(L, index, typeof(Image));
    }

    /// <summary>
    /// Ease is fetched through GetNetObject and unboxed. If the slot does not yield a boxed Ease,
    /// the cast throws InvalidCastException rather than converting the value.
    /// </summary>
    static Ease GetEase(IntPtr L, int index)
    {
        return (Ease)LuaScriptMgr.GetNetObject(L, index, typeof(Ease));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CleanAll(IntPtr L)
    {
        // Exactly one entry is allowed: the receiver itself, as in a Lua call written
        // obj:CleanAll().
        LuaScriptMgr.CheckArgsCount(L, 1);
        AnimMgr obj = GetSelf(L);
        obj.CleanAll();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int PlayAnim(IntPtr L)
    {
        // Three entries: the receiver, the root GameObject at slot 2, and the animation name read
        // as a string from slot 3.
        LuaScriptMgr.CheckArgsCount(L, 3);
        AnimMgr obj = GetSelf(L);
        GameObject root = (GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(GameObject));
        string animName = LuaScriptMgr.GetLuaString(L, 3);
        obj.PlayAnim(root, animName);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int JumpTo(IntPtr L)
    {
        // The count includes the receiver. Eight entries are self plus the seven jump parameters,
        // and nine add a callback at the end.
        int count = LuaDLL.lua_gettop(L);

        if (count == 8 || count == 9)
        {
            AnimMgr obj = GetSelf(L);
            Transform target = GetTransform(L, 2);
            Vector3 toPos = LuaScriptMgr.GetVector3(L, 3);
            float height = (float)LuaScriptMgr.GetNumber(L, 4);
            // The (int) cast drops any fraction, so a jump count of 2.9 from Lua becomes 2.
            int num = (int)LuaScriptMgr.GetNumber(L, 5);
            float duration = (float)LuaScriptMgr.GetNumber(L, 6);
            bool snapping = LuaScriptMgr.GetBoolean(L, 7);
            Ease ease = GetEase(L, 8);

            // With exactly eight entries, slot 9 is never read and the overload without a callback
            // runs. Otherwise the LuaFunction at slot 9 goes to the overload that takes one.
            if (count == 8)
            {
                obj.JumpTo(target, toPos, height, num, duration, snapping, ease);
            }
            else
            {
                LuaFunction cb = LuaScriptMgr.GetLuaFunction(L, 9);
                obj.JumpTo(target, toPos, height, num, duration, snapping, ease, cb);
            }

            return 0;
        }

        // Reached for any count other than 8 or 9.
        LuaDLL.luaL_error(L, "invalid arguments to method: AnimMgr.JumpTo");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int MoveTo(IntPtr L)
    {
        // Same dispatch as JumpTo with a shorter list. obj:MoveTo(t, v, 0.5, ease) gives a count
        // of 5 (self, t, v, 0.5, ease) and uses the overload without a callback; adding a function
        // makes the count 6.
        int count = LuaDLL.lua_gettop(L);

        if (count == 5 || count == 6)
        {
            AnimMgr obj = GetSelf(L);
            Transform target = GetTransform(L, 2);
            Vector3 to = LuaScriptMgr.GetVector3(L, 3);
            float duration = (float)LuaScriptMgr.GetNumber(L, 4);
            Ease ease = GetEase(L, 5);

            if (count == 5)
            {
                obj.MoveTo(target, to, duration, ease);
            }
            else
            {
                LuaFunction cb = LuaScriptMgr.GetLuaFunction(L, 6);
                obj.MoveTo(target, to, duration, ease, cb);
            }

            return 0;
        }

        LuaDLL.luaL_error(L, "invalid arguments to method: AnimMgr.MoveTo");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int LocalMoveTo(IntPtr L)
    {
        // Same argument layout as MoveTo; only the AnimMgr method called is different.
        int count = LuaDLL.lua_gettop(L);

        if (count == 5 || count == 6)
        {
            AnimMgr obj = GetSelf(L);
            Transform target = GetTransform(L, 2);
            Vector3 to = LuaScriptMgr.GetVector3(L, 3);
            float duration = (float)LuaScriptMgr.GetNumber(L, 4);
            Ease ease = GetEase(L, 5);

            if (count == 5)
            {
                obj.LocalMoveTo(target, to, duration, ease);
            }
            else
            {
                LuaFunction cb = LuaScriptMgr.GetLuaFunction(L, 6);
                obj.LocalMoveTo(target, to, duration, ease, cb);
            }

            return 0;
        }

        LuaDLL.luaL_error(L, "invalid arguments to method: AnimMgr.LocalMoveTo");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int MovePath(IntPtr L)
    {
        // The two accepted counts use different layouts, not just an extra trailing argument. With
        // nine entries the callback sits at slot 6, which shifts pathType, pathMode and pointNum
        // to slots 7 to 9. A nine-entry call that puts the callback last would misread every value
        // after the ease.
        int count = LuaDLL.lua_gettop(L);

        if (count == 8)
        {
            AnimMgr obj = GetSelf(L);
            Transform target = GetTransform(L, 2);
            // Slot 3 is read as a Vector3 array through GetArrayObject.
            Vector3[] pathPoints = LuaScriptMgr.GetArrayObject<Vector3>(L, 3);
            float duration = (float)LuaScriptMgr.GetNumber(L, 4);
            Ease ease = GetEase(L, 5);
            PathType pathType = (PathType)LuaScriptMgr.GetNetObject(L, 6, typeof(PathType));
            PathMode pathMode = (PathMode)LuaScriptMgr.GetNetObject(L, 7, typeof(PathMode));
            // Truncated to int like the other integer parameters here, so 10.7 becomes 10.
            int pointNum = (int)LuaScriptMgr.GetNumber(L, 8);
            obj.MovePath(target, pathPoints, duration, ease, pathType, pathMode, pointNum);
            return 0;
        }

        if (count == 9)
        {
            AnimMgr obj = GetSelf(L);
            Transform target = GetTransform(L, 2);
            Vector3[] pathPoints = LuaScriptMgr.GetArrayObject<Vector3>(L, 3);
            float duration = (float)LuaScriptMgr.GetNumber(L, 4);
            Ease ease = GetEase(L, 5);
            // Read before the path settings because, in this form, the callback occupies slot 6.
            LuaFunction cb = LuaScriptMgr.GetLuaFunction(L, 6);
            PathType pathType = (PathType)LuaScriptMgr.GetNetObject(L, 7, typeof(PathType));
            PathMode pathMode = (PathMode)LuaScriptMgr.GetNetObject(L, 8, typeof(PathMode));
            int pointNum = (int)LuaScriptMgr.GetNumber(L, 9);
            obj.MovePath(target, pathPoints, duration, ease, cb, pathType, pathMode, pointNum);
            return 0;
        }

        LuaDLL.luaL_error(L, "invalid arguments to method: AnimMgr.MovePath");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int StopMoveTo(IntPtr L)
    {
        // Stop callbacks take exactly three entries: the receiver, the target, and a bool passed
        // unchanged to the AnimMgr method.
        LuaScriptMgr.CheckArgsCount(L, 3);
        AnimMgr obj = GetSelf(L);
        Transform target = GetTransform(L, 2);
        bool complete = LuaScriptMgr.GetBoolean(L, 3);
        obj.StopMoveTo(target, complete);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ScaleTo(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);

        if (count == 5 || count == 6)
        {
            AnimMgr obj = GetSelf(L);
            Transform target = GetTransform(L, 2);
            Vector3 to = LuaScriptMgr.GetVector3(L, 3);
            float duration = (float)LuaScriptMgr.GetNumber(L, 4);
            Ease ease = GetEase(L, 5);

            if (count == 5)
            {
                obj.ScaleTo(target, to, duration, ease);
            }
            else
            {
                LuaFunction cb = LuaScriptMgr.GetLuaFunction(L, 6);
                obj.ScaleTo(target, to, duration, ease, cb);
            }

            return 0;
        }

        LuaDLL.luaL_error(L, "invalid arguments to method: AnimMgr.ScaleTo");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int PunchScaleTo(IntPtr L)
    {
        // Only the six-entry form exists, with no callback overload, so a seventh argument fails
        // the count check.
        LuaScriptMgr.CheckArgsCount(L, 6);
        AnimMgr obj = GetSelf(L);
        Transform target = GetTransform(L, 2);
        Vector3 from = LuaScriptMgr.GetVector3(L, 3);
        float duration = (float)LuaScriptMgr.GetNumber(L, 4);
        // vibrato is truncated to int, while elasticity stays a float.
        int vibrato = (int)LuaScriptMgr.GetNumber(L, 5);
        float elasticity = (float)LuaScriptMgr.GetNumber(L, 6);
        obj.PunchScaleTo(target, from, duration, vibrato, elasticity);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int StopScaleTo(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        AnimMgr obj = GetSelf(L);
        Transform target = GetTransform(L, 2);
        bool isComplete = LuaScriptMgr.GetBoolean(L, 3);
        obj.StopScaleTo(target, isComplete);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int RotationTo(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);

        if (count == 5 || count == 6)
        {
            AnimMgr obj = GetSelf(L);
            Transform target = GetTransform(L, 2);
            // The target rotation is read as a Quaternion from slot 3, unlike SpinTo, which takes
            // a Vector3 plus a RotateMode.
            Quaternion to = LuaScriptMgr.GetQuaternion(L, 3);
            float duration = (float)LuaScriptMgr.GetNumber(L, 4);
            Ease ease = GetEase(L, 5);

            if (count == 5)
            {
                obj.RotationTo(target, to, duration, ease);
            }
            else
            {
                LuaFunction cb = LuaScriptMgr.GetLuaFunction(L, 6);
                obj.RotationTo(target, to, duration, ease, cb);
            }

            return 0;
        }

        LuaDLL.luaL_error(L, "invalid arguments to method: AnimMgr.RotationTo");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SpinTo(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);

        // One entry longer than MoveTo because the RotateMode at slot 6 is required, so the
        // optional callback moves to slot 7.
        if (count == 6 || count == 7)
        {
            AnimMgr obj = GetSelf(L);
            Transform target = GetTransform(L, 2);
            Vector3 to = LuaScriptMgr.GetVector3(L, 3);
            float duration = (float)LuaScriptMgr.GetNumber(L, 4);
            Ease ease = GetEase(L, 5);
            // RotateMode is unboxed from GetNetObject in the same way as Ease, so slot 6 must
            // yield a boxed RotateMode.
            RotateMode rotateMode = (RotateMode)LuaScriptMgr.GetNetObject(L, 6, typeof(RotateMode));

            if (count == 6)
            {
                obj.SpinTo(target, to, duration, ease, rotateMode);
            }
            else
            {
                LuaFunction cb = LuaScriptMgr.GetLuaFunction(L, 7);
                obj.SpinTo(target, to, duration, ease, rotateMode, cb);
            }

            return 0;
        }

        LuaDLL.luaL_error(L, "invalid arguments to method: AnimMgr.SpinTo");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int StopSpinTo(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        AnimMgr obj = GetSelf(L);
        Transform target = GetTransform(L, 2);
        bool isComplete = LuaScriptMgr.GetBoolean(L, 3);
        obj.StopSpinTo(target, isComplete);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int AroundTo(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);

        // The centre and axis vectors, circleRange and duration all come before the ease at slot
        // 7, so the callback form has eight entries.
        if (count == 7 || count == 8)
        {
            AnimMgr obj = GetSelf(L);
            Transform target = GetTransform(L, 2);
            Vector3 center = LuaScriptMgr.GetVector3(L, 3);
            Vector3 axis = LuaScriptMgr.GetVector3(L, 4);
            float circleRange = (float)LuaScriptMgr.GetNumber(L, 5);
            float duration = (float)LuaScriptMgr.GetNumber(L, 6);
            Ease ease = GetEase(L, 7);

            if (count == 7)
            {
                obj.AroundTo(target, center, axis, circleRange, duration, ease);
            }
            else
            {
                LuaFunction cb = LuaScriptMgr.GetLuaFunction(L, 8);
                obj.AroundTo(target, center, axis, circleRange, duration, ease, cb);
            }

            return 0;
        }

        LuaDLL.luaL_error(L, "invalid arguments to method: AnimMgr.AroundTo");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int StopAroundTo(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        AnimMgr obj = GetSelf(L);
        Transform target = GetTransform(L, 2);
        bool isComplete = LuaScriptMgr.GetBoolean(L, 3);
        obj.StopAroundTo(target, isComplete);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int StopMoveAnim(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        AnimMgr obj = GetSelf(L);
        Transform target = GetTransform(L, 2);
        bool isComplete = LuaScriptMgr.GetBoolean(L, 3);
        // StopMoveAnim and StopRotationAnim below use the same three-entry layout as the other
        // stop callbacks.
        obj.StopMoveAnim(target, isComplete);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int StopRotationAnim(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        AnimMgr obj = GetSelf(L);
        Transform target = GetTransform(L, 2);
        bool isComplete = LuaScriptMgr.GetBoolean(L, 3);
        obj.StopRotationAnim(target, isComplete);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int NumberTo(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);

        // The target is a Text at slot 2, and the animated values are the plain numbers at slots 3
        // and 4. That puts the ease at slot 6, so the callback form has seven entries.
        if (count == 6 || count == 7)
        {
            AnimMgr obj = GetSelf(L);
            Text targetTxt = GetText(L, 2);
            float from = (float)LuaScriptMgr.GetNumber(L, 3);
            float to = (float)LuaScriptMgr.GetNumber(L, 4);
            float duration = (float)LuaScriptMgr.GetNumber(L, 5);
            Ease ease = GetEase(L, 6);

            if (count == 6)
            {
                obj.NumberTo(targetTxt, from, to, duration, ease);
            }
            else
            {
                LuaFunction cb = LuaScriptMgr.GetLuaFunction(L, 7);
                obj.NumberTo(targetTxt, from, to, duration, ease, cb);
            }

            return 0;
        }

        LuaDLL.luaL_error(L, "invalid arguments to method: AnimMgr.NumberTo");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int StopNumberTo(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        AnimMgr obj = GetSelf(L);
        Text targetTxt = GetText(L, 2);
        bool isComplete = LuaScriptMgr.GetBoolean(L, 3);
        obj.StopNumberTo(targetTxt, isComplete);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ImageColorTo(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);

        // An Image target at slot 2 and a Color at slot 3; otherwise the same five- or six-entry
        // layout as MoveTo.
        if (count == 5 || count == 6)
        {
            AnimMgr obj = GetSelf(L);
            Image targetImg = GetImage(L, 2);
            Color color = LuaScriptMgr.GetColor(L, 3);
            float duration = (float)LuaScriptMgr.GetNumber(L, 4);
            Ease ease = GetEase(L, 5);

            if (count == 5)
            {
                obj.ImageColorTo(targetImg, color, duration, ease);
            }
            else
            {
                LuaFunction cb = LuaScriptMgr.GetLuaFunction(L, 6);
                obj.ImageColorTo(targetImg, color, duration, ease, cb);
            }

            return 0;
        }

        LuaDLL.luaL_error(L, "invalid arguments to method: AnimMgr.ImageColorTo");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int StopImageColorTo(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        AnimMgr obj = GetSelf(L);
        Image targetImg = GetImage(L, 2);
        bool isComplete = LuaScriptMgr.GetBoolean(L, 3);
        obj.StopImageColorTo(targetImg, isComplete);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int TextColorTo(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);

        // Same layout as ImageColorTo, with a Text target in place of the Image.
        if (count == 5 || count == 6)
        {
            AnimMgr obj = GetSelf(L);
            Text targetTxt = GetText(L, 2);
            Color color = LuaScriptMgr.GetColor(L, 3);
            float duration = (float)LuaScriptMgr.GetNumber(L, 4);
            Ease ease = GetEase(L, 5);

            if (count == 5)
            {
                obj.TextColorTo(targetTxt, color, duration, ease);
            }
            else
            {
                LuaFunction cb = LuaScriptMgr.GetLuaFunction(L, 6);
                obj.TextColorTo(targetTxt, color, duration, ease, cb);
            }

            return 0;
        }

        LuaDLL.luaL_error(L, "invalid arguments to method: AnimMgr.TextColorTo");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int StopTextColorTo(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        AnimMgr obj = GetSelf(L);
        Text targetTxt = GetText(L, 2);
        bool isComplete = LuaScriptMgr.GetBoolean(L, 3);
        obj.StopTextColorTo(targetTxt, isComplete);
        return 0;
    }

    /// <summary>
    /// Handles Lua's __eq for AnimMgr values. Both operands come from slots 1 and 2 and are
    /// converted with as, so anything that is not a UnityEngine.Object becomes null.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Lua_Eq(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        UnityEngine.Object left = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
        UnityEngine.Object right = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
        // Uses UnityEngine.Object's overloaded ==, under which a destroyed object compares equal
        // to null. Two null-like operands therefore compare equal, and a live object never equals
        // null.
        bool equal = left == right;
        // Pushes one boolean and returns 1, so Lua receives the comparison result.
        LuaScriptMgr.Push(L, equal);
        return 1;
    }
}
