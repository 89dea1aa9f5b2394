/*
 * Drives the level strip from the menu: drags change the centred level, a press on the centred
 * level plays it, and replay and exit reset it. Level ids move one per nav step and stop at 0 and
 * 2. Level 2 starts locked and opens at a score of 20 or through the unlock-all toggle.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The level strip: navigation, playing, replay and exit, and unlocking.</summary>
public class StripTests : GameTest
{
    [Fact]
    public void ADragSelectsTheNextLevelAndCentresIt()
    {
        Do("press start", "wait 0.5");
        // With level 0 centred the strip sits at x 50, and after the drag to level 1 it sits at 0.
        Assert.Equal(50, Find<Transform>("strip").localPosition.x, 1);
        string heard = Do("touch 500 900 -20 0", "wait 1");

        Assert.Contains("sound: switch", heard);
        Assert.Equal("First Steps", Text("level_text"));
        Assert.Equal(0, Find<Transform>("strip").localPosition.x, 1);
        Assert.True(Find<Transform>("level1").localScale.x > .45f);
        Assert.True(Find<Transform>("level0").localScale.x < .15f);
        Assert.True(Find<Rigidbody2D>("ball1").velocity.x < 0);
        Assert.DoesNotContain("lock", Canvases());

        // One more drag reaches the locked level 2, which shows the lock canvas with its unlock
        // score of 20.
        Do("touch 500 900 -20 0");
        Assert.Contains("lock", Canvases());
        Assert.Equal("20", Text("lockScore_text"));
    }

    [Fact]
    public void NavigationTakesOneLevelPerNavStepAndStopsAtTheEnds()
    {
        // Trace: -19 stays on level 0, where -20 moved one level. Then -45 moves two levels to 2,
        // -100 cannot pass that end, and 100 goes back no further than 0.
        Do("press start", "touch 500 900 -19 0");
        Assert.Equal(0, Current.levelId);
        Do("touch 500 900 -45 0");
        Assert.Equal(2, Current.levelId);
        Do("touch 500 900 -100 0");
        Assert.Equal(2, Current.levelId);
        Do("touch 500 900 100 0");
        Assert.Equal(0, Current.levelId);
    }

    [Fact]
    public void SettingsHoldTheStripAndItsTutorialButtonScrollsBack()
    {
        // While settings are open, the rightward drag leaves level 2 selected.
        Do("press start", "touch 500 900 -45 0", "press opensettings", "touch 500 900 20 0");
        Assert.Equal(2, Current.levelId);
        Assert.Contains("settings", Canvases());

        // The tutorial button closes settings and scrolls back to level 0, and drags work again
        // afterwards.
        Do("press tutorial");
        Assert.Equal(0, Current.levelId);
        Assert.DoesNotContain("settings", Canvases());
        Do("touch 500 900 -20 0");
        Assert.Equal(1, Current.levelId);
    }

    [Fact]
    public void PressingTheCentredLevelPlaysIt()
    {
        // The first press only centres level1, and a second press plays it once it is centred.
        Do("press start", "press level1", "wait 0.5");
        Assert.Equal(1, Current.levelId);
        Assert.Contains("menu", Canvases());

        string heard = Do("press level1", "wait 1.1");
        Assert.Contains("sound: enter", heard);
        Assert.False(Find<Transform>("strip").gameObject.activeInHierarchy);
        // In play the strip is hidden, only the play and A canvases remain, and level1's button is
        // disabled.
        Assert.Equal(new[] { "play", "A" }, Canvases());
        Assert.False(Find<Button>("level1").interactable);
        Assert.Equal(new Vector3(0, 3, 0), Find<Transform>("goal1").localPosition);
        Assert.Equal(1.22f, Find<Light>("goallight1").intensity, 2);

        Do("touch 500 900 100 0");
        Assert.Equal(340, Find<Transform>("map1").rotation.eulerAngles.y, 2);
    }

    [Fact]
    public void ALockedLevelPlaysItsPopUpAndStays()
    {
        Do("press start", "press level2", "wait 0.5");
        // Pressing a locked, centred level plays the pop-up sound instead of entering it, and the
        // menu and strip stay.
        string heard = Do("press level2");

        Assert.Contains("sound: popUp", heard);
        Assert.DoesNotContain("sound: enter", heard);
        Assert.True(Find<Transform>("strip").gameObject.activeInHierarchy);
        Assert.Contains("menu", Canvases());
    }

    [Fact]
    public void ReplayStartsAgainAndExitPutsTheLevelBackOnTheStrip()
    {
        Play(1);
        Do("touch 500 900 100 0", "move ball1 0 -80", "wait 0.1");
        Assert.Contains("loss", Canvases());

        Do("move level1 10 0", "press replay", "wait 1.1");
        // Replay clears the loss quote and turns blur off. It returns ball1 to (0,-3,0), goal1 to
        // (0,3,0) and map1's rotation to zero.
        Assert.Equal(new[] { "play", "A" }, Canvases());
        Assert.Equal("", Text("lossQuote_text"));
        Assert.Equal(new Vector3(0, -3, 0), Find<Transform>("ball1").localPosition);
        Do("move level1 0 0");
        Assert.Equal(Vector3.zero, Find<Transform>("map1").rotation.eulerAngles);
        Assert.Equal(new Vector3(0, 3, 0), Find<Transform>("goal1").localPosition);
        Assert.Contains("blur off", Show());

        // Exit returns level1 under the strip at scale .5 with an interactable button and an
        // unrotated map, and level 1 stays selected.
        Do("touch 500 900 100 0", "press exit", "wait 0.5", "touch 500 900 0 100");
        Assert.Same(Find<Transform>("strip"), Find<Transform>("level1").parent);
        Assert.True(Find<Transform>("strip").gameObject.activeInHierarchy);
        Assert.Equal(Vector3.zero, Find<Transform>("map1").rotation.eulerAngles);
        Assert.True(Find<Button>("level1").interactable);
        Assert.Equal(.5f, Find<Transform>("level1").localScale.x, 1);
        Assert.Equal(1, Current.levelId);
        Assert.Contains("menu", Canvases());
        Assert.Contains("blur off", Show());
    }

    [Fact]
    public void TheUnlockAllToggleOpensEveryLevelUntilItIsTurnedOff()
    {
        Do("press start");
        Level locked = LevelNavigator.singelton.Levels[2];
        Assert.True(locked.locked);

        Do("toggle unlockall on");
        Assert.False(locked.locked);
        Do("toggle unlockall off");
        Assert.True(locked.locked);
    }

    [Fact]
    public void ALevelUnlocksAtItsScoreAndNotBelow()
    {
        Do("quit");
        // The edits below assume the saved text holds a score field of 0. Otherwise Replace
        // changes nothing, and both loads see the same save.
        string save = File.ReadAllText(SaveFile);

        // A score of 19 keeps level 2 locked, while 20 opens it.
        File.WriteAllText(SaveFile, save.Replace("\"score\":0", "\"score\":19"));
        Load();
        Assert.True(LevelNavigator.singelton.Levels[2].locked);

        File.WriteAllText(SaveFile, save.Replace("\"score\":0", "\"score\":20"));
        Load();
        Assert.False(LevelNavigator.singelton.Levels[2].locked);
    }
}
