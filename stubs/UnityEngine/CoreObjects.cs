// Stand-in for the Unity engine (UnityEngine): objects, game objects, components and the transform tree.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Base of every engine object. A destroyed object compares equal to null, as in Unity.
    /// </summary>
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; } = string.Empty;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        /// <summary>True for an object that exists (not null, not destroyed).</summary>
        public static implicit operator bool(Object exists)
        {
            return exists != null;
        }

        public override bool Equals(object other)
        {
            return this == (other as Object);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            if (obj != null)
            {
                // allowDestroyingAssets is ignored, so any object is destroyed; Unity refuses to
                // destroy an asset unless it is true.
                StandIn.DestroyNow(obj);
            }
        }

        /// <summary>
        /// Unity's older name for Destroy: destroys at the end of the current frame (or at the start
        /// of the next one when called between frames).
        /// </summary>
        public static void DestroyObject(Object obj)
        {
            if (obj != null)
            {
                StandIn.QueueDestroy(obj);
            }
        }

        /// <summary>The stand-in has one scene and never unloads it, so every object already survives.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }

        /// <summary>Copies a game object with its children and components (see StandIn.Clone).</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a GameObject can be copied here; any other object throws on this cast, whereas
            // Unity also clones a component together with its game object.
            GameObject clone = StandIn.Clone((GameObject)original);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            return clone;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        Transform tm;

        public GameObject(string name)
        {
            this.name = name;
            tm = (Transform)StandIn.Attach(this, typeof(Transform));
            StandIn.objects.Add(this);
        }

        public Transform transform
        {
            get { return tm; }
            internal set { tm = value; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && (tm.parent == null || tm.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active == value)
            {
                return;
            }
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy)
            {
                StandIn.ActiveChanged(this, !was);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)StandIn.Add(this, typeof(T));
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        internal Component GetComponent(Type type)
        {
            foreach (Component c in components)
            {
                if (!c.destroyed && type.IsInstanceOfType(c))
                {
                    return c;
                }
            }
            return null;
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> result = new List<T>();
            Collect(this, includeInactive, result);
            return result.ToArray();
        }

        static void Collect<T>(GameObject go, bool includeInactive, List<T> result)
        {
            if (!includeInactive && !go.activeInHierarchy)
            {
                return;
            }
            foreach (Component c in go.components)
            {
                if (!c.destroyed && c is T)
                {
                    result.Add((T)(object)c);
                }
            }
            foreach (Transform child in go.transform)
            {
                Collect(child.gameObject, includeInactive, result);
            }
        }

        /// <summary>Finds an active object by name.</summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in StandIn.objects)
            {
                if (!go.destroyed && go.name == name && go.activeInHierarchy)
                {
                    return go;
                }
            }
            return null;
        }
    }

    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject
        {
            get { return go; }
        }

        public Transform transform
        {
            get { return go.transform; }
        }

        public override string name
        {
            get { return go.name; }
            set { go.name = value; }
        }

        public T GetComponent<T>()
        {
            return go.GetComponent<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return go.GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return go.GetComponentsInChildren<T>(includeInactive);
        }
    }

    public class Behaviour : Component
    {
        internal bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value)
                {
                    return;
                }
                isEnabled = value;
                if (go.activeInHierarchy)
                {
                    StandIn.EnabledChanged(this, value);
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine co = new Coroutine(this, routine);
            StandIn.coroutines.Add(co);
            co.Step();
            return co;
        }
    }

    /// <summary>
    /// Position, rotation and scale relative to the parent, and the parent/child tree.
    /// Enumerating a Transform gives its children in order.
    /// </summary>
    public class Transform : Component, IEnumerable
    {
        [NonSerialized]
        internal Transform parentTm;
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 localPos;
        internal Quaternion localRot = new Quaternion(0f, 0f, 0f, 1f);
        internal Vector3 localScl = new Vector3(1f, 1f, 1f);

        public Transform parent
        {
            get { return parentTm; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Vector3 position
        {
            get { return parentTm == null ? localPos : parentTm.TransformPoint(localPos); }
            set { localPos = parentTm == null ? value : parentTm.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parentTm == null ? localRot : parentTm.rotation * localRot; }
            set { localRot = parentTm == null ? value : Quaternion.Inverse(parentTm.rotation) * value; }
        }

        public Vector3 localScale
        {
            get { return localScl; }
            set { localScl = value; }
        }

        /// <summary>World scale, taken axis by axis (rotation is not folded in).</summary>
        public Vector3 lossyScale
        {
            get { return parentTm == null ? localScl : Vector3.Scale(parentTm.lossyScale, localScl); }
        }

        /// <summary>Keeps the world position, rotation and scale, as Unity does by default.</summary>
        public void SetParent(Transform p)
        {
            Vector3 pos = position;
            Quaternion rot = rotation;
            Vector3 scale = lossyScale;
            if (parentTm != null)
            {
                parentTm.children.Remove(this);
            }
            parentTm = p;
            if (p != null)
            {
                p.children.Add(this);
                Vector3 ps = p.lossyScale;
                localScl = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            else
            {
                localScl = scale;
            }
            position = pos;
            rotation = rot;
        }

        /// <summary>Turns position and rotation by angle degrees about axis through point.</summary>
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            float len = MathF.Sqrt(axis.x * axis.x + axis.y * axis.y + axis.z * axis.z);
            float half = angle * MathF.PI / 360;
            float sin = MathF.Sin(half) / len;
            Quaternion q = new Quaternion(axis.x * sin, axis.y * sin, axis.z * sin, MathF.Cos(half));
            position = point + q * (position - point);
            rotation = q * rotation;
        }

        static float Div(float a, float b)
        {
            return b == 0f ? 0f : a / b;
        }

        internal Vector3 TransformPoint(Vector3 local)
        {
            return position + rotation * Vector3.Scale(lossyScale, local);
        }

        internal Vector3 InverseTransformPoint(Vector3 world)
        {
            Vector3 v = Quaternion.Inverse(rotation) * (world - position);
            Vector3 s = lossyScale;
            return new Vector3(Div(v.x, s.x), Div(v.y, s.y), Div(v.z, s.z));
        }

        public IEnumerator GetEnumerator()
        {
            // Enumerates a copy of the child list, so children moved or added during the loop do
            // not change what is visited; Unity's enumerator reads the live children by index.
            return new List<Transform>(children).GetEnumerator();
        }
    }

    /// <summary>The rect is kept as set (the stand-in lays nothing out).</summary>
    public class RectTransform : Transform
    {
        /// <summary>
        /// Settable in this stub, while Unity's rect is read-only and comes from the layout.
        /// </summary>
        public Rect rect { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;

        public RequireComponent(Type requiredComponent)
        {
            m_Type0 = requiredComponent;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }
}
