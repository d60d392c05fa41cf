// Stand-in for DOTween (DG.Tweening): the tweens, eases and shortcuts the game calls, advanced each frame by Time.deltaTime.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening.Core;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    /// <summary>
    /// The hidden object that advances every live tween once a frame. Made on the first tween and
    /// made again once the engine destroyed it (its tweens go with it).
    /// </summary>
    public class DOTweenComponent : MonoBehaviour
    {
        static DOTweenComponent instance;

        readonly List<Tween> tweens = new List<Tween>();

        internal static void Add(Tween t)
        {
            if (instance == null)
            {
                GameObject go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                instance = go.AddComponent<DOTweenComponent>();
            }
            instance.tweens.Add(t);
        }

        void Update()
        {
            // Tweens made by a callback during this loop start on the next frame.
            foreach (Tween t in tweens.ToArray())
            {
                if (!t.active)
                {
                    continue;
                }
                try
                {
                    t.Advance(Time.deltaTime);
                }
                catch (Exception e)
                {
                    // As DOTween does, an error in one tween's callback does not stop the others.
                    Debug.LogException(e);
                }
            }
            tweens.RemoveAll(t => !t.active);
        }
    }
}

namespace DG.Tweening
{
    public enum Ease { Linear, InQuad, OutQuad, InOutQuad }

    public enum PathType { Linear, CatmullRom }

    public enum PathMode { Ignore, Full3D, TopDown2D, Sidescroller2D }

