using System.Collections.Generic;
using UnityEngine;

public class Util {
    private static Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();

    public static Sprite GetSpritePrefabs(string key, string path) {
        if (!sprites.ContainsKey(key)) {
            sprites[key] = Resources.Load<Sprite>(path);
        }
        return sprites[key];
    }
}
