/*
 * Runs the level select screen. Start reads the UnlockedLevels count from PlayerPrefs, hides that
 * many children under DarkButtons and enables colliders only on the unlocked children under
 * BrightButtons. It then wires each level button to a click sound on press and a scene load on
 * release. Each release handler reads UnlockedLevels again, loads its level only when the count
 * reaches that level's number, and stores the number as SelectedLevel first. Back and Escape
 * return to ModeSelection.
 */
using UnityEngine;

public class LevelClickListeners : MonoBehaviour
{

    public GameObject Level1;
    public GameObject Level2;
    public GameObject Level3;
    public GameObject Level4;
    public GameObject Level5;
    public GameObject Level6;

    public GameObject Back;

    public GameObject Level7;
    public GameObject Level8;
    public GameObject Level9;
    public GameObject Level10;

    AudioScript mAudioScript;


    void Start()
    {
        // Restores normal speed, since Time.timeScale keeps its value across scene loads.
        Time.timeScale = 1.0f;

        // GetInt returns 0 for a missing key, so a first run reads 0; that is raised to 1 and
        // saved so level 1 is always open.
        int result = PlayerPrefs.GetInt("UnlockedLevels");

        if (result == 0)
        {
            result = 1;
            PlayerPrefs.SetInt("UnlockedLevels", result);
        }

        GameObject dark = GameObject.Find("DarkButtons");

        // With result 3, dark children 0, 1 and 2 are hidden. DarkButtons needs at least result
        // children, or GetChild fails.
        for (int i = 0; i < result; i++)
        {
            GameObject g = dark.transform.GetChild(i).gameObject;
            if (i < result)
            {
                g.SetActive(false);
            }
        }

        GameObject bright = GameObject.Find("BrightButtons");


        // DialogButton reacts only to raycast hits, so a disabled BoxCollider makes a button
        // unclickable. With result 3, children 0 to 2 get colliders and the rest up to MaxLevels
        // do not; BrightButtons needs at least MaxLevels children.
        for (int i = 0; i < StaticVariables.MaxLevels; i++)
        {
            GameObject g = bright.transform.GetChild(i).gameObject;
            if (i < result)
            {
                g.GetComponent<BoxCollider>().enabled = true;
            }
            else
            {
                g.GetComponent<BoxCollider>().enabled = false;
            }
        }




        // Each button is wired once here; the handlers below differ only in the level number they
        // check and load.
        mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
        Level1.GetComponent<DialogButton>().TouchDown_Click_Event += Level1ClickListener;
        Level1.GetComponent<DialogButton>().TouchUp_Click_Event += Level1UpClickListener;

        Level2.GetComponent<DialogButton>().TouchDown_Click_Event += Level2ClickListener;
        Level2.GetComponent<DialogButton>().TouchUp_Click_Event += Level2UpClickListener;

        Level3.GetComponent<DialogButton>().TouchDown_Click_Event += Level3ClickListener;
        Level3.GetComponent<DialogButton>().TouchUp_Click_Event += Level3UpClickListener;

        Level4.GetComponent<DialogButton>().TouchDown_Click_Event += Level4ClickListener;
        Level4.GetComponent<DialogButton>().TouchUp_Click_Event += Level4UpClickListener;

        Level5.GetComponent<DialogButton>().TouchDown_Click_Event += Level5ClickListener;
        Level5.GetComponent<DialogButton>().TouchUp_Click_Event += Level5UpClickListener;

        Level6.GetComponent<DialogButton>().TouchDown_Click_Event += Level6ClickListener;
        Level6.GetComponent<DialogButton>().TouchUp_Click_Event += Level6UpClickListener;

        Level7.GetComponent<DialogButton>().TouchDown_Click_Event += Level7ClickListener;
        Level7.GetComponent<DialogButton>().TouchUp_Click_Event += Level7UpClickListener;

        Level8.GetComponent<DialogButton>().TouchDown_Click_Event += Level8ClickListener;
        Level8.GetComponent<DialogButton>().TouchUp_Click_Event += Level8UpClickListener;

        Level9.GetComponent<DialogButton>().TouchDown_Click_Event += Level9ClickListener;
        Level9.GetComponent<DialogButton>().TouchUp_Click_Event += Level9UpClickListener;

        Level10.GetComponent<DialogButton>().TouchDown_Click_Event += Level10ClickListener;
        Level10.GetComponent<DialogButton>().TouchUp_Click_Event += Level10UpClickListener;

        Back.GetComponent<DialogButton>().TouchDown_Click_Event += BackClickListener;
        Back.GetComponent<DialogButton>().TouchUp_Click_Event += BackUpClickListener;
        mAudioScript.playMusic(-1);
    }

