using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Unity's part of the game: starts it at LoadingScene, turns each typed command into input and
/// frames at 60 a second, and prints what it is asked to show.
/// </summary>
public class Host
{
    readonly TextWriter output;

    public Host(TextWriter output)
    {
        this.output = output;
        Engine.Reset();
        Engine.Log = output;
        Application.platform = RuntimePlatform.Android;
        Screen.width = 960;
        Screen.height = 640;
        Scenes.Register();
        Engine.Load("LoadingScene");
        Frames(2);
    }

    /// <summary>Runs one command; false once the session ends on quit or Application.Quit.</summary>
    public bool Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words.FirstOrDefault())
            {
                case null: break;
                case "load": Engine.Load(words[1]); Frames(1); break;
                case "platform": Application.platform = words[1] == "desktop" ? RuntimePlatform.WindowsPlayer : RuntimePlatform.Android; break;
                case "screen": (Screen.width, Screen.height) = (int.Parse(words[1]), int.Parse(words[2])); break;
                case "click": Pointer(words[1], 0, 0, 0); break;
                case "drag": Pointer(words[1], Number(words[2]), Number(words[3]), Number(words[4])); break;
                case "key": Input.TapKey(Enum.Parse<KeyCode>(words[1], true)); Frames(1); break;
                case "wait": Frames((int)Math.Round(Number(words[1]) / Engine.FrameTime)); break;
                case "score": StaticVariables.mScore += int.Parse(words[1]); Frames(1); break;
                case "pause": Pause(); break;
                case "show": Show(words[1]); break;
                case "state": State(); break;
                case "quit": return false;
                default: output.WriteLine("unknown command: " + line); break;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
        {
            output.WriteLine("bad command: " + line);
        }
        return !Engine.quit;
    }

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    static void Frames(int count)
    {
        for (int i = 0; i < count && !Engine.quit; i++) Engine.Frame();
    }

    /// <summary>The object of that name, active or not; a miss is printed and gives null.</summary>
    GameObject Find(string name)
    {
        var found = Engine.Objects.FirstOrDefault(g => g.name == name);
        if (found == null) output.WriteLine("no object " + name);
        return found;
    }

    /// <summary>
    /// Presses at the object's screen point, holds dx, dy pixels off it for the given seconds,
    /// releases, and runs one more frame: touches on Android, the mouse elsewhere.
    /// </summary>
    void Pointer(string name, float dx, float dy, float seconds)
    {
        var target = Find(name);
        if (target == null) return;
        var at = ScreenPoint(target);
        var held = at + new Vector3(dx, dy, 0);
        Press(at, TouchPhase.Began);
        for (int i = 0; i < Math.Round(seconds / Engine.FrameTime); i++) Press(held, TouchPhase.Moved);
        Press(held, TouchPhase.Ended);
        Frames(1);
    }

    static void Press(Vector3 at, TouchPhase phase)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            Input.touches.Add(new Touch { position = at, phase = phase });
        }
        else
        {
            Input.mousePosition = at;
            Input.SetMouseButton(phase != TouchPhase.Ended);
        }
        Frames(1);
    }

    /// <summary>A GUI texture's centre, or where the HUD camera sees the object.</summary>
    public static Vector3 ScreenPoint(GameObject target)
    {
        var texture = target.GetComponent<GUITexture>();
        var at = target.transform.position;
        if (texture)
        {
            var inset = texture.pixelInset;
            return new Vector3(at.x * Screen.width + inset.x + inset.width / 2, at.y * Screen.height + inset.y + inset.height / 2, 0);
        }
        return GameObject.FindWithTag("HUDCamera").GetComponent<Camera>().WorldToScreenPoint(at);
    }

    /// <summary>Shows PauseScreen and pauses, as the level's pause button in the scene would.</summary>
    void Pause()
    {
        var screen = Find("PauseScreen");
        if (screen == null) return;
        StaticVariables.game_Pause = true;
        screen.SetActive(true);
        Frames(1);
    }

    void Show(string name)
    {
        var target = Find(name);
        if (target == null) return;
        var t = target.transform;
        var line = $"{name}: active {target.activeSelf}, position {t.position}, scale {t.localScale}, rotation {t.eulerAngles}";
        var render = target.GetComponent<SpriteRenderer>();
        if (render) line += ", sprite " + (render.sprite ? render.sprite.name : "none");
        var text = target.GetComponent<TextMesh>();
        if (text) line += ", text " + text.text;
        var animation = target.GetComponent<Animation>();
        if (animation) line += ", clip " + (animation.playing ?? "none");
        output.WriteLine(line);
    }

    void State() => output.WriteLine(
        $"scene {Application.loadedLevelName}, DinoId {StaticVariables.DinoId}, sound {StaticVariables.soundsEnabled}, " +
        $"score {StaticVariables.mScore}, game_Pause {StaticVariables.game_Pause}, " +
        $"UnlockedLevels {PlayerPrefs.GetInt("UnlockedLevels")}, SelectedLevel {PlayerPrefs.GetInt("SelectedLevel")}");
}
