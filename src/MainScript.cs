/*
 * Runs a timed level. Awake activates the dino chosen by StaticVariables.DinoId. Update counts
 * targetTime down while no overlay panel is shown, copies the score and clock into text meshes,
 * and decides win or loss. Reaching Points before the clock hits zero unlocks the next level in
 * PlayerPrefs and shows the success panel after two seconds; running out of time shows the fail
 * panel once. The HUD buttons and bars are hidden whenever any panel is up.
 */
using UnityEngine;

public class MainScript : MonoBehaviour {
    public int Points;
    public GameObject Buttons, Bars, Player, Dino1, Dino2, Dino3, PauseScreen,
        ObjFail, ObjSuccess, Objective;

    public float targetTime;
    private bool isonewin = true, oneTimeAd = true;
    public TextMesh TimeText, ScoreText;
    bool oneLevelFailed;
    AudioScript mAudioScript;
    // Use this for initialization

    void Awake() {

        // A DinoId other than 1, 2 or 3 leaves all three dinos in their scene state.
        if (StaticVariables.DinoId == 1) {
            Dino1.SetActive(true);
            Dino2.SetActive(false);
            Dino3.SetActive(false);
        }
        if (StaticVariables.DinoId == 2) {
            Dino1.SetActive(false);
            Dino2.SetActive(true);
            Dino3.SetActive(false);
        }
        if (StaticVariables.DinoId == 3) {
            Dino1.SetActive(false);
            Dino2.SetActive(false);
            Dino3.SetActive(true);
        }

    }
    void Start() {
        StaticVariables.reset();
        mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
        mAudioScript.playMusic(-1);
        AdmobAddsCalling.InitBannerTopLeft();
    }

    // Update is called once per frame
    void Update() {
        // Looked up every frame so the animation calls below act on whichever active object
        // carries the Player tag.
        Player = GameObject.FindGameObjectWithTag("Player");
        if (ObjSuccess.activeInHierarchy || PauseScreen.activeInHierarchy ||
            ObjFail.activeInHierarchy || Objective.activeInHierarchy) {
            StaticVariables.GameExit = false;
            Buttons.SetActive(false);
            Bars.SetActive(false);
        } else if (!ObjSuccess.activeInHierarchy || !PauseScreen.activeInHierarchy ||
                  !ObjFail.activeInHierarchy || !Objective.activeInHierarchy) {
            StaticVariables.GameExit = true;
            Buttons.SetActive(true);
            Bars.SetActive(true);
        }
        ScoreText.text = StaticVariables.mScore.ToString();
        if (PauseScreen.activeInHierarchy == false
                    && Objective.activeInHierarchy == false && ObjSuccess.activeInHierarchy == false && ObjFail.activeInHierarchy == false) {
            targetTime -= Time.deltaTime;
        }
        if (targetTime <= 0.0f) {
            targetTime = 0.0f;
        }
        string strClock = ToHourseMinutesSeconds(targetTime);
        TimeText.text = strClock;
        // Win is tested first and needs time left, so a score reached just as the clock hits zero
        // counts as a loss.
        if (Points <= StaticVariables.mScore && targetTime > 0.0f) {
            StaticVariables.GameExit = false;
            Player.animation.Play("idle");
            Buttons.SetActive(false);
            int unlockNextLevel = PlayerPrefs.GetInt("SelectedLevel") + 1;
            int currentUnlocked = PlayerPrefs.GetInt("UnlockedLevels");

            // Unlocking only raises the stored level and caps it at 10: with SelectedLevel 3 and
            // UnlockedLevels 2 it stores 4, while an UnlockedLevels of 5 is left alone.
            if (unlockNextLevel <= 10 && currentUnlocked < unlockNextLevel) {
                PlayerPrefs.SetInt("UnlockedLevels", unlockNextLevel);

            }

            if (oneTimeAd == true) {
                oneTimeAd = false;
                AdsControllerScript.instance.SwitchGameOverAds();
            }
            Invoke("WinAnimPlay", 2.0f);
        } else if (targetTime <= 0.0f) {
            StaticVariables.GameExit = false;
            Player.animation.Play("idle");
            // oneLevelFailed limits the counter, the ad switch and the fail panel to a single run
            // per loss, even though this branch runs again every frame afterwards.
            if (oneLevelFailed == false) {
                StaticVariables.addcount++;

                AdsControllerScript.instance.SwitchGameOverAds();
                oneLevelFailed = true;
                ObjFail.SetActive(true);
            }
        }
    }

    private void WinAnimPlay() {
        ObjSuccess.SetActive(true);
    }
    /// <summary>
    /// Splits the time into whole minutes and leftover whole seconds: 125.7 gives 2 and 5,
    /// formatted as 02:05.
    /// </summary>
    private string ToHourseMinutesSeconds(float seconds) {
        float mseconds = seconds % 60;
        int minutes = ((int)seconds / 60);
        return (ToDualDigit(minutes) + ":" + ToDualDigit((int)mseconds));
    }

    /// <summary>
    /// 95 seconds gives 01Min, 35Sec; exactly 120 gives 02Minutes.
    /// </summary>
    private string ToMinutesSeconds(float seconds) {
        float mseconds = seconds % 60;
        int minutes = ((int)seconds / 60);
        if (ToDualDigit((int)mseconds).Equals("00")) {
            return (ToDualDigit(minutes) + "Minutes");
        }
        return (ToDualDigit(minutes) + "Min, " + ToDualDigit((int)mseconds) + "Sec");
    }

    /// <summary>
    /// Pads single digits with a leading zero, so 7 becomes 07; 10 and above pass through
    /// unchanged.
    /// </summary>
    private string ToDualDigit(int value) {
        if (value < 10) {
            return ("0" + value);
        }
        return (string.Empty + value);
    }

}
