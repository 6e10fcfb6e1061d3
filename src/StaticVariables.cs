/// <summary>
/// Game state shared by every scene; reset() clears a level's state as the level starts and keeps
/// the chosen dinosaur, the sound setting and the failure count.
/// </summary>
public class StaticVariables {

    public static int DinoId = 1;
    public static bool game_Pause;
    public static bool isTouch;
    public static bool isHorseMoving;
    public static bool isHorseAnimatingJumporRearUp;
    public static bool isStandAnimRunning;
    public static int MaxLevels = 10;
    public static bool soundsEnabled = true;
    public static bool GameExit;
    public static int mScore;
    public static int addcount;

    public static void reset() {
        mScore = 0;
        game_Pause = false;
        GameExit = false;
        isTouch = false;
        isHorseMoving = false;
        isHorseAnimatingJumporRearUp = false;
        isStandAnimRunning = false;
    }
}
