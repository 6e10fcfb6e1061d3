/*
 * Runs the main menu. On start it begins the music, sets up banner ads and, on Android, a native
 * exit dialog, then wires the Sound, Play and RateUs buttons. Play and RateUs play a click sound
 * on press and act on release. Sound toggles the shared StaticVariables.soundsEnabled flag and its
 * icon on press. Each frame the camera orbits the pivot, and Escape opens the exit dialog.
 */
using UnityEngine;

public class MainMenuClickListeners : MonoBehaviour {
    public GameObject Sound, Play, RateUs, MainCamera, Pivot;
    private AudioScript mAudioScript;

    /// <summary>
    /// Set only when running on Android; on other platforms both stay null, which Update checks
    /// before calling the dialog.
    /// </summary>
    AndroidJavaClass exitClass;
    AndroidJavaObject exitClassObject;
    private float rotationsPerMinute = 10.0f;

    // Use this for initialization
    void Start() {
        mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
        mAudioScript.playMusic(-1);
        AdmobAddsCalling.InitBannerTopLeft();
        AdsControllerScript.instance.SwitchMainmenuAds();

        if (Application.platform == RuntimePlatform.Android) {
            exitClass = new AndroidJavaClass("com.unity.exitdialog.MainActivity");
            exitClassObject = exitClass.CallStatic<AndroidJavaObject>("instance");
            exitClassObject.Call("CreateExitDialog");
        }

        // Sound acts on press only; the sprite is then set so the icon matches the stored sound
        // state on entry.
        Sound.GetComponent<DialogButton>().TouchDown_Click_Event += this.SoundClickListener;
        Play.GetComponent<DialogButton>().TouchDown_Click_Event += this.PlayClickListener;
        Play.GetComponent<DialogButton>().TouchUp_Click_Event += this.PlayUpClickListener;
        RateUs.GetComponent<DialogButton>().TouchDown_Click_Event += this.RateUsClickListener;
        RateUs.GetComponent<DialogButton>().TouchUp_Click_Event += this.RateUsUpClickListener;
        if (StaticVariables.soundsEnabled) {
            Sound.GetComponent<SpriteRenderer>().sprite = Resources.Load("Sound", typeof(Sprite)) as Sprite;
        } else {
            Sound.GetComponent<SpriteRenderer>().sprite = Resources.Load("Mute", typeof(Sprite)) as Sprite;
        }
    }

    private void RateUsClickListener(GameObject sender) {
        mAudioScript.playButtonClickSound();
    }

    public void RateUsUpClickListener(GameObject sender) {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.dino.simulator");
    }

    /// <summary>
    /// Flips the shared flag, then swaps the icon and calls playMusic with -1 when sound comes back
    /// on or -2 when muted, so the icon and the music both follow the flag.
    /// </summary>
    private void SoundClickListener(GameObject sender) {
        StaticVariables.soundsEnabled = !StaticVariables.soundsEnabled;
        if (StaticVariables.soundsEnabled) {
            Sound.GetComponent<SpriteRenderer>().sprite = Resources.Load("Sound", typeof(Sprite)) as Sprite;
            mAudioScript.playMusic(-1);
        } else {
            Sound.GetComponent<SpriteRenderer>().sprite = Resources.Load("Mute", typeof(Sprite)) as Sprite;
            mAudioScript.playMusic(-2);
        }
    }

    private void PlayClickListener(GameObject sender) {
        mAudioScript.playButtonClickSound();

    }

    /// <summary>
    /// The scene loads on release, after the press has already played the click sound.
    /// </summary>
    public void PlayUpClickListener(GameObject sender)
    {        
        Application.LoadLevel("DinoSelection");
    }

    // Update is called once per frame
    void Update() {

        // Orbits the camera around the pivot by 20 degrees per second; Time.deltaTime keeps the
        // rate independent of frame rate.
        MainCamera.transform.RotateAround(Pivot.transform.position, Vector3.up * 0.8f, 20 * Time.deltaTime);
        if (Input.GetKeyUp(KeyCode.Escape)) {
            // On Android the dialog object always exists after Start, so it is called directly and
            // an ad is shown as well.
            if (Application.platform == RuntimePlatform.Android) {
                exitClassObject.Call("ShowExitDialog");
                UnityAdsHelper.ShowAd();
            } else if (exitClassObject != null) {

                exitClassObject.Call("ShowExitDialog");
            }
        }
    }
}
