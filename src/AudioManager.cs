using UnityEngine;

public class AudioManager {
    public static AudioManager Instance = new AudioManager();

    public bool IsMute;

    // Takes the current state and switches it.
    public void SwitchMuteState(bool isMute) {
        IsMute = !isMute;
        AudioListener.volume = IsMute ? 0 : 1;
    }
}
