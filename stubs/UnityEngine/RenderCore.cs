// Stand-in for the Unity engine (UnityEngine): cameras, renderers, materials, textures, sprites and particle systems; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Projects points orthographically, as the game's UI camera does, from its transform (looking
    /// along local +z); the aspect is the screen's.
    /// </summary>
    public sealed class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float aspect = (float)Screen.width / Screen.height;
            return new Vector3(p.x / (2f * orthographicSize * aspect) + 0.5f, p.y / (2f * orthographicSize) + 0.5f, p.z);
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

        public Material(Shader shader)
        {
        }

        public Material(Material source)
        {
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

    public class Texture2D : Object
    {
        public Texture2D(int width, int height)
        {
        }
    }

    public sealed class Sprite : Object
    {
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite();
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

    public class AnimationCurve
    {
    }
}
