/*
 * Keeps the DOTween tweens that Lua scripts start, in eight dictionaries keyed by the animated
 * Transform, Text or Image, so a script can stop or replace a tween by its target. Each start
 * method builds a tween, sets its ease and passes it to Add. Add kills any tween already stored
 * for that target in the same dictionary, then hooks completion to drop the entry before calling
 * the Lua callback. Jumps, moves, local moves and paths all share move_list, so any new move
 * replaces the last one on that transform. Rotation, spin and around each have their own list, so
 * they can run alongside a move.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;
using LuaInterface;

/// <summary>
/// Tweens for scripts. Each registry keeps one live tween per target: a new tween on a target kills
/// the earlier one, and a tween that ends leaves its registry before the Lua callback is called.
/// </summary>
public class AnimMgr : MonoBehaviour
{
    public Dictionary<Transform, Tween> rotation_list = new Dictionary<Transform, Tween>();
    public Dictionary<Transform, Tween> around_list = new Dictionary<Transform, Tween>();
    public Dictionary<Transform, Tween> spin_list = new Dictionary<Transform, Tween>();
    public Dictionary<Transform, Tween> scale_list = new Dictionary<Transform, Tween>();
    /// <summary>
    /// Holds the tweens from JumpTo, MoveTo, LocalMoveTo and both MovePath overloads.
    /// </summary>
    public Dictionary<Transform, Tween> move_list = new Dictionary<Transform, Tween>();
    public Dictionary<Text, Tween> number_list = new Dictionary<Text, Tween>();
    public Dictionary<Image, Tween> image_color_list = new Dictionary<Image, Tween>();
    public Dictionary<Text, Tween> text_color_list = new Dictionary<Text, Tween>();

    /// <summary>
    /// Puts tween in list under target in place of the target's earlier tween.
    /// </summary>
    void Add<T>(Dictionary<T, Tween> list, T target, Tween tween, LuaFunction cb)
    {
        Tween old;
        if (list.TryGetValue(target, out old))
        {
            // Kill without completing does not run the old tween's OnComplete. Its Lua callback
            // never fires, and its Remove can never drop the newer tween stored below.
            old.Kill();
        }
        list[target] = tween;
        // The entry is removed before the Lua callback runs, so the callback can start a new tween
        // on the same target without that tween being dropped afterwards.
        tween.OnComplete(() =>
        {
            list.Remove(target);
            if (cb != null)
            {
                cb.Call();
            }
        });
    }

    void Stop<T>(Dictionary<T, Tween> list, T target, bool isComplete)
    {
        Tween tween;
        if (list.TryGetValue(target, out tween))
        {
            // The entry is removed before Kill. Kill(true) completes the tween and runs its
            // OnComplete, which calls Lua, and any tween Lua starts there for this target must
            // stay stored.
            list.Remove(target);
            tween.Kill(isComplete);
        }
    }

    void Clean<T>(Dictionary<T, Tween> list)
    {
        foreach (Tween tween in list.Values)
        {
            // This is a plain Kill, so no completion callbacks run and the dictionary is not
            // changed during the loop. It is emptied only after the loop.
            tween.Kill();
        }
        list.Clear();
    }

    public void CleanAll()
    {
        Clean(rotation_list);
        Clean(around_list);
        Clean(spin_list);
        Clean(scale_list);
        Clean(move_list);
        Clean(number_list);
        Clean(image_color_list);
        Clean(text_color_list);
    }

    public void PlayAnim(GameObject root, string animName)
    {
        // The root must carry an Animator, or GetComponent returns null and Play throws.
        root.GetComponent<Animator>().Play(animName);
    }

    public void JumpTo(Transform target, Vector3 toPos, float height, int num, float duration, bool snapping, Ease ease, LuaFunction cb = null)
    {
        Add(move_list, target, target.DOJump(toPos, height, num, duration, snapping).SetEase(ease), cb);
    }

    public void MoveTo(Transform target, Vector3 to, float duration, Ease ease, LuaFunction cb = null)
    {
        Add(move_list, target, target.DOMove(to, duration).SetEase(ease), cb);
    }

    public void LocalMoveTo(Transform target, Vector3 to, float duration, Ease ease, LuaFunction cb = null)
    {
        Add(move_list, target, target.DOLocalMove(to, duration).SetEase(ease), cb);
    }

    public void MovePath(Transform target, Vector3[] pathPoints, float duration, Ease ease, PathType pathType, PathMode pathMode, int pointNum)
    {
        MovePath(target, pathPoints, duration, ease, null, pathType, pathMode, pointNum);
    }

    public void MovePath(Transform target, Vector3[] pathPoints, float duration, Ease ease, LuaFunction cb, PathType pathType, PathMode pathMode, int pointNum)
    {
        Add(move_list, target, target.DOPath(pathPoints, duration, pathType, pathMode, pointNum).SetEase(ease), cb);
    }

    public void StopMoveTo(Transform target, bool complete)
    {
        Stop(move_list, target, complete);
    }

    public void ScaleTo(Transform target, Vector3 to, float duration, Ease ease, LuaFunction cb = null)
    {
        Add(scale_list, target, target.DOScale(to, duration).SetEase(ease), cb);
    }

    public void PunchScaleTo(Transform target, Vector3 from, float duration, int vibrato, float elasticity)
    {
        // A punch has no ease and no callback. Being in scale_list, it replaces a running ScaleTo
        // on the same target, and a later ScaleTo replaces it.
        Add(scale_list, target, target.DOPunchScale(from, duration, vibrato, elasticity), null);
    }

    public void StopScaleTo(Transform target, bool isComplete)
    {
        Stop(scale_list, target, isComplete);
    }

    public void RotationTo(Transform target, Quaternion to, float duration, Ease ease, LuaFunction cb = null)
    {
        Add(rotation_list, target, target.DORotateQuaternion(to, duration).SetEase(ease), cb);
    }

    public void SpinTo(Transform target, Vector3 to, float duration, Ease ease, RotateMode rotateMode, LuaFunction cb = null)
    {
        Add(spin_list, target, target.DORotate(to, duration, rotateMode).SetEase(ease), cb);
    }

    public void StopSpinTo(Transform target, bool isComplete)
    {
        Stop(spin_list, target, isComplete);
    }

    /// <summary>
    /// Turns target circleRange degrees around center about axis, step by step as the tween goes.
    /// </summary>
    public void AroundTo(Transform target, Vector3 center, Vector3 axis, float circleRange, float duration, Ease ease, LuaFunction cb = null)
    {
        // This holds the angle already applied, so each update turns only by the change. For
        // circleRange 90 with updates at 30 and then 75, the target turns 30 and then 45 degrees.
        float angle = 0;
        Tween tween = DOTween.To(() => angle, x =>
        {
            target.RotateAround(center, axis, x - angle);
            angle = x;
        }, circleRange, duration).SetEase(ease);
        Add(around_list, target, tween, cb);
    }

    public void StopAroundTo(Transform target, bool isComplete)
    {
        Stop(around_list, target, isComplete);
    }

    public void StopMoveAnim(Transform target, bool isComplete)
    {
        Stop(move_list, target, isComplete);
        // A move and an around tween can run on one target at once, so both lists are stopped.
        Stop(around_list, target, isComplete);
    }

    public void StopRotationAnim(Transform target, bool isComplete)
    {
        Stop(rotation_list, target, isComplete);
        // RotationTo and SpinTo use separate lists, so both can be live on one transform; this
        // stops both.
        Stop(spin_list, target, isComplete);
    }

    /// <summary>
    /// The text counts from from to to, shown as a whole number.
    /// </summary>
    public void NumberTo(Text targetTxt, float from, float to, float duration, Ease ease, LuaFunction cb = null)
    {
        // The getter always returns from, and the cast truncates toward zero. For from 0 to 10, a
        // value of 9.7 shows as "9", and the text reads "10" only at the end.
        Tween tween = DOTween.To(() => from, x => targetTxt.text = ((int)x).ToString(), to, duration).SetEase(ease);
        Add(number_list, targetTxt, tween, cb);
    }

    public void StopNumberTo(Text targetTxt, bool isComplete)
    {
        Stop(number_list, targetTxt, isComplete);
    }

    public void ImageColorTo(Image targetImg, Color color, float duration, Ease ease, LuaFunction cb = null)
    {
        Add(image_color_list, targetImg, targetImg.DOColor(color, duration).SetEase(ease), cb);
    }

    public void StopImageColorTo(Image targetImg, bool isComplete)
    {
        Stop(image_color_list, targetImg, isComplete);
    }

    public void TextColorTo(Text targetTxt, Color color, float duration, Ease ease, LuaFunction cb = null)
    {
        Add(text_color_list, targetTxt, targetTxt.DOColor(color, duration).SetEase(ease), cb);
    }

    public void StopTextColorTo(Text targetTxt, bool isComplete)
    {
        Stop(text_color_list, targetTxt, isComplete);
    }
}
