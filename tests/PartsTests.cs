using System.Collections.Generic;
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Saving, sound, obstacles, turning, touch feedback, canvases and the small parts.</summary>
public class PartsTests : GameTest
{
    [Fact]
    public void QuittingSavesTheGameAndTheNextStartRestoresIt()
    {
        // After the win the score is 20. The save must hold it as a JSON number, along with the
        // settings changed below.
        WinLevel1();
        Do("press exit", "slide music 0.5", "slide sfx 0.1", "toggle unlockall on", "quit");
        string save = File.ReadAllText(SaveFile);
        Assert.Contains("\"score\":20", save);
        Assert.Contains("\"level\":\"level1\"", save);

        Load();
        Assert.Equal("20", Text("score"));
        Assert.Equal("level1", Current.name);
        Assert.True(Find<LevelScore>("level1").rewarded);
        Assert.False(Find<LevelScore>("level0").rewarded);
        Assert.True(Find<Toggle>("unlockall").isOn);
        Assert.Equal(.5f, Find<Slider>("music").value);
        // Mixer levels are 20·log10 of the slider value: 0.5 gives -6.02 dB and 0.1 gives -20.00
        // dB.
        Assert.Contains("mixer: MusicVolume -6.02, SFXvolume -20.00", Show());
    }

    [Fact]
    public void AMissingOrUnreadableSaveStartsFromTheDefaults()
    {
        Assert.Equal("level0", Current.name);
        Assert.Equal("0", Text("score"));

        // Unreadable JSON must fall back to the defaults rather than throw, just as a missing file
        // does.
        File.WriteAllText(SaveFile, "{ not json");
        Load();
        Assert.Equal("level0", Current.name);
        Assert.Equal("0", Text("score"));
        Assert.False(Find<Toggle>("unlockall").isOn);
        Assert.Equal(1, Find<Slider>("music").value);
    }

    [Fact]
    public void TheSlidersSetTheMixer()
    {
        // The mixer slider follows the same curve: 0.1 gives -20.00 dB.
        Do("slide music 0.5", "slide sfx 0.1", "slide mixer 0.1");
        Assert.Contains("mixer: MusicVolume -6.02, SFXvolume -20.00, MixerVolume -20.00", Show());
    }

    [Fact]
    public void SoundsPlayFromTheirItems()
    {
        SoundPlayer.AudioItem music = SoundPlayer.singelton.Sound("music");
        Assert.True(music.source.isPlaying && music.source.loop);
        Assert.Equal("Music", music.source.outputAudioMixerGroup.name);

        Play(1);
        SoundPlayer.AudioItem energy = SoundPlayer.singelton.Sound("energy");
        // The energy sound stays silent until a drag raises its volume.
        Assert.Equal(0, energy.Volume);
        Do("touch 500 900 100 0");
        Assert.True(energy.Volume > 0);

        Assert.Contains("sound: hit", Do("contact ball1 deathdot"));
        Do("press exit");
        // After exit, contacts no longer make a hit sound.
        Assert.DoesNotContain("sound: hit", Do("contact ball1 deathdot"));
    }

    [Fact]
    public void StartingAWaveSetsTheObstaclesMovingAndAResetStopsThem()
    {
        Do("toggle unlockall on");
        Play(2);
        Transform square = Find<Transform>("square");
        float x = square.localPosition.x;
        Do("wait 0.2");
        // Within a wave the square keeps moving but stays within ±2 of its start.
        Assert.NotEqual(x, square.localPosition.x);
        Do("wait 2");
        Assert.InRange(square.localPosition.x, -2, 2);

        Do("press exit", "wait 0.5");
        // Exit stops it and puts it back at its origin.
        Assert.Equal(Vector3.zero, square.localPosition);
    }

