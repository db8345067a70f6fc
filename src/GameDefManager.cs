using System;
using UnityEngine;

[Serializable]
public class GameDefManager {
    public static readonly GameDefManager INSTANCE = JsonUtility.FromJson<GameDefManager>(Resources.Load<TextAsset>("Def/SkinDef").text);

    public SkinDef[] skins;

    public SkinDef GetSkinDefById(int id) {
        return Array.Find(skins, s => s.Id == id);
    }
}
