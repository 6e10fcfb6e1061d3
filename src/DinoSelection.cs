/*
 * Drives the dinosaur picker. Four buttons each play a click sound on press and act on release:
 * Back and Select load other scenes, while Forward and Backward step the shared
 * StaticVariables.DinoId. Each frame Update reads DinoId, hides the arrow at either end of the
 * range 1 to 3 and eases MainCamera toward the position for that value.
 */
using UnityEngine;

public class DinoSelection : MonoBehaviour {

    public GameObject Back;
    public GameObject Select;
    public GameObject Forward;
    public GameObject Backward;

    AudioScript mAudioScript;

    // Use this for initialization
    void Start () {

        Back.GetComponent<DialogButton>().TouchDown_Click_Event += BackClickListener;
        Back.GetComponent<DialogButton>().TouchUp_Click_Event += BackUpClickListener;

        Select.GetComponent<DialogButton>().TouchDown_Click_Event += SelectUsClickListener;
        Select.GetComponent<DialogButton>().TouchUp_Click_Event += SelectUsUpClickListener;

        Forward.GetComponent<DialogButton>().TouchDown_Click_Event += ForwardClickListener;
        Forward.GetComponent<DialogButton>().TouchUp_Click_Event += ForwardUpClickListener;

        Backward.GetComponent<DialogButton>().TouchDown_Click_Event += BackwardUsClickListener;
        Backward.GetComponent<DialogButton>().TouchUp_Click_Event += BackwardUsUpClickListener;


        // Looked up by the name HudCamera; if that object or its AudioScript is absent, Start
        // throws here.
        mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
        mAudioScript.playMusic(-1);
        
    }

    void BackClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }
    void BackUpClickListener(GameObject sender)
    {
        Application.LoadLevel("MainMenuScene");
    }

    void SelectUsClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }
    void SelectUsUpClickListener(GameObject sender)
    {
        Application.LoadLevel("ModeSelection");
    }

    void ForwardClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }
    /// <summary>
    /// The upper limit comes from Update hiding this arrow at 3: an inactive GameObject's
    /// DialogButton gets no Update calls, so it cannot raise this event.
    /// </summary>
    void ForwardUpClickListener(GameObject sender)
    {
        
        StaticVariables.DinoId++;
    }

    void BackwardUsClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }
    void BackwardUsUpClickListener(GameObject sender)
    {
        
        StaticVariables.DinoId--;
        
    }

    // Update is called once per frame
    void Update () {


        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("MainMenuScene");
        }

        // Lerp with Time.deltaTime covers a fraction of the remaining distance each frame, about
        // 1.7% at 60 frames per second, so the camera eases in. DinoId values outside 1 to 3 leave
        // camera and arrows untouched.
        if (StaticVariables.DinoId == 1)
        {
            Backward.SetActive(false);
            GameObject.Find("MainCamera").transform.localPosition = Vector3.Lerp(GameObject.Find("MainCamera").transform.localPosition,
                new Vector3(385.77f, 3.5f, 339.5f), Time.deltaTime);
        }

        if (StaticVariables.DinoId == 2)
        {
            // The middle value shows both arrows again, undoing the hiding done at either end.
            Forward.SetActive(true);
            Backward.SetActive(true);
            GameObject.Find("MainCamera").transform.localPosition = Vector3.Lerp(GameObject.Find("MainCamera").transform.localPosition,
                new Vector3(426.31f, 3.5f, 339.5f), Time.deltaTime);
        }

        if (StaticVariables.DinoId == 3)
        {
            Forward.SetActive(false);
            GameObject.Find("MainCamera").transform.localPosition = Vector3.Lerp(GameObject.Find("MainCamera").transform.localPosition,
                new Vector3(465.18f, 3.5f, 339.5f), Time.deltaTime);
        }
    }
}
