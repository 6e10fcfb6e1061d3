/*
 * Handles the pause panel's three buttons. Each plays a click sound on press and acts on release:
 * Main Menu clears the shared pause flag and loads the menu scene, Not Now hides the panel and
 * restores the HUD buttons, and Restart reloads the current level. An interstitial ad is requested
 * when the component starts, and any unset button is left unwired.
 */
using UnityEngine;
using ChartboostSDK;
public class PauseMenuButtons : MonoBehaviour {
    public GameObject MainMenuButton, NotNowButton, PauseObj, Restart, Buttons;
    AudioScript mAudioScript;
	// Use this for initialization
	void Start () {
        Chartboost.showInterstitial(CBLocation.Default);
        mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
        if (MainMenuButton != null) {
            MainMenuButton.GetComponent<DialogButton>().TouchDown_Click_Event += this.MainMenuClickListener;
            MainMenuButton.GetComponent<DialogButton>().TouchUp_Click_Event += this.MainMenuUpClickListener;

        }
        if (NotNowButton != null) {
            NotNowButton.GetComponent<DialogButton>().TouchDown_Click_Event += this.NotNowClickListener;
            NotNowButton.GetComponent<DialogButton>().TouchUp_Click_Event += this.NotNowUpClickListener;

        }
        if (Restart != null) {
            Restart.GetComponent<DialogButton>().TouchDown_Click_Event += this.RestartClickListener;
            Restart.GetComponent<DialogButton>().TouchUp_Click_Event += this.RestartUpClickListener;

        }
	}

    void MainMenuClickListener(GameObject sender) {
        mAudioScript.playButtonClickSound();
    }

    void MainMenuUpClickListener(GameObject sender) {
        // The pause flag is static and outlives the scene, so it is cleared before leaving;
        // PlayerJoyStick ignores input while it is set.
        StaticVariables.game_Pause = false;
        Application.LoadLevel("MainMenuScene");
    }

    void NotNowClickListener(GameObject sender) {
        mAudioScript.playButtonClickSound();
    }

    void NotNowUpClickListener(GameObject sender){
        PauseObj.SetActive(false);
        Buttons.SetActive(true);
    }

    void RestartClickListener(GameObject sender) {
        mAudioScript.playButtonClickSound();
    }

    void RestartUpClickListener(GameObject sender) {
        Application.LoadLevel(Application.loadedLevel);
    }
}
