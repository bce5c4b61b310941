/*
 * Tests for both scripts, each built by the example's Scenes and run through the static Engine.
 * Each test loads a fresh scene, which clears Engine's objects and coroutines, and runs a
 * zero-length frame so Start runs. It then walks into chairs, waits in 1/60-second frames or
 * presses keys. It checks texts, the sprite, which panels are active and the clips recorded in
 * Engine.Played.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each thing the scripts do, each in a scene built by the example. The engine's
/// state is static, so all the tests stand in this one class and run in sequence.
/// </summary>
public class ChairTests
{
    /// <summary>
    /// Loading a scene does not clear Played, so it is cleared here to keep clips from an earlier
    /// test out of Sounds().
    /// </summary>
    static ChairHuntGame StartHunt()
    {
        var hunt = Scenes.Hunt();
        Engine.Frame(0);
        Engine.Played.Clear();
        return hunt;
    }

    static int Target(ChairHuntGame hunt) => Array.FindIndex(hunt.Chairs, c => c.tag == "target");

    /// <summary>
    /// Indices come back in ascending order, which is why the expected arrays below are sorted with
    /// Order().
    /// </summary>
    static int[] Shown(GameObject[] panels) => Enumerable.Range(0, panels.Length).Where(i => panels[i].activeSelf).ToArray();

    static string[] Sounds() => Engine.Played.Select(c => c.name).ToArray();

    [Fact]
    public void HuntStartsOnARandomChairWithItsPictureAndTheTimerAtThreeMinutes()
    {
        var hunt = StartHunt();
        int target = Target(hunt);
        Assert.Equal("Score: 0", hunt.Score.text);
        Assert.Same(hunt.Chair_Images[target], hunt.Chair_Sprite.sprite);
        // The chair's single child, the "part" from Scenes.Hunt, carries the target tag as well.
        Assert.Equal("target", hunt.Chairs[target].transform.Cast<Transform>().Single().tag);
        Assert.Equal("3:00", hunt.Timer.text);
        // After half a second 179.5 seconds remain, and the timer reads 2:59, so part-seconds are
        // dropped.
        Scenes.Wait(0.5f);
        Assert.Equal("2:59", hunt.Timer.text);
    }

    [Fact]
    public void FindingTheTargetScoresAddsTimeShowsItsInfoAndPicksANewTarget()
    {
        var hunt = StartHunt();
        int first = Target(hunt);
        // The modulo wraps 54 to 0, giving a chair that is never the target. Walking into it
        // changes nothing.
        Scenes.Walk(hunt, hunt.Chairs[(first + 1) % 55]);
        Assert.Equal("Score: 0", hunt.Score.text);
        Assert.Empty(Shown(hunt.Chair_Info));

        Scenes.Walk(hunt, hunt.Chairs[first]);
        int second = Target(hunt);
        Assert.Equal("Score: 10", hunt.Score.text);
        Assert.Equal(new[] { "found" }, Sounds());
        Assert.Equal(new[] { first }, Shown(hunt.Chair_Info));
        Assert.Equal("used", hunt.Chairs[first].transform.Cast<Transform>().Single().tag);
        Assert.NotEqual(first, second);
        Assert.Same(hunt.Chair_Images[second], hunt.Chair_Sprite.sprite);

        Scenes.Walk(hunt, hunt.Chairs[first]);
        Scenes.Wait(2);
        Assert.Equal("Score: 10", hunt.Score.text);
        // About 188 seconds are left: 180, plus the first find's bonus, minus the 2 waited. The
        // repeated walk into the used chair scored nothing and added no time.
        Assert.Equal("3:08", hunt.Timer.text);

        // Two finds within 5 seconds: each panel hides 5 seconds after it was shown.
        Scenes.Walk(hunt, hunt.Chairs[second]);
        Assert.Equal(new[] { first, second }.Order(), Shown(hunt.Chair_Info));
        Scenes.Wait(2.5f);
        Assert.Equal(new[] { first, second }.Order(), Shown(hunt.Chair_Info));
        // The first find was at t=0 and the second at t=2. At t=5.5 only the first panel has
        // passed its 5 seconds, and at t=7.5 both have.
        Scenes.Wait(1);
        Assert.Equal(new[] { second }, Shown(hunt.Chair_Info));
        Scenes.Wait(2);
        Assert.Empty(Shown(hunt.Chair_Info));

        // Found through a child's collider, the whole chair is used and scores no more.
        int third = Target(hunt);
        var part = hunt.Chairs[third].transform.Cast<Transform>().Single().gameObject;
        // A collider is added to the child and walked into, which finds the target. The walk into
        // the chair itself then scores nothing, so 30 is three finds of 10.
        Engine.Walk(hunt.gameObject, part.AddComponent<Collider>());
        Scenes.Walk(hunt, hunt.Chairs[third]);
        Assert.Equal("Score: 30", hunt.Score.text);
    }

    [Fact]
    public void AtZeroTheGameIsOverAndTimeStops()
    {
        var hunt = StartHunt();
        // At 11 seconds left the warning is hidden, and at 9 seconds left it is shown.
        Scenes.Wait(169);
        Assert.False(hunt.TimeL.activeSelf);
        Scenes.Wait(2);
        Assert.True(hunt.TimeL.activeSelf);
        Assert.Empty(Sounds());

        Scenes.Wait(20);
        Assert.Equal("Game Over", hunt.Gameover.text);
        Assert.Equal("Score: 0", hunt.FinalScore.text);
        Assert.True(hunt.GameOverPanel.activeSelf);
        Assert.False(hunt.TimeL.activeSelf);
        // With timeScale at 0, deltaTime is 0 and Engine.Walk does nothing. The timer stays at
        // 0:00 and the walk below cannot score.
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(new[] { "GameOver" }, Sounds());
        Assert.Equal("0:00", hunt.Timer.text);
        Scenes.Walk(hunt, hunt.Chairs[Target(hunt)]);
        Assert.Equal("Score: 0", hunt.Score.text);
    }

    [Fact]
    public void FindingAllChairsKeepsPicturesAndCaptionsPairedThenLoadsTheMainMenu()
    {
        var hunt = StartHunt();
        var captions = new string[55];
        for (int found = 0; found < 55; found++)
        {
            int target = Target(hunt);
            Assert.Same(hunt.Chair_Images[target], hunt.Chair_Sprite.sprite);
            // Captions are stored by chair index, so each check below ties a caption to its chair.
            captions[target] = hunt.text.text;
            Scenes.Walk(hunt, hunt.Chairs[target]);
        }
        Assert.Equal("CHAIR 66\nAlvar Aalto\n1934", captions[0]);
        Assert.StartsWith("BROWN ZIG-ZAG CHAIR\n", captions[18]);
        Assert.StartsWith("WIGGLE SIDE CHAIR\n", captions[54]);
        // After the 55th find the script loads the main menu, which empties Engine.Objects.
        Assert.Equal("MainMenu", Engine.Scene);
        Assert.Empty(Engine.Objects);
    }

    [Fact]
    public void GalleryStepsBothWaysAndWrapsWithOneModelAndItsInfo()
    {
        var gallery = Scenes.Gallery();
        Engine.Frame(0);
        AssertShows(gallery, 0);
        // D steps forward and A steps back. A at 0 wraps to 54, and D at 54 wraps back to 0.
        foreach (var (key, index) in new[] { (KeyCode.D, 1), (KeyCode.A, 0), (KeyCode.A, 54), (KeyCode.D, 0) })
        {
            Engine.Frame(Scenes.Frame, key);
            // On the keyless frame the view must stay on the same model.
            Engine.Frame(Scenes.Frame);
            AssertShows(gallery, index);
        }
    }

    static void AssertShows(ChairsView gallery, int index)
    {
        // Scenes.Gallery removed the models from Engine.Objects, so the only "(Clone)" object is
        // the one copy shown.
        Assert.Equal(new[] { $"chair {index + 1}(Clone)" }, Engine.Objects.Select(o => o.name).Where(n => n.EndsWith("(Clone)")));
        Assert.Equal(new[] { index }, Shown(gallery.Chair_Info));
    }

    [Fact]
    public void GalleryEscapeLoadsTheMainMenu()
    {
        Scenes.Gallery();
        Engine.Frame(0);
        // Escape loads the main menu, and no objects are left.
        Engine.Frame(Scenes.Frame, KeyCode.Escape);
        Assert.Equal("MainMenu", Engine.Scene);
        Assert.Empty(Engine.Objects);
    }
}
