/*
 * Failure screen: on start it shows an interstitial ad and wires two buttons that play a click
 * sound on press. On release, Main Menu clears the pause flag and loads the menu, and Retry
 * reloads the current scene.
 */
using UnityEngine;

public class GameFailerClickListeners : MonoBehaviour {

    public GameObject MainMenuButton;

    public GameObject RetryButton;

    AudioScript mAudioScript;

    // Use this for initialization
    void Start () {
        AdmobAddsCalling.showInterstitail();
        mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
        MainMenuButton.GetComponent<DialogButton>().TouchDown_Click_Event += MainMenuClickListener;
        MainMenuButton.GetComponent<DialogButton>().TouchUp_Click_Event += MainMenuUpClickListener;

        RetryButton.GetComponent<DialogButton>().TouchDown_Click_Event += RetryButtonClickListener;
        RetryButton.GetComponent<DialogButton>().TouchUp_Click_Event += RetryButtonUpClickListener;

    }

    void MainMenuClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }
    void MainMenuUpClickListener(GameObject sender)
    {
        // game_Pause is static and outlives the scene load, so it is cleared before leaving.
        StaticVariables.game_Pause = false;
        Application.LoadLevel("MainMenuScene");
    }


    void RetryButtonClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }
    void RetryButtonUpClickListener(GameObject sender)
    {
		// Reloads by the index of the scene now loaded, so the same listener serves any level.
		Application.LoadLevel(Application.loadedLevel);
    }
	
}
