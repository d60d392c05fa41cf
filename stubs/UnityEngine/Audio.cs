// Stand-in for the Unity engine (UnityEngine, UnityEngine.Audio): audio sources, clips and mixers that keep their routing and parameters; nothing sounds.
using System.Collections.Generic;
using UnityEngine.Audio;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            AudioClip clip = new AudioClip();
            clip.name = name;
            return clip;
        }
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioMixerGroup outputAudioMixerGroup;
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object
    {
        /// <summary>Path from the master group, e.g. "Master/SFX".</summary>
        internal string path;
    }

    /// <summary>
    /// A mixer as laid out in the editor: its groups by path ("Master", "Master/SFX", ...) and the
    /// names of its exposed parameters, which alone SetFloat accepts.
    /// </summary>
    public class AudioMixer : Object
    {
        readonly List<AudioMixerGroup> groups = new List<AudioMixerGroup>();
        readonly Dictionary<string, float> exposed = new Dictionary<string, float>();

        public AudioMixer(string[] groupPaths, params string[] exposedParameters)
        {
            foreach (string path in groupPaths)
            {
                AudioMixerGroup group = new AudioMixerGroup();
                group.name = path.Substring(path.LastIndexOf('/') + 1);
                group.path = path;
                groups.Add(group);
            }
            foreach (string parameter in exposedParameters)
            {
                exposed[parameter] = 0f;
            }
        }

        /// <summary>Groups, in layout order, whose path is the sub-path, starts with it, or ends with it.</summary>
        public AudioMixerGroup[] FindMatchingGroups(string subPath)
        {
            List<AudioMixerGroup> found = new List<AudioMixerGroup>();
            foreach (AudioMixerGroup group in groups)
            {
                if (group.path == subPath || group.path.StartsWith(subPath + "/") || group.path.EndsWith("/" + subPath))
                {
                    found.Add(group);
                }
            }
            return found.ToArray();
        }

        public bool SetFloat(string name, float value)
        {
            if (!exposed.ContainsKey(name))
            {
                return false;
            }
            exposed[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value)
        {
            return exposed.TryGetValue(name, out value);
        }
    }
}