    public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd }

    public delegate void TweenCallback();

    /// <summary>
    /// A tween runs from 0 to duration; apply sets the target for an eased position between 0 and 1.
    /// </summary>
    public class Tween
    {
        internal bool active = true;
        internal float duration;
        internal float elapsed;
        internal Ease ease = Ease.OutQuad;
        internal Action<float> apply;
        internal TweenCallback onComplete;

        internal void Advance(float deltaTime)
        {
            elapsed += deltaTime;
            if (elapsed >= duration)
            {
                Finish();
                return;
            }
            apply(Evaluate(ease, elapsed / duration));
        }

        void Finish()
        {
            active = false;
            apply(1f);
            if (onComplete != null)
            {
                onComplete();
            }
        }

        /// <summary>
        /// Stops the tween; with complete it first jumps to the end and calls OnComplete.
        /// </summary>
        public void Kill(bool complete = false)
        {
            if (!active)
            {
                return;
            }
            if (complete)
            {
                Finish();
            }
            else
            {
                active = false;
            }
        }

        static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.InQuad:
                    return t * t;
                case Ease.OutQuad:
                    return t * (2f - t);
                case Ease.InOutQuad:
                    return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
                default:
                    return t;
            }
        }

        internal static Tween Run(float duration, Action<float> apply)
        {
            Tween t = new Tween();
            t.duration = duration;
            t.apply = apply;
            DOTweenComponent.Add(t);
            return t;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static Tween SetEase(this Tween t, Ease ease)
        {
            t.ease = ease;
            return t;
        }

        public static Tween OnComplete(this Tween t, TweenCallback action)
        {
            t.onComplete = action;
            return t;
        }
    }

    public static class DOTween
    {
        public static Tween To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            float start = getter();
            return Tween.Run(duration, t => setter(TweenMath.Lerp(start, endValue, t)));
        }
    }

    public static class ShortcutExtensions
    {
        public static Tween DOMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = target.position;
            return Tween.Run(duration, t => target.position = TweenMath.Lerp(start, endValue, t));
        }

        /// <summary>
        /// Moves to endValue in the parent's space (taken where the parent is when the tween starts).
        /// </summary>
        public static Tween DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = target.position;
            Vector3 end = target.parent != null ? target.parent.TransformPoint(endValue) : endValue;
            return Tween.Run(duration, t => target.position = TweenMath.Lerp(start, end, t));
        }

        /// <summary>
        /// Moves to endValue while numJumps arcs of jumpPower height lift the y position.
        /// </summary>
        public static Tween DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping)
        {
            Vector3 start = target.position;
            return Tween.Run(duration, t =>
            {
                Vector3 pos = TweenMath.Lerp(start, endValue, t);
                float f = t * numJumps % 1f;
                pos.y += jumpPower * 4f * f * (1f - f);
                if (snapping)
                {
                    pos = new Vector3(MathF.Round(pos.x), MathF.Round(pos.y), MathF.Round(pos.z));
                }
                target.position = pos;
            });
        }

        /// <summary>
        /// Moves at even speed from the current position through the path's points, straight or on a
        /// Catmull-Rom curve of resolution steps per segment. The path mode only orients, which the
        /// game does not ask for.
        /// </summary>
        public static Tween DOPath(this Transform target, Vector3[] path, float duration, PathType pathType, PathMode pathMode, int resolution)
        {
            List<Vector3> points = new List<Vector3>();
            points.Add(target.position);
            points.AddRange(path);
            List<Vector3> line = points;
            if (pathType == PathType.CatmullRom)
            {
                line = new List<Vector3>();
                line.Add(points[0]);
                for (int i = 0; i < points.Count - 1; i++)
                {
                    Vector3 p0 = points[Math.Max(i - 1, 0)];
                    Vector3 p1 = points[i];
                    Vector3 p2 = points[i + 1];
                    Vector3 p3 = points[Math.Min(i + 2, points.Count - 1)];
                    for (int step = 1; step <= resolution; step++)
                    {
                        float u = (float)step / resolution;
                        line.Add(new Vector3(TweenMath.CatmullRom(p0.x, p1.x, p2.x, p3.x, u),
                            TweenMath.CatmullRom(p0.y, p1.y, p2.y, p3.y, u),
                            TweenMath.CatmullRom(p0.z, p1.z, p2.z, p3.z, u)));
                    }
                }
            }
            float[] lengths = new float[line.Count];
            for (int i = 1; i < line.Count; i++)
            {
                lengths[i] = lengths[i - 1] + TweenMath.Distance(line[i - 1], line[i]);
            }
            return Tween.Run(duration, t =>
            {
                float d = lengths[line.Count - 1] * t;
                int i = 1;
                while (i < line.Count - 1 && lengths[i] < d)
                {
                    i++;
                }
                float seg = lengths[i] - lengths[i - 1];
                target.position = seg > 0f ? TweenMath.Lerp(line[i - 1], line[i], (d - lengths[i - 1]) / seg) : line[i];
            });
        }

        public static Tween DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = target.localScale;
            return Tween.Run(duration, t => target.localScale = TweenMath.Lerp(start, endValue, t));
        }

        /// <summary>
        /// Swings the scale by punch vibrato half-times, fading out and back to where it was;
        /// elasticity scales the swings below the start.
        /// </summary>
        public static Tween DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato, float elasticity)
        {
            Vector3 start = target.localScale;
            return Tween.Run(duration, t =>
            {
                float wave = MathF.Sin(t * vibrato * MathF.PI);
                if (wave < 0f)
                {
                    wave *= elasticity;
                }
                target.localScale = TweenMath.Lerp(start, start + punch, wave * (1f - t));
            });
        }

        public static Tween DORotateQuaternion(this Transform target, Quaternion endValue, float duration)
        {
            Quaternion start = target.rotation;
            return Tween.Run(duration, t => target.rotation = TweenMath.Slerp(start, endValue, t));
        }

        /// <summary>
        /// Fast turns the shortest way to the Euler angles, FastBeyond360 turns through every angle
        /// between, the AxisAdd modes add endValue to the rotation about world or local axes.
        /// </summary>
        public static Tween DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode)
        {
            Quaternion start = target.rotation;
            Vector3 startEuler = TweenMath.ToEuler(start);
            Quaternion end = TweenMath.Euler(endValue);
            Vector3 none = new Vector3(0f, 0f, 0f);
            return Tween.Run(duration, t =>
            {
                switch (mode)
                {
                    case RotateMode.FastBeyond360:
                        target.rotation = TweenMath.Euler(TweenMath.Lerp(startEuler, endValue, t));
                        break;
                    case RotateMode.WorldAxisAdd:
                        target.rotation = TweenMath.Euler(TweenMath.Lerp(none, endValue, t)) * start;
                        break;
                    case RotateMode.LocalAxisAdd:
                        target.rotation = start * TweenMath.Euler(TweenMath.Lerp(none, endValue, t));
                        break;
                    default:
                        target.rotation = TweenMath.Slerp(start, end, t);
                        break;
                }
            });
        }
    }

    /// <summary>
    /// DOTween's shortcuts for the UI.
    /// </summary>
    public static class ShortcutExtensions46
    {
        public static Tween DOColor(this Graphic target, Color endValue, float duration)
        {
            Color start = target.color;
            return Tween.Run(duration, t => target.color = TweenMath.Lerp(start, endValue, t));
        }
    }

    /// <summary>
    /// The interpolations the tweens use, on Unity's conventions (Euler angles in degrees, turned
    /// about z, then x, then y).
    /// </summary>
    static class TweenMath
    {
        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * t;
        }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            return new Vector3(Lerp(a.x, b.x, t), Lerp(a.y, b.y, t), Lerp(a.z, b.z, t));
        }

        public static Color Lerp(Color a, Color b, float t)
        {
            return new Color(Lerp(a.r, b.r, t), Lerp(a.g, b.g, t), Lerp(a.b, b.b, t), Lerp(a.a, b.a, t));
        }

        public static float Distance(Vector3 a, Vector3 b)
        {
            Vector3 d = b - a;
            return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }

        public static float CatmullRom(float p0, float p1, float p2, float p3, float u)
        {
            return 0.5f * (2f * p1 + (p2 - p0) * u + (2f * p0 - 5f * p1 + 4f * p2 - p3) * u * u + (3f * p1 - p0 - 3f * p2 + p3) * u * u * u);
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
            if (dot < 0f)
            {
                dot = -dot;
                b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
            }
            float wa = 1f - t;
            float wb = t;
            if (dot < 0.9995f)
            {
                float angle = MathF.Acos(dot);
                float sin = MathF.Sin(angle);
                wa = MathF.Sin((1f - t) * angle) / sin;
                wb = MathF.Sin(t * angle) / sin;
            }
            return new Quaternion(wa * a.x + wb * b.x, wa * a.y + wb * b.y, wa * a.z + wb * b.z, wa * a.w + wb * b.w);
        }

        public static Quaternion Euler(Vector3 e)
        {
            float h = MathF.PI / 360f;
            Quaternion qx = new Quaternion(MathF.Sin(e.x * h), 0f, 0f, MathF.Cos(e.x * h));
            Quaternion qy = new Quaternion(0f, MathF.Sin(e.y * h), 0f, MathF.Cos(e.y * h));
            Quaternion qz = new Quaternion(0f, 0f, MathF.Sin(e.z * h), MathF.Cos(e.z * h));
            return qy * qx * qz;
        }

        public static Vector3 ToEuler(Quaternion q)
        {
            float d = 180f / MathF.PI;
            float x = MathF.Asin(Math.Clamp(2f * (q.w * q.x - q.y * q.z), -1f, 1f));
            float y = MathF.Atan2(2f * (q.w * q.y + q.x * q.z), 1f - 2f * (q.x * q.x + q.y * q.y));
            float z = MathF.Atan2(2f * (q.w * q.z + q.x * q.y), 1f - 2f * (q.x * q.x + q.z * q.z));
            return new Vector3(x * d, y * d, z * d);
        }
    }
}
