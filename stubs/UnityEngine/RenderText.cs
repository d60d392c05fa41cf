// Stand-in for the Unity engine (UnityEngine): fonts, which keep the characters requested into their texture.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct CharacterInfo
    {
        /// <summary>The character's code.</summary>
        public int index;

        /// <summary>The font size it was rendered at.</summary>
        public int size;
    }

    /// <summary>A character has info only once requested at that size, as in Unity's dynamic fonts.</summary>
    public sealed class Font : Object
    {
        readonly HashSet<(char, int)> inTexture = new HashSet<(char, int)>();

        public Font(string name)
        {
            this.name = name;
        }

        public void RequestCharactersInTexture(string characters, int size)
        {
            foreach (char ch in characters)
            {
                inTexture.Add((ch, size));
            }
        }

        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size)
        {
            info = new CharacterInfo();
            if (!inTexture.Contains((ch, size)))
            {
                return false;
            }
            info.index = ch;
            info.size = size;
            return true;
        }
    }
}
