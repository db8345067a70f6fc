using System;

[Serializable]
public class SkinData {
    public int skinId;
    // 1 once unlocked.
    public int isOpen;
}
