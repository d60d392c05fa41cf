/*
 * Returns glyph data for each UTF-16 character of a string in a given font and size, one entry per
 * character.
 */
using UnityEngine;

public class FontUtil : MonoBehaviour 
{
    public FontUtil()
    {

    }

    public static XCharacterInfo[] GetCharacterInfos(string text, Font font, int fontsize)
    {
        // Glyphs are rasterized into the font texture first; the result of GetCharacterInfo is
        // ignored, so a missing glyph yields a default CharacterInfo.
        font.RequestCharactersInTexture(text, fontsize);

        XCharacterInfo[] array = new XCharacterInfo[text.Length];
        for (int i = 0; i < text.Length; i++)
        {
            XCharacterInfo data = new XCharacterInfo();

            CharacterInfo info = new CharacterInfo();
            font.GetCharacterInfo(text[i], out info, fontsize);

            data.ch = text.Substring(i, 1);
            data.characterInfo = info;

            array[i] = data;
        }            

        return array;
    }
    

	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    
}
