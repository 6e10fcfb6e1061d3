/*
 * Closes the Objective panel from its OK button: a click sound plays on press and the panel is
 * hidden on release. Nothing is wired when OKbutton is unset.
 */
using UnityEngine;

public class OkButton : MonoBehaviour {
    public GameObject OKbutton, Objective;
    AudioScript mAudioScript;
	// Use this for initialization
	void Start () {
        mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
        if (OKbutton != null) {
            OKbutton.GetComponent<DialogButton>().TouchDown_Click_Event += this.OKbuttonClickListener;
            OKbutton.GetComponent<DialogButton>().TouchUp_Click_Event += this.OKbuttonUpClickListener;
        
        }
        	
	}
    void OKbuttonClickListener(GameObject sender) {
        mAudioScript.playButtonClickSound();
    }

   

    void OKbuttonUpClickListener(GameObject sender) {
        Objective.SetActive(false);
    }
}
