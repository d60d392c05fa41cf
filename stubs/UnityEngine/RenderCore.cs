// Stand-in for the Unity engine (UnityEngine): cameras, renderers, materials, textures, sprites and particle systems; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Projects points from its transform (looking along local +z); the aspect is the screen's.</summary>
    public sealed class Camera : Behaviour
    {
        public bool orthographic;
        public float orthographicSize = 5f;
        public float fieldOfView = 60f;

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float aspect = (float)Screen.width / Screen.height;
            float halfHeight = orthographic ? orthographicSize : p.z * (float)Math.Tan(fieldOfView * Math.PI / 360.0);
            return new Vector3(p.x / (2f * halfHeight * aspect) + 0.5f, p.y / (2f * halfHeight) + 0.5f, p.z);
        }
    }

    public class Shader : Object
    {
        public static Shader Find(string name)
        {
            Shader shader = new Shader();
            shader.name = name;
            return shader;
        }
    }

    /// <summary>Keeps the float properties set on it.</summary>
    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public Shader shader;

        public Material(Shader shader)
        {
            this.shader = shader;
        }

        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            floats = new Dictionary<string, float>(source.floats);
        }

        public void SetFloat(string name, float value)
        {
            floats[name] = value;
        }

        public float GetFloat(string name)
        {
            float value;
            floats.TryGetValue(name, out value);
            return value;
        }
    }

    public class Texture : Object
    {
        public int width;
        public int height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public sealed class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            Sprite sprite = new Sprite();
            sprite.texture = texture;
            sprite.rect = rect;
            sprite.pivot = pivot;
            return sprite;
        }
    }

    /// <summary>
    /// sharedMaterial is the asset set on it; the first read of materials replaces it with a copy
    /// of this renderer's own, as Unity does, so changes to that copy stay on this renderer.
    /// </summary>
    public class Renderer : Component
    {
        Material own;

        public bool enabled = true;
        public int sortingOrder;
        public Material sharedMaterial;

        public Material[] materials
        {
            get
            {
                if (sharedMaterial == null)
                {
                    return new Material[0];
                }
                if (sharedMaterial != own)
                {
                    own = new Material(sharedMaterial);
                    own.name += " (Instance)";
                    sharedMaterial = own;
                }
                return new[] { own };
            }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    /// <summary>Keeps the points added to the trail until Clear.</summary>
    public class TrailRenderer : Renderer
    {
        readonly List<Vector3> points = new List<Vector3>();

        public int positionCount
        {
            get { return points.Count; }
        }

        public void AddPosition(Vector3 position)
        {
            points.Add(position);
        }

        public void Clear()
        {
            points.Clear();
        }
    }

    public sealed class ParticleSystemRenderer : Renderer
    {
    }

    /// <summary>Plays from the start (as with play on awake) until stopped; it emits nothing.</summary>
    [RequireComponent(typeof(ParticleSystemRenderer))]
    public sealed class ParticleSystem : Component
    {
        bool playing = true;

        public bool isPlaying
        {
            get { return playing; }
        }

        public void Stop()
        {
            playing = false;
        }
    }

    public struct Keyframe
    {
        public float time;
        public float value;

        public Keyframe(float time, float value)
        {
            this.time = time;
            this.value = value;
        }
    }

    public class AnimationCurve
    {
        public Keyframe[] keys;

        public AnimationCurve(params Keyframe[] keys)
        {
            this.keys = keys;
        }
    }
}
