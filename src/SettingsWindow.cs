using UnityEngine;

public class SettingsWindow : MonoBehaviour {

    public UIToggle sound;

    public void Init() {
        // Sound is on until the setting is first saved.
        sound.value = PlayerPrefs.GetInt("settings.sound", 1) == 1;
    }

    public void Apply() {
        PlayerPrefs.SetInt("settings.sound", sound.value ? 1 : 0);
        AudioListener.volume = sound.value ? 1 : 0;
    }
}
