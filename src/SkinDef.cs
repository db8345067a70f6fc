using System;

/// <summary>
/// One skin of the table; the colours are hex strings without the leading '#'.
/// </summary>
[Serializable]
public class SkinDef {
    public int Id;
    // 1: unlocked by level, 2: by score, anything else: no condition.
    public int unlockType;
    public int unlockParameter;
    public string minLvColour;
    public string maxLvColor;
    public string numberColour;
    public string multiplierColour;
    public string refreshColour;
    public string rollbackColour;
    public string discardColour;
}
