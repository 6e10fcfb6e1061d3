using UnityEngine;

/// <summary>
/// Music and button clicks for every screen; sits on "HudCamera" beside the AudioSource that holds
/// the music. Nothing plays while StaticVariables.soundsEnabled is off.
/// </summary>
public class AudioScript : MonoBehaviour {

    public AudioClip buttonClick;
    AudioSource music;

    void Awake () {
        music = GetComponent<AudioSource>();
    }

    /// <summary>
    /// -1 plays the music when sound is on and it isn't already playing; -2 stops it.
    /// </summary>
    public void playMusic(int index) {
        if (index == -2) {
            music.Stop();
        } else if (index == -1 && StaticVariables.soundsEnabled && !music.isPlaying) {
            music.Play();
        }
    }

    public void playButtonClickSound() {
        if (StaticVariables.soundsEnabled) {
            music.PlayOneShot(buttonClick);
        }
    }
}
