using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class DialogButtonTests
{
    [Fact]
    public void PressAndReleaseFireTouchDownThenTouchUpAndTheScaleComesBack()
    {
        Engine.Reset();
        Application.platform = RuntimePlatform.Android;
        var hud = new GameObject("HudCamera") { tag = "HUDCamera" };
        hud.transform.position = new Vector3(0, 0, -10);
        hud.AddComponent<Camera>();
        var go = new GameObject("Play") { tag = "Button" };
        var render = go.AddComponent<SpriteRenderer>();
        go.AddComponent<BoxCollider>();
        var button = go.AddComponent<DialogButton>();
        button.hasTexture = true;
        button.texture1 = new Sprite { name = "up" };
        button.texture2 = new Sprite { name = "down" };
        var fired = new List<string>();
        button.TouchDown_Click_Event += g => fired.Add("down " + g.name);
        button.TouchUp_Click_Event += g => fired.Add("up " + g.name);
        Engine.Frame();

        var centre = new Vector3(Screen.width / 2, Screen.height / 2, 0);
        Input.touches.Add(new Touch { position = centre, phase = TouchPhase.Began });
        Engine.Frame();
        Assert.Equal(new[] { "down Play" }, fired);
        Assert.Equal("down", render.sprite.name);
        for (int i = 0; i < 30; i++) Engine.Frame();
        Assert.Equal(0.5f, go.transform.localScale.x, 2);

        Input.touches.Add(new Touch { position = centre, phase = TouchPhase.Ended });
        Engine.Frame();
        Assert.Equal(new[] { "down Play", "up Play" }, fired);
        Assert.Equal("up", render.sprite.name);
        for (int i = 0; i < 60; i++) Engine.Frame();
        Assert.Equal(1, go.transform.localScale.x, 3);
    }
}
