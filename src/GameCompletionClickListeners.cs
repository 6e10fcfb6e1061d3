/*
 * Success screen: on start it shows an interstitial ad and, only if a Next button is assigned,
 * wires it so a press plays the click sound and a release loads LevelSelection.
 */
using UnityEngine;

public class GameCompletionClickListeners : MonoBehaviour {

    public GameObject NextButton;

    AudioScript mAudioScript;

    // Use this for initialization
    void Start () {
        AdmobAddsCalling.showInterstitail();
        mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
        if (NextButton != null)
        {
            NextButton.GetComponent<DialogButton>().TouchDown_Click_Event += NextButtonClickListener;
            NextButton.GetComponent<DialogButton>().TouchUp_Click_Event += NextButtonUpClickListener;
        }

    }

    void NextButtonClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }
    void NextButtonUpClickListener(GameObject sender)
    {
        Application.LoadLevel("LevelSelection");
    }
	
}
