using System;
using System.Collections.Generic;

[Serializable]
public class PlayerData {
    public int NotAlertOpenSkinId;
    public int CurSkinId = 1;
    public int HighScore;
    public List<SkinData> skinDatas = new List<SkinData>();

    public void SetSkinData(SkinData skinData) {
        int i = skinDatas.FindIndex(s => s.skinId == skinData.skinId);
        if (i >= 0) {
            skinDatas[i] = skinData;
        } else {
            skinDatas.Add(skinData);
        }
    }
}
