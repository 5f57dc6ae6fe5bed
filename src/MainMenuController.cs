/*
 * Runs the main menu. On start it resets the time scale and picks the UI language. Its buttons
 * load the game level, open or close the settings window, or call static methods on the native
 * Android activity class.
 */
using UnityEngine;

public class MainMenuController : MonoBehaviour {

    public SettingsWindow settingsWindow;

    public GameObject shareButton;
    public GameObject rateButton;

	// Use this for initialization
	void Start () {
        // Time.timeScale persists across scene loads, so this restores normal speed if an earlier
        // scene changed it.
        Time.timeScale = 1;
        // Only a Russian system language selects Russian; every other language falls back to
        // English.
        Localization.language = Application.systemLanguage == SystemLanguage.Russian ? "Russian" : "English";
        Init();
	}

    public void OnNewGameClicked() {
        Application.LoadLevel("Level");
            
    }

    public void OnExitButtonClicked() {
        // This is a JNI call, so it only works in Android builds; the other native buttons follow
        // the same pattern.
        AndroidJavaClass jc = new AndroidJavaClass("com.pridarex.turretdefense.UnityPlayerNativeActivity");
        jc.CallStatic("exitGame");
    }

    public void OnSettingsButtonClicked() {
        settingsWindow.gameObject.SetActive(true);
        settingsWindow.Init();
    }

    public void CloseSettings() {
        settingsWindow.gameObject.SetActive(false);
        settingsWindow.Apply();
    }

    public void OnAchievementsButtonClick() {
        AndroidJavaClass jc = new AndroidJavaClass("com.pridarex.turretdefense.UnityPlayerNativeActivity");
        jc.CallStatic("onAchievementsButtonClick");        
    }

    private void Init() {

    }

    public void OnShareButtonClick() {
        AndroidJavaClass jc = new AndroidJavaClass("com.pridarex.turretdefense.UnityPlayerNativeActivity");
        jc.CallStatic("onShareButtonClick");
    }

    public void OnRateButtonClicked() {
        AndroidJavaClass jc = new AndroidJavaClass("com.pridarex.turretdefense.UnityPlayerNativeActivity");
        jc.CallStatic("onRateButtonClick");
    }

    public void OnHighScoresButtonClick() {
        AndroidJavaClass jc = new AndroidJavaClass("com.pridarex.turretdefense.UnityPlayerNativeActivity");
        jc.CallStatic("onHighScoresButtonClick");
    }
}
