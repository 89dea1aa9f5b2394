/*
 * Runs the tutorial, level 0, through its hint steps. Each step ends by its timer, by a touch once
 * its safe time has passed, or by two goal hits. A loss opens a crush video instead of the loss
 * canvas. Hint reads the current step text, and PlayTutorial enters with a single press because
 * level 0 is centred after start.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The tutorial level and its steps.</summary>
public class TutorialTests : GameTest
{
    string Hint => Text("hint_text");

    string PlayTutorial() => Do("press start", "wait 0.5", "press level0");

    /// <summary>Hits the goal twice, as the two goal steps ask.</summary>
    string HitTwice(string wait) => Do(wait) + HitGoal(0) + Do("wait 2.1") + HitGoal(0);

    [Fact]
    public void PlayingTheTutorialRunsEveryStepInOrder()
    {
        Assert.Contains("sound: hint", PlayTutorial());
        Assert.Equal("Turn the map to lead the ball to the goal", Hint);

        // The first step gives way to the tutorial video. Submit, after a short wait, closes the
        // video and starts the plane step.
        Do("wait 3.1");
        Assert.Contains("videoPopUp", Canvases());
        Assert.Contains("video: tutorial playing", Show());
        Assert.Equal("Tutorial", Text("videotitle"));
        Assert.Equal("while the level is 3D the ball Inteacts with it 2D Volume", Text("videonote"));

        Assert.Contains("sound: hint", Do("wait 0.4", "press submit", "wait 1"));
        Assert.Equal("The ball lives on the map's 2D plane", Hint);
        Assert.DoesNotContain("videoPopUp", Canvases());
        Assert.True(Find<LineRenderer>("line").GetPosition(1).y < -1);

        Do("wait 5.1", "touch 300 300 0 0");
        Assert.Equal("Drag, and the line follows your finger", Hint);
        Assert.Equal(new Vector3(-2.4f, -6.6f, 0), Find<Transform>("finger").position);

        Do("wait 5.1");
        Assert.Equal("Touch the circle", Hint);
        Assert.True(Find<Animation>("circle").IsPlaying("Circle"));
        // The touch after the wait plays HideCircle and moves on to the Z step.
        Do("wait 1.1", "touch 500 500 0 0");
        Assert.True(Find<Animation>("circle").IsPlaying("HideCircle"));
        Assert.Equal("Drag the Z button to turn around Z", Hint);

        Do("wait 5.1");
        Assert.Equal("Hit the goal", Hint);
        HitTwice("wait 1.1");
        Assert.Equal("Hit the goal turning around Z", Hint);
        HitTwice("wait 2.1");
        Assert.Equal("Keep going", Hint);
        Assert.Contains("sound: hint", Do("wait 3.1"));
        Assert.True(Find<TouchHint>("steps").isActive);
    }

    [Fact]
    public void StepsEndByTheirTimerByATouchAfterTheSafeTimeAndByTheirGoals()
    {
        PlayTutorial();
        // The first step still shows at 2.9 seconds and is gone by 3.1.
        Do("wait 2.9");
        Assert.Equal("Turn the map to lead the ball to the goal", Hint);
        Do("wait 0.2", "wait 0.4", "press submit", "wait 6.1", "wait 5.1");
        Assert.Equal("Touch the circle", Hint);

        // A touch right as the circle step starts is ignored, while one after a second's wait ends
        // the step.
        Do("touch 500 500 0 0");
        Assert.Equal("Touch the circle", Hint);
        Do("wait 1", "touch 500 500 0 0", "wait 5.1", "wait 1.1");
        Assert.Equal("Hit the goal", Hint);

        // One hit does not end a goal step; the second hit, 2.1 seconds later, does.
        HitGoal(0);
        Assert.Equal("Hit the goal", Hint);
        Do("wait 2.1");
        HitGoal(0);
        Assert.Equal("Hit the goal turning around Z", Hint);
    }

    [Fact]
    public void ALossInTheTutorialOpensTheCrushVideoAndSubmitResumes()
    {
        PlayTutorial();
        // The fall plays the pop-up sound rather than fail, and it pauses the steps while the
        // crush video shows.
        string heard = Do("wait 1", "move level0 10 0", "move ball0 0 -80", "wait 0.5");
        Assert.Contains("sound: popUp", heard);
        Assert.DoesNotContain("sound: fail", heard);
        Assert.DoesNotContain("loss", Canvases());
        Assert.Contains("videoPopUp", Canvases());
        Assert.Contains("video: crush playing", Show());
        Assert.Equal("Beware!", Text("videotitle"));
        Assert.False(Find<MessageAction>("steps").isActive);

        // Submit puts ball0 back at (0,-3,0) and resumes the steps and the play canvas. The video
        // is no longer marked playing, and the filter is back to white.
        Do("press submit", "wait 0.5");
        Assert.Equal(new Vector3(0, -3, 0), Find<Transform>("ball0").localPosition);
        Assert.True(Find<MessageAction>("steps").isActive);
        Assert.Contains("play", Canvases());
        Assert.Contains("video: crush\n", Show());
        Assert.Contains("filter RGBA(1.000, 1.000, 1.000, 1.000)", Show());
    }
}
