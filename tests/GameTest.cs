using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh game started by the example's host, as a new run of the program.</summary>
public abstract class GameTest
{
    readonly StringWriter output = new StringWriter();
    protected readonly Host host;
    protected readonly string boot;

    protected GameTest()
    {
        StaticVariables.DinoId = 1;
        StaticVariables.soundsEnabled = true;
        StaticVariables.addcount = 0;
        StaticVariables.reset();
        host = new Host(output);
        boot = Run();
    }

    /// <summary>Runs the example's commands and returns what was printed since the last Run.</summary>
    protected string Run(params string[] lines)
    {
        foreach (var line in lines) host.Run(line);
        var printed = output.ToString();
        output.GetStringBuilder().Clear();
        return printed;
    }

    protected static string Scene => Application.loadedLevelName;
    protected static GameObject Find(string name) => Engine.Objects.First(g => g.name == name);
    protected static Transform At(string name) => Find(name).transform;

    /// <summary>The joystick's rest point, moved by dx, dy pixels.</summary>
    protected static Vector3 Stick(float dx, float dy) => Host.ScreenPoint(Find("Joystick")) + new Vector3(dx, dy, 0);

    protected static void Touch(Vector3 at, TouchPhase phase, int frames = 1)
    {
        for (int i = 0; i < frames; i++)
        {
            Input.touches.Add(new Touch { position = at, phase = phase });
            Engine.Frame();
        }
    }
}
