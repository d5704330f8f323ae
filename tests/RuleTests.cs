// The rules the game rests on: each test fails when its rule breaks.
using UnityEngine;
using Xunit;

/// <summary>
/// Drives the game through a Host with scripted click, tap, drag and wait commands, then checks
/// what the scene shows: layer alpha and hints, whether buttons are usable, strand lengths and
/// colours, and the ad flags. Each test starts its own host, through Play.Start or Play.Salon, so
/// no state carries over between tests.
/// </summary>
public class RuleTests
{
    [Fact]
    public void ASpaStepNeedsItsToolWorkedOverItsOwnLayer()
    {
        Host host = Play.Start();
        Play.Run(host, "click Play\nclick BtnPerie\ndrag 0 -3.5 1");
        Assert.Equal(1f, Play.Alpha("defaultHairBad"));
        Assert.True(Play.Find("defaultHairBad", "hint").activeSelf);

        // Runs spa steps 0 through 6 in order, which brings the game to the towel step checked
        // below.
        for (int step = 0; step < 7; step++)
        {
            Play.SpaStep(host, step);
        }
        // Step 5 left the water's fade-out flag set; step 8 still waits for the towel.
        Play.Run(host, "click BtnProsop\ntap 0 1.5");
        // The brush stays locked while the water layer is still fully opaque; only the towel drag
        // at the tap point unlocks it.
        Assert.False(Play.Usable("BtnPerie"));
        Assert.Equal(1f, Play.Alpha("hairWater"));
        host.Drag(0f, 1.5f, 3f);
        Assert.True(Play.Usable("BtnPerie"));

        // The tangles come off one by one under the brush, and step 9 waits for all of them.
        Play.Run(host, "click BtnPerie\ndrag -0.5 2 3");
        Assert.False(Play.Shown("calti1"));
        Assert.True(Play.Shown("calti2") && Play.Find("calti2", "hint").activeSelf);
        Assert.False(Play.Usable("BtnUscator"));
        host.Drag(0.5f, 1f, 3f);
        Assert.True(Play.Usable("BtnUscator"));
    }

    [Fact]
    public void ASalonToolWaitsForItsAnimationAndStrandZeroKeepsItsLength()
    {
        Host host = Play.Salon();
        Play.Run(host, "click BtnFoarfece\ntap 0 1.5\nwait 0.6\ntap 0 1.5\nwait 0.6");
        // Two snips 0.6 s apart leave the strand at 0.915 (checked to three decimals), while six
        // more snips with 1.1 s waits bring it down to 0.52.
        Assert.Equal(0.915f, Play.Length("SuvitaDreapta1"), 3);
        for (int cut = 0; cut < 6; cut++)
        {
            Play.Run(host, "tap 0 1.5\nwait 1.1");
        }
        Assert.Equal(0.52f, Play.Length("SuvitaDreapta1"), 3);

        Play.Run(host, "tap -0.8 1.5\nwait 1.1\nclick BtnGrower\ntap -0.8 1.5\nwait 1.1");
        // The grower tapped on strand zero brings it back to full length 1.
        Assert.Equal(1f, Play.Length("SuvitaDreapta0"));
        Play.Run(host, "click BtnOndulator\ntap -0.8 1.5\nwait 1.1");
        Assert.True(Play.Shown("SuvitaCreata0"));
    }

    [Fact]
    public void TheTitleTakesNoTouch()
    {
        Host host = Play.Salon();
        // Menu is clicked before the tap, so the snip at the same point must leave the strand at
        // its full length.
        Play.Run(host, "click BtnFoarfece\nclick Menu\ntap 0 1.5\nwait 0.6");
        Assert.Equal(1f, Play.Length("SuvitaDreapta1"));
    }

    [Fact]
    public void TheTouchThatPicksAColourPaintsNoStrand()
    {
        Host host = Play.Salon();
        host.Click("Done");
        // The touch begins over strand 2 in the same frame as the colour button click, so one
        // frame must pass without the strand taking that colour.
        Input.SetTouch(Camera.main.WorldToScreenPoint(new Vector3(0.8f, 1.5f, 0f)), TouchPhase.Began);
        Play.Get<UIButton>("Culoare2").Click();
        Engine.Frame(Host.FrameTime);
        Assert.Equal(host.scene.game.hairColors.c1Colors[0], Play.Colour("SuvitaDreapta2", "d1"));
    }

    [Fact]
    public void TheUnityAdIsPreferredAndNoAdShowsWhenNoneIsLoaded()
    {
        Host host = Play.Start(true);
        host.Execute("click Play");
        host.scene.ads.unityAdLoaded = true;
        host.scene.ads.interstitialLoaded = true;
        // Capped at 40 rounds; the loop stops once the Unity ad flag clears while the interstitial
        // flag is still set.
        for (int roll = 0; roll < 40 && host.scene.ads.unityAdLoaded; roll++)
        {
            Play.Run(host, "click Menu\nclick Play");
        }
        Assert.True(host.scene.ads.interstitialLoaded && !host.scene.ads.unityAdLoaded);
        for (int roll = 0; roll < 40 && host.scene.ads.interstitialLoaded; roll++)
        {
            Play.Run(host, "click Menu\nclick Play");
        }
        Assert.False(host.scene.ads.interstitialLoaded);

        // Collects everything printed during ten more rounds, after both ad flags have cleared.
        string printed = Play.Printed(() =>
        {
            for (int roll = 0; roll < 10; roll++)
            {
                Play.Run(host, "click Menu\nclick Play");
            }
        });
        Assert.DoesNotContain("Ad shown", printed);
    }
}
