/*
 * Plays level 1 through the shared game-test commands and checks waves ending in a win, losses by
 * a fall or a crush, and the alert pulse. Sounds are checked in the strings the commands return,
 * so an assert sees only the steps joined into that string. Score, unlocks and one-shot losses
 * carry over between the steps of a test, so their order matters.
 */
using UnityEngine;
using Xunit;

/// <summary>Playing a level: waves, winning, and losing by a fall or a crush; the alert.</summary>
public class PlayTests : GameTest
{
    [Fact]
    public void ReachingEveryWaveWinsTheLevelAndPaysItsRewardOnce()
    {
        Play(1);
        // One hit is one wave: it plays the point sound and sends ball1 downward, and after 2.1
        // seconds goal1 has moved from (0,3,0) to (3,0,0).
        string heard = HitGoal(1);
        Assert.Contains("sound: point", heard);
        Assert.True(Find<Rigidbody2D>("ball1").velocity.y < 0);
        Assert.True(Find<SpriteRenderer>("ball1").color.b < .5f);
        Do("wait 2.1");
        Assert.Equal(new Vector3(3, 0, 0), Find<Transform>("goal1").localPosition);

        // Two more hits finish the three waves. The reward of 20 shows as 0020 on the counter and
        // meets level 2's unlock score of 20.
        heard = HitGoal(1) + Do("wait 2.1") + HitGoal(1) + Do("wait 2");
        Assert.Contains("sound: win", heard);
        Assert.Contains("sound: score", heard);
        Assert.Contains("win", Canvases());
        Assert.Equal("Well played", Text("winQuote_text"));
        Assert.Equal("0020", Text("counter_text"));
        Assert.Equal("20", Text("score"));
        Assert.Contains("grading: lift (0.10, 0.10, 0.00, 0.00) filter RGBA(1.000, 0.900, 0.600, 1.000)", Show());
        Assert.Contains("blur on", Show());
        Assert.False(LevelNavigator.singelton.Levels[2].locked);

        Do("press replay", "wait 1.1");
        Assert.DoesNotContain("win", Canvases());
        heard = HitGoal(1) + Do("wait 2.1") + HitGoal(1) + Do("wait 2.1") + HitGoal(1) + Do("wait 2");
        Assert.Contains("sound: win", heard);
        // No score sound and an unchanged 20 show that the reward is paid only once.
        Assert.DoesNotContain("sound: score", heard);
        Assert.Equal(20, ScoreSystem.singelton.score);
    }

    [Fact]
    public void AFallLosesTheLevelOncePerTry()
    {
        Play(1);
        string heard = Do("move ball1 0 -80", "wait 0.1");
        Assert.Contains("sound: fail", heard);
        Assert.Contains("loss", Canvases());
        Assert.Equal("The Ball Have fallen", Text("lossQuote_text"));
        Assert.Contains("grading: lift (0.00, 0.00, 0.10, 0.00) filter RGBA(0.600, 0.600, 1.000, 1.000)", Show());
        Assert.Contains("blur on", Show());
        // No second fail sound is heard, so a try loses only once until replay.
        Assert.DoesNotContain("sound: fail", Do("wait 0.5"));

        Do("press replay", "wait 0.1");
        Assert.DoesNotContain("loss", Canvases());
        Assert.Contains("sound: fail", Do("contact ball1 falltrigger"));
        Assert.Contains("loss", Canvases());
    }

    [Fact]
    public void TheFirstLossAfterAWinIsIgnored()
    {
        WinLevel1();
        // The first fall after a win is ignored. After replay, a fall loses again.
        Assert.DoesNotContain("sound: fail", Do("move ball1 0 -80", "wait 0.1"));
        Assert.DoesNotContain("loss", Canvases());

        Do("press replay", "wait 0.1");
        Assert.Contains("sound: fail", Do("move ball1 0 -80", "wait 0.1"));
    }

    [Fact]
    public void ObstaclesInTheDeathAreaCrushTheBall()
    {
        Play(1);
        // A contact of 40 crushes at once, and the fail sound and crush quote follow 2.1 seconds
        // later.
        string heard = Do("contact map1 death1 40");
        Assert.Contains("sound: alarm", heard);
        Assert.False(Find<Rigidbody2D>("ball1").simulated);
        Assert.Equal(Color.clear, Find<SpriteRenderer>("ball1").color);
        Assert.Equal(1, Find<SpriteRenderer>("pulse1").color.r);
        Assert.Equal(0, Find<SpriteRenderer>("pulse1").color.g);

        heard = Do("wait 2.1");
        Assert.Contains("sound: fail", heard);
        Assert.Equal("The ball have been Crushed", Text("lossQuote_text"));
    }

    [Fact]
    public void ACrushNeedsTheDeathTimerToRunDown()
    {
        Play(1);
        // Contacts of 25, then 25 again a second later, do not crush. A further 10 does crush,
        // once the death timer has run down.
        Assert.DoesNotContain("sound: alarm", Do("contact map1 death1 25", "wait 1", "contact map1 death1 25"));
        Assert.True(Find<Rigidbody2D>("ball1").simulated);
        Assert.Contains("sound: alarm", Do("contact map1 death1 10"));
    }

    [Fact]
    public void TheAlertPulsesOnlyWhileTheLevelIsInPlay()
    {
        Do("press start");
        Assert.DoesNotContain("sound: alarm", Do("contact map1 alert1"));

        Play(1);
        // A quarter second in, the ring shows the green of Unity's yellow, an alpha of .6 to .8
        // and a scale of .6 to .9.
        Assert.Contains("sound: alarm", Do("contact map1 alert1", "wait 0.25"));
        var ring = Find<SpriteRenderer>("pulse1");
        Assert.Equal(new Color(1, .92f, .016f).g, ring.color.g, 3);
        Assert.InRange(ring.color.a, .6f, .8f);
        Assert.InRange(Find<Transform>("pulse1").localScale.x, .6f, .9f);

        Do("wait 1", "press exit");
        Assert.DoesNotContain("sound: alarm", Do("contact map1 alert1"));
    }
}
