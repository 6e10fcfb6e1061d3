/*
 * Menu for choosing a play mode. Three DialogButtons play a click sound on press and load a scene
 * on release: Free Mode goes to FreeModeScene, Challenge to LevelSelection and Back to
 * DinoSelection, which Escape also loads.
 */
using UnityEngine;

public class FreeModeOrChallengeClickListeners : MonoBehaviour {

    public GameObject FreeMode;
    public GameObject Challenge;

    public GameObject Back;

    AudioScript mAudioScript;

    // Use this for initialization
    void Start()
    {
        // Time.timeScale is static and survives scene loads, so it is put back to normal speed
        // here in case an earlier scene changed it.
        Time.timeScale = 1.0f;
        mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();

        FreeMode.GetComponent<DialogButton>().TouchDown_Click_Event += FreeModeClickListener;
        FreeMode.GetComponent<DialogButton>().TouchUp_Click_Event += FreeModeUpClickListener;

        Challenge.GetComponent<DialogButton>().TouchDown_Click_Event += ChallengeClickListener;
        Challenge.GetComponent<DialogButton>().TouchUp_Click_Event += ChallengeUpClickListener;

        Back.GetComponent<DialogButton>().TouchDown_Click_Event += BackClickListener;
        Back.GetComponent<DialogButton>().TouchUp_Click_Event += BackUpClickListener;
        mAudioScript.playMusic(-1);

    }

    void FreeModeClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }
    void FreeModeUpClickListener(GameObject sender)
    {
        Application.LoadLevel("FreeModeScene");
    }

    void ChallengeClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }
    void ChallengeUpClickListener(GameObject sender)
    {
        Application.LoadLevel("LevelSelection");
    }

    void BackClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }
    void BackUpClickListener(GameObject sender)
    {
        Application.LoadLevel("DinoSelection");
    }

    // Update is called once per frame
    void Update()
    {
        // Escape leads to the same scene as the Back button.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("DinoSelection");
        }
    }
}
