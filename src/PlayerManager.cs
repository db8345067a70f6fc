using System.IO;
using UnityEngine;

public class PlayerManager {
    public PlayerData Player;
    private string path = Path.Combine(Application.persistentDataPath, "PlayerData.json");

    public PlayerManager() {
        Player = File.Exists(path) ? JsonUtility.FromJson<PlayerData>(File.ReadAllText(path)) : new PlayerData();
    }

    public void SavePlayerData() {
        File.WriteAllText(path, JsonUtility.ToJson(Player));
    }

    public void SaveModle() {
        SavePlayerData();
    }
}
