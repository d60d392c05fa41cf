/*
 * Routes an AudioSource into a named group of the assigned audio_mixer and forwards parameter
 * writes to it; audio_mixer must be set before either call.
 */
using UnityEngine;
using UnityEngine.Audio;

public class AudioMixerMgr : MonoBehaviour
{
    public AudioMixer audio_mixer;

    public AudioMixerMgr()
    {
    }

    public bool SetSoundSourceOutput(AudioSource audio_source, string group_name)
    {
        // Only the first returned group is used; with no match the method returns false and leaves
        // the source's output unchanged.
        AudioMixerGroup[] group_array = audio_mixer.FindMatchingGroups(group_name);
        AudioMixerGroup find_group = null;
        if (group_array.Length > 0)
        {
            find_group = group_array[0];
        }

        if (find_group != null)
        {
            audio_source.outputAudioMixerGroup = find_group;

            return true;
        }
        return false;
    }

    public bool SetFloat(string name, float value)
    {
        return audio_mixer.SetFloat(name, value);
    }

    // Use this for initialization
    void Start()
    {
      
    }

    // Update is called once per frame
    void Update()
    {
      
    }
}