    [Fact]
    public void ADragInPlayTurnsTheMapAndItsColliderFollowsTheMesh()
    {
        Play(1);
        Do("touch 500 900 100 50");
        // A drag of 100 across and 50 up turns 20 degrees round y (340) and 10 round x.
        Assert.Equal(new Vector3(10, 340, 0), Find<Transform>("map1").rotation.eulerAngles);
        Do("touch 500 900 100 0 2");
        // With the extra argument the same 100 drag turns z by those 20 degrees instead.
        Assert.Equal(340, Find<Transform>("map1").rotation.eulerAngles.z, 3);

        var polygon = Find<PolygonCollider2D>("map1");
        Assert.Equal(2, polygon.pathCount);
        Assert.Equal(new Vector2(4, 4), polygon.GetPath(0)[0]);
        // The collider path is rebuilt from the mesh each frame. Vertex 1 becomes path point 0, so
        // changing it shows after one frame.
        Find<MeshFilter>("map1").mesh.vertices[1] = new Vector3(6, 4, 0);
        Do("wait 0.02");
        Assert.Equal(new Vector2(6, 4), polygon.GetPath(0)[0]);

        Do("move map1 1 2", "wait 0.02");
        // The material's _ObjectPos tracks the map's position after a frame.
        Assert.Equal(new Vector4(1, 2, 0, 0), Find<Renderer>("map1").materials[0].GetVector("_ObjectPos"));
    }

    [Fact]
    public void TouchFeedbackFollowsTheFingers()
    {
        Input.touches = new[] { new UnityEngine.Touch { position = new Vector2(300, 400), phase = TouchPhase.Began } };
        PlayerLoop.Frame();
        Input.touches = new[] { new UnityEngine.Touch { position = new Vector2(300, 400), phase = TouchPhase.Stationary } };
        PlayerLoop.Frame();
        Input.touches = new UnityEngine.Touch[0];
        Assert.Equal(new Vector3(300, 400, 0), Find<Transform>("marker").position);
        Assert.Equal(Color.white, Find<Image>("marker").color);
        // A held touch leaves a faint circle (alpha 0.1) labelled with its finger index.
        Assert.Equal(.1f, Find<Image>("point0circle").color.a);
        Assert.Equal("0", Text("point0text"));

        Do("touch 900 300 200 0");
        // Once the finger drags, the marker clears and ends where the drag ends: 900 + 200 = 1100.
        Assert.Equal(Color.clear, Find<Image>("marker").color);
        Assert.Equal(new Vector3(1100, 300, 0), Find<Transform>("marker").position);
        Assert.True(Find<Transform>("zbutton").position.x > 901);
        Assert.True(Find<Transform>("baskettrigger").localPosition.x > 0);
        Color trail = Find<TrailRenderer>("trail").startColor;
        // Trail colour shows the drag direction: red for an across drag, green for an up drag.
        Assert.True(trail.r > trail.g);
        Do("wait 1");
        // The Z button is pushed aside during the drag and is back at x 900 within a second.
        Assert.Equal(900, Find<Transform>("zbutton").position.x, 2);

        Do("touch 500 500 0 300");
        trail = Find<TrailRenderer>("trail").startColor;
        Assert.True(trail.g > trail.r);
        Do("touch 500 500 0 300 2");
        Assert.Equal(Color.blue, Find<TrailRenderer>("trail").startColor);
        Assert.Equal(new Vector3(600, 800, 0), Find<Transform>("point1").position);
        Assert.Equal("1", Text("point1text"));
    }