    void Update()
    {

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("ModeSelection");
        }
    }




    void AddClickListerToButton(GameObject button)
    {
        int result = PlayerPrefs.GetInt("UnlockedLevels");
    }

    /// <summary>
    /// Only level 1's press handler also saves currentLevel, and it does so before the release
    /// check runs.
    /// </summary>
    void Level1ClickListener(GameObject sender)
    {
        PlayerPrefs.SetInt("currentLevel", 1);
        mAudioScript.playButtonClickSound();
    }
    /// <summary>
    /// Repeats the gate set up in Start: with UnlockedLevels at 0 the release does nothing.
    /// Otherwise SelectedLevel is saved before the load so the next scene can read it.
    /// </summary>
    void Level1UpClickListener(GameObject sender)
    {
        int result = PlayerPrefs.GetInt("UnlockedLevels");

        if (result < 1)
        {
            return;
        }

        PlayerPrefs.SetInt("SelectedLevel", 1);
        Application.LoadLevel("Level1");
    }


    void Level2ClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }
    /// <summary>
    /// Needs UnlockedLevels of at least 2; with 1 the release returns without loading.
    /// </summary>
    void Level2UpClickListener(GameObject sender)
    {
        int result = PlayerPrefs.GetInt("UnlockedLevels");

        if (result < 2)
        {
            return;
        }
        PlayerPrefs.SetInt("SelectedLevel", 2);
        Application.LoadLevel("Level2");
    }



    void Level3ClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }
    /// <summary>
    /// For example UnlockedLevels 5 opens level 3, while 2 does not.
    /// </summary>
    void Level3UpClickListener(GameObject sender)
    {
        int result = PlayerPrefs.GetInt("UnlockedLevels");

        if (result < 3)
        {
            return;
        }
        PlayerPrefs.SetInt("SelectedLevel", 3);
        Application.LoadLevel("Level3");
    }




    void Level4ClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }
    /// <summary>
    /// Scene names follow the pattern LevelN, so each must be among the build's scenes for the load
    /// to take place.
    /// </summary>
    void Level4UpClickListener(GameObject sender)
    {
        int result = PlayerPrefs.GetInt("UnlockedLevels");

        if (result < 4)
        {
            return;
        }
        PlayerPrefs.SetInt("SelectedLevel", 4);
        Application.LoadLevel("Level4");
    }


    void Level5ClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }
    /// <summary>
    /// Opens once five levels are unlocked.
    /// </summary>
    void Level5UpClickListener(GameObject sender)
    {
        int result = PlayerPrefs.GetInt("UnlockedLevels");

        if (result < 5)
        {
            return;
        }
        PlayerPrefs.SetInt("SelectedLevel", 5);
        Application.LoadLevel("Level5");
    }




    void Level6ClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }
    /// <summary>
    /// Opens once six levels are unlocked.
    /// </summary>
    void Level6UpClickListener(GameObject sender)
    {
        int result = PlayerPrefs.GetInt("UnlockedLevels");

        if (result < 6)
        {
            return;
        }
        PlayerPrefs.SetInt("SelectedLevel", 6);
        Application.LoadLevel("Level6");
    }

    void Level7ClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }
    /// <summary>
    /// Opens once seven levels are unlocked.
    /// </summary>
    void Level7UpClickListener(GameObject sender)
    {
        int result = PlayerPrefs.GetInt("UnlockedLevels");

        if (result < 7)
        {
            return;
        }
        PlayerPrefs.SetInt("SelectedLevel", 7);
        Application.LoadLevel("Level7");
    }

    void Level8ClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }
    /// <summary>
    /// Opens once eight levels are unlocked.
    /// </summary>
    void Level8UpClickListener(GameObject sender)
    {
        int result = PlayerPrefs.GetInt("UnlockedLevels");

        if (result < 8)
        {
            return;
        }
        PlayerPrefs.SetInt("SelectedLevel", 8);
        Application.LoadLevel("Level8");
    }

    void Level9ClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }
    /// <summary>
    /// Opens once nine levels are unlocked.
    /// </summary>
    void Level9UpClickListener(GameObject sender)
    {
        int result = PlayerPrefs.GetInt("UnlockedLevels");

        if (result < 9)
        {
            return;
        }
        PlayerPrefs.SetInt("SelectedLevel", 9);
        Application.LoadLevel("Level9");
    }
    void Level10ClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }
    /// <summary>
    /// Highest level on this screen, opening only when UnlockedLevels reaches 10.
    /// </summary>
    void Level10UpClickListener(GameObject sender)
    {
        int result = PlayerPrefs.GetInt("UnlockedLevels");

        if (result < 10)
        {
            return;
        }
        PlayerPrefs.SetInt("SelectedLevel", 10);
        Application.LoadLevel("Level10");
    }


    void BackClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }
    /// <summary>
    /// Same destination as Escape in Update.
    /// </summary>
    void BackUpClickListener(GameObject sender)
    {
        Application.LoadLevel("ModeSelection");
    }



}
