using UnityEngine;

/// <summary>
/// One character of a text and its font info, as FontUtil.GetCharacterInfos returns them.
/// </summary>
public class XCharacterInfo
{
    public string ch;
    public CharacterInfo characterInfo;
}