    [Fact]
    public void CanvasesShowHideAndSwitchByName()
    {
        UIManager ui = UIManager.singelton;
        Do("press start");
        Assert.DoesNotContain("title", Canvases());
        ui.ShowCanvas("lock");
        ui.HideCanvas("menu");
        Assert.Equal(0, Find<CanvasGroup>("lock").alpha);
        // With lock in menu's dontHide list, hiding menu leaves lock shown. Before this, hiding
        // menu took lock to alpha 0 as well.
        Find<CanvasElement>("menu").Set("dontHide", new List<string> { "lock" });
        ui.ShowCanvas("menu");
        ui.ShowCanvas("lock");
        ui.HideCanvas("menu");
        Assert.Equal(1, Find<CanvasGroup>("lock").alpha);

        ui.ShowCanvas("win");
        Assert.True(Find<Animation>("win").IsPlaying("PopUpIn"));
        ui.HideCanvas("win");
        Assert.True(Find<Animation>("win").IsPlaying("PopUpOut"));

        ui.ShowCanvas("videoPopUp");
        // The pop-up fades in over about 0.4 s and takes input only once it is fully shown.
        Assert.False(Find<CanvasGroup>("videoPopUp").interactable);
        Do("wait 0.4");
        Assert.Equal(1, Find<CanvasGroup>("videoPopUp").alpha, 2);
        Assert.True(Find<CanvasGroup>("videoPopUp").interactable);
        ui.HideCanvas("videoPopUp");
        Do("wait 0.1");
        // Showing it again part-way through the fade-out must still end at full alpha.
        ui.ShowCanvas("videoPopUp");
        Do("wait 0.4");
        Assert.Equal(1, Find<CanvasGroup>("videoPopUp").alpha, 2);

        ui.SetText("hint_text", "Hello");
        // SetText first fades the old text out and writes the new text after about a second.
        Assert.True(Find<TextMeshProUGUI>("hint_text").alpha < .1f);
        Do("wait 1.1");
        Assert.Equal("Hello", Text("hint_text"));
        Assert.Equal(1, Find<TextMeshProUGUI>("hint_text").alpha, 1);

        Assert.Equal("canvas A off\ncanvas B on\n", Do("press switchB"));
        Assert.Equal(1, Find<CanvasGroup>("B").alpha);
        Assert.Equal(0, Find<CanvasGroup>("A").alpha);
        CanvasManager.singelton.SwitchCanvas("C");
        // Switching to C hides B.
        Assert.Equal(0, Find<CanvasGroup>("B").alpha);
        // Only A is reported, so B, which is already off, logs nothing.
        Assert.Equal("canvas A on\n", Do("press switchA"));
    }

    [Fact]
    public void SmallPartsDoTheirOneThing()
    {
        Assert.Equal("V1.0", Text("version"));
        Assert.Contains("Normal Message\nwarning: Warning Message\nerror: Error Message\n", log.ToString());
        Assert.Equal(100, Find<Rigidbody2D>("body").velocity.x);
        Assert.True(Find<Transform>("body").position.x > 0);

        Do("press start", "press opensettings");
        string store = Do("press store");
        Assert.StartsWith("open: myket://details?id=", store);
        // The store link is opened once, on a single line.
        Assert.Single(store.TrimEnd('\n').Split('\n'));
        Assert.EndsWith("\n", store);

        Do("press dropdownbutton");
        Assert.Equal("Error: Please make a selection", Text("dropdowntext"));
        Do("pick dropdown1 2", "pick dropdown2 1", "press dropdownbutton");
        Assert.Equal("Selected values:\n2 - 1", Text("dropdowntext"));

        Assert.Equal("digits: 123\n", Do("type digits 1a2-3"));
        string digits = "13";
        int caret = 1;
        Find<TMP_InputField>("digits").inputValidator.Validate(ref digits, ref caret, '2');
        // The validator inserts the typed digit at the caret and advances the caret: "13" at 1
        // plus '2' gives "123" at 2.
        Assert.Equal(("123", 2), (digits, caret));

        Vector3 landpoint = Find<Transform>("landpoint").position;
        Do("contact map1 landpoint");
        // Only the ball moves the landpoint; a map contact leaves it where it was.
        Assert.Equal(landpoint, Find<Transform>("landpoint").position);
        Do("contact ball1 landpoint");
        Assert.NotEqual(landpoint, Find<Transform>("landpoint").position);

        Assert.DoesNotContain("Dead\n", log.ToString());
        Do("contact ball1 deathdot");
        Assert.Contains("Dead\n", log.ToString());
    }
}
