/*
 * Register adds each scene to Engine as an action that builds its GameObjects when Engine.Load, or
 * a load requested during a frame, runs it; the host registers them once and then loads
 * LoadingScene. Make, Hud, Button, Joystick, Dinos and Overlay build shared pieces. Each scene
 * builder puts the objects it makes into the public fields of the script it adds, so those fields
 * are already set when a later Engine.Frame runs that script's Awake and Start. All ten levels
 * share one builder, whose goals grow with the level number.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// Unity's scene files are not here: each scene is built in code with the objects, names, tags,
/// components and inspector values that the scripts look up, and registered in build order.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // Scenes get build indices in the order they are added: LoadingScene is 0, MainMenuScene
        // 1, DinoSelection 2, ModeSelection 3, LevelSelection 4, FreeModeScene 5, and Level1 to
        // Level10 are 6 to 15.
        Engine.AddScene("LoadingScene", () => new GameObject("Loading").AddComponent<LoadingScene>());
        Engine.AddScene("MainMenuScene", MainMenu);
        Engine.AddScene("DinoSelection", DinoSelection);
        Engine.AddScene("ModeSelection", ModeSelection);
        Engine.AddScene("LevelSelection", LevelSelection);
        Engine.AddScene("FreeModeScene", FreeMode);
        for (int n = 1; n <= 10; n++)
        {
            // The loop needs a fresh copy on each pass because the lambda runs later, when the
            // scene loads. Capturing n itself would give every level the one loop variable, which
            // is 11 by then.
            int level = n;
            Engine.AddScene("Level" + level, () => Level(level));
        }
    }

    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        var g = new GameObject(name);
        g.transform.parent = parent?.transform;
        // This is set after parent, so x, y and z are local to the parent, and world values when
        // there is no parent.
        g.transform.localPosition = new Vector3(x, y, z);
        return g;
    }

    /// <summary>The orthographic HUD camera with the music, the click and the screenshot key.</summary>
    static void Hud()
    {
        // The camera keeps an identity rotation, so from z -10 it looks along +z toward objects at
        // z 0; Host.ScreenPoint maps world points through it. At 960 by 640 with orthographic size
        // 5, a point at x 5 maps to (5 / 7.5 + 1) / 2 * 960 = 800 pixels.
        var hud = Make("HudCamera", z: -10);
        hud.tag = "HUDCamera";
        hud.AddComponent<Camera>();
        hud.AddComponent<AudioSource>().clip = new AudioClip { name = "music" };
        hud.AddComponent<AudioScript>().buttonClick = new AudioClip { name = "click" };
        hud.AddComponent<ScreenShotsScript>();
    }

    /// <summary>A sprite button; its pressed sprite is its name followed by " pressed".</summary>
    static GameObject Button(string name, float x, float y, GameObject parent = null)
    {
        var g = Make(name, parent, x, y);
        g.tag = "Button";
        var sprite = new Sprite { name = name };
        g.AddComponent<SpriteRenderer>().sprite = sprite;
        // The collider is a unit box by default, so a ray from the HUD camera hits the button only
        // within half a unit of its position.
        g.AddComponent<BoxCollider>();
        var button = g.AddComponent<DialogButton>();
        button.hasTexture = true;
        button.texture1 = sprite;
        button.texture2 = new Sprite { name = name + " pressed" };
        return g;
    }

    static void MainMenu()
    {
        Hud();
        var menu = Make("MainMenu").AddComponent<MainMenuClickListeners>();
        menu.Sound = Button("Sound", -5, -3);
        menu.Sound.GetComponent<DialogButton>().hasTexture = false;
        menu.Play = Button("Play", 0, -1);
        menu.RateUs = Button("RateUs", 5, -3);
        // Only HudCamera has a Camera component; MainCamera here is a plain object.
        menu.MainCamera = Make("MainCamera", null, 0, 3, -10);
        menu.Pivot = Make("Pivot");
    }

    static void DinoSelection()
    {
        Hud();
        var picker = Make("DinoSelection").AddComponent<DinoSelection>();
        picker.Back = Button("Back", -6, 4);
        picker.Select = Button("Select", 0, -4);
        picker.Forward = Button("Forward", 6, 0);
        picker.Backward = Button("Backward", -6, 0);
        Make("MainCamera", null, 385.77f, 3.5f, 339.5f);
    }

    static void ModeSelection()
    {
        Hud();
        var modes = Make("ModeSelection").AddComponent<FreeModeOrChallengeClickListeners>();
        modes.FreeMode = Button("FreeMode", -3, 0);
        modes.Challenge = Button("Challenge", 3, 0);
        modes.Back = Button("Back", -6, 4);
    }

    /// <summary>Ten dark covers, without colliders, in front of the ten level buttons.</summary>
    static void LevelSelection()
    {
        Hud();
        var grid = Make("LevelSelection").AddComponent<LevelClickListeners>();
        // The covers sit at world z -1, nearer the camera than the buttons, but they have no
        // collider, so a raycast passes through to the button behind.
        var dark = Make("DarkButtons", z: -1);
        var bright = Make("BrightButtons");
        var levels = Enumerable.Range(0, 10).Select(i =>
        {
            // The buttons form two rows of five. For i from 0 to 4, x is -4, -2, 0, 2, 4 at y 1,
            // and integer division puts i from 5 to 9 at y -1; for example, i 7 gives (0, -1).
            float x = -4 + 2 * (i % 5), y = 1 - 2 * (i / 5);
            Make("Cover" + (i + 1), dark, x, y).AddComponent<SpriteRenderer>().sprite = new Sprite { name = "dark" };
            return Button("Level" + (i + 1), x, y, bright);
        }).ToArray();
        (grid.Level1, grid.Level2, grid.Level3, grid.Level4, grid.Level5) = (levels[0], levels[1], levels[2], levels[3], levels[4]);
        (grid.Level6, grid.Level7, grid.Level8, grid.Level9, grid.Level10) = (levels[5], levels[6], levels[7], levels[8], levels[9]);
        grid.Back = Button("Back", -6, 4);
    }

    /// <summary>Dino1..Dino3, each with a child tagged Pivot, and the camera that follows it.</summary>
    static GameObject[] Dinos()
    {
        Make("MainCamera", null, 0, 5, -10).AddComponent<SmoothFollowCS>();
        return Enumerable.Range(1, 3).Select(i =>
        {
            // Dino1 is at x -5, Dino2 at 0 and Dino3 at 5.
            var dino = Make("Dino" + i, null, (i - 2) * 5);
            dino.tag = "Player";
            dino.AddComponent<Animation>();
            dino.AddComponent<CharacterController>();
            // All three children share the Pivot tag, so FindWithTag returns the first one in
            // creation order whose dino is active in the hierarchy.
            Make("Pivot" + i, dino, y: 1).tag = "Pivot";
            return dino;
        }).ToArray();
    }

    /// <summary>The on-screen joystick: a GUI texture at viewport (0.1, 0.15).</summary>
    static GameObject Joystick(GameObject parent = null)
    {
        // With the inset centred on viewport (0.1, 0.15), at 960 by 640 both axes come to 96
        // pixels, the point Host.ScreenPoint presses.
        var stick = Make("Joystick", parent, 0.1f, 0.15f);
        stick.AddComponent<GUITexture>().pixelInset = new Rect(-64, -64, 128, 128);
        stick.AddComponent<MultiresolutionObject>();
        return stick;
    }

    static void FreeMode()
    {
        Hud();
        var dinos = Dinos();
        var stick = Joystick();
        stick.AddComponent<PlayerJoyStick>();
        var shown = stick.AddComponent<FreeModeDinos>();
        (shown.Dino1, shown.Dino2, shown.Dino3) = (dinos[0], dinos[1], dinos[2]);
        stick.AddComponent<StartAppBackPlugin>();
    }

    /// <summary>Level n needs 5n points within 60n seconds.</summary>
    static void Level(int n)
    {
        Hud();
        var dinos = Dinos();
        var buttons = Make("Buttons");
        // Because the joystick is a child of Buttons, deactivating Buttons takes it out of the
        // hierarchy too. Buttons sits at the origin, so the joystick's viewport position is
        // unchanged.
        Joystick(buttons).AddComponent<PlayerJoyStickMouse>();
        var main = Make("Level").AddComponent<MainScript>();
        main.Points = 5 * n;
        main.targetTime = 60 * n;
        (main.Dino1, main.Dino2, main.Dino3) = (dinos[0], dinos[1], dinos[2]);
        main.Buttons = buttons;
        main.Bars = Make("Bars");
        main.TimeText = Make("TimeText", null, -6, 4).AddComponent<TextMesh>();
        main.ScoreText = Make("ScoreText", null, 6, 4).AddComponent<TextMesh>();

        main.Objective = Make("Objective");
        var ok = main.Objective.AddComponent<OkButton>();
        ok.Objective = main.Objective;
        ok.OKbutton = Button("OK", 0, -2, main.Objective);

        main.PauseScreen = Overlay("PauseScreen");
        var pause = main.PauseScreen.AddComponent<PauseMenuButtons>();
        pause.PauseObj = main.PauseScreen;
        pause.Buttons = buttons;
        pause.MainMenuButton = Button("MainMenu", -3, 0, main.PauseScreen);
        pause.NotNowButton = Button("NotNow", 0, 0, main.PauseScreen);
        pause.Restart = Button("Restart", 3, 0, main.PauseScreen);

        main.ObjFail = Overlay("ObjFail");
        var fail = main.ObjFail.AddComponent<GameFailerClickListeners>();
        fail.MainMenuButton = Button("FailMainMenu", -3, 0, main.ObjFail);
        fail.RetryButton = Button("Retry", 3, 0, main.ObjFail);

        main.ObjSuccess = Overlay("ObjSuccess");
        main.ObjSuccess.AddComponent<GameCompletionClickListeners>().NextButton = Button("Next", 0, 0, main.ObjSuccess);
    }

    static GameObject Overlay(string name)
    {
        var overlay = Make(name);
        // Overlays start inactive, so Engine.Frame skips their scripts and raycasts miss their
        // child buttons until something such as Host.Pause calls SetActive(true).
        overlay.SetActive(false);
        return overlay;
    }
}
