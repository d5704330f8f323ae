// The game's parts, each played as a player plays it.
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameplayTests
{
    /// <summary>
    /// The bar is half full at two seconds, so the whole load takes about four; by 4.1 seconds the
    /// title has replaced the load screen, which is why Play.Again waits 4.2 before a test begins.
    /// </summary>
    [Fact]
    public void TheLoadBarFillsThenTheTitleOpens()
    {
        // A new folder gives the PlayerPrefs stub no file, so this run starts with no values saved
        // by another test.
        Application.persistentDataPath = Play.NewDir();
        Host host = new Host(Application.persistentDataPath);
        host.Wait(2f);
        Assert.InRange(Play.Get<Image>("LoadBar").fillAmount, 0.45f, 0.55f);
        Assert.False(Play.Shown("TitlePanel"));

        host.Wait(2.1f);
        Assert.True(Play.Shown("TitlePanel"));
        Assert.False(Play.Shown("LoadScreen"));
        Assert.Equal(MainManager.ActivePanel.Title, host.scene.main.activePanel);
    }

    /// <summary>
    /// A first run offers only the brush and no Done; a run whose save already counts one play
    /// (Play.Start(true)) shows Done in the spa at once, the shortcut Play.Salon uses.
    /// </summary>
    [Fact]
    public void PlayStartsTheSpaAtTheBrushAndOffersDoneOnlyAfterAPlay()
    {
        Host host = Play.Start();
        host.Click("Play");
        Assert.Equal(MainManager.ActivePanel.Spa, host.scene.main.activePanel);
        Assert.False(Play.Shown("TitlePanel"));
        Assert.True(Play.Shown("defaultHairBad"));
        foreach (string button in Play.SpaOrder)
        {
            Assert.Equal(button == "BtnPerie", Play.Usable(button));
        }
        Assert.False(Play.Shown("Done"));

        Play.Run(Play.Start(true), "click Play");
        Assert.True(Play.Shown("Done"));
    }

    [Fact]
    public void TheSpaPlaysThroughItsTenStepsInOrder()
    {
        Host host = Play.Start();
        host.Click("Play");
        // BtnDush and BtnProsop recur in SpaOrder, so names are compared: at step 1 all three
        // BtnDush entries expect the one usable button, and every other button must be unusable.
        for (int step = 0; step < 10; step++)
        {
            foreach (string button in Play.SpaOrder)
            {
                Assert.Equal(button == Play.SpaOrder[step], Play.Usable(button));
            }
            // Step 8 drags over the two tangles instead of the middle of the hair (see
            // Play.SpaStep).
            Play.SpaStep(host, step);
        }
        Assert.True(host.scene.game.spaDone);
        // After the last step the dryer rests at x 3.5, the spa buttons and the tangle calti1 are
        // hidden, and the finished hair has faded in over the wet one.
        Assert.Equal(3.5f, Play.Find("Uscator").transform.position.x);
        Assert.False(Play.Shown("BottomBtnsSpa"));
        Assert.False(Play.Shown("calti1"));
        Assert.InRange(Play.Alpha("hairEnd"), 0.9f, 1f);
        Assert.InRange(Play.Alpha("defaultHairWet"), 0f, 0.1f);

        host.Click("Done");
        Assert.True(Play.Shown("TipaSalon"));
        Assert.False(Play.Shown("TipaSpa"));
        // Done after a finished spa counts one play, so GameplayCount goes from 0 to 1 in this new
        // folder.
        Assert.Equal(1, PlayerPrefs.GetInt("GameplayCount"));
    }

    [Fact]
    public void DoneAndBackWalkTheDressUpStagesAndTheKeysGoBack()
    {
        // Play.Salon skips the spa with Done, so the stage starts at DressUp with the strand hint
        // active.
        Host host = Play.Salon();
        MainManager main = host.scene.main;
        Assert.Equal(MainManager.ActivePanel.DressUp, main.activePanel);
        Assert.True(Play.Shown("HairSalonMainBtns") && Play.Find("SuvitaDreapta1", "hint").activeSelf);

        host.Click("Done");
        Assert.Equal(MainManager.ActivePanel.DressUpColor, main.activePanel);
        Assert.True(Play.Shown("HairColorsBtns") && Play.Shown("Back") && !Play.Shown("HairSalonMainBtns"));
        host.Click("Done");
        Assert.Equal(MainManager.ActivePanel.DressUpDress, main.activePanel);
        Assert.True(Play.Shown("DressBtns") && !Play.Shown("HairColorsBtns"));
        host.Click("Done");
        Assert.Equal(MainManager.ActivePanel.DressUpAcc, main.activePanel);
        Assert.True(Play.Shown("AccBtns") && !Play.Shown("DressBtns") && !Play.Find("SuvitaDreapta1", "hint").activeSelf);

        // Back and the Escape key each step one stage back; back at DressUp, Back is hidden again.
        host.Click("Back");
        Assert.Equal(MainManager.ActivePanel.DressUpDress, main.activePanel);
        host.Click("Back");
        Assert.Equal(MainManager.ActivePanel.DressUpColor, main.activePanel);
        host.Execute("key Escape");
        Assert.Equal(MainManager.ActivePanel.DressUp, main.activePanel);
        Assert.True(Play.Shown("HairSalonMainBtns") && !Play.Shown("Back") && !Play.Shown("HairColorsBtns"));

        // Four Done from DressUp pass Color, Dress and Acc and reach the end panel, where Done,
        // Back and Menu are gone.
        Play.Run(host, "click Done\nclick Done\nclick Done\nclick Done");
        Assert.True(Play.Shown("EndGamePanel") && Play.Shown("Restart") && Play.Shown("EndGameSparkles"));
        Assert.False(Play.Shown("Done") || Play.Shown("Back") || Play.Shown("Menu") || Play.Shown("AccBtns"));
        // The P key leaves the end panel for the title.
        host.Execute("key P");
        Assert.Equal(MainManager.ActivePanel.Title, main.activePanel);
        Assert.True(Play.Shown("TitlePanel") && !Play.Shown("EndGamePanel"));
    }

    [Fact]
    public void SalonToolsCutGrowCurlAndStraightenAStrand()
    {
        Host host = Play.Salon();
        // A scene may give a sound a pitch that rises with each play and falls back after a while.
        typeof(SoundScript).GetField("hasPitchModifier", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(host.scene.main.soundManager.foarfeceSound, true);
        // One play of the marked sound raises its pitch from 1 to 1.025; the tap at (0, 1.5)
        // touches strand 1 and moves the scissors to x 0.4.
        Play.Run(host, "click BtnFoarfece\ntap 0 1.5");
        Assert.True(Play.Get<AudioSource>("foarfeceSound").isPlaying);
        Assert.Equal(1.025f, Play.Get<AudioSource>("foarfeceSound").pitch, 3);
        Assert.Equal(0.4f, Play.Find("Foarfece").transform.position.x, 3);
        // 0.6 seconds later both variants of strand 1 are cut from length 1 to 0.915; after
        // another 0.6 the scissors have moved away to y -2.
        host.Wait(0.6f);
        Assert.Equal(0.915f, Play.Length("SuvitaDreapta1"), 3);
        Assert.Equal(0.915f, Play.Length("SuvitaCreata1"), 3);
        host.Wait(0.6f);
        Assert.Equal(-2f, Play.Find("Foarfece").transform.position.y, 3);

        // The grower brings the strand back to 1, the curler swaps in its curly variant and the
        // flat iron swaps the straight one back.
        Play.Run(host, "click BtnGrower\ntap 0 1.5\nwait 1.2");
        Assert.Equal(1f, Play.Length("SuvitaDreapta1"), 3);
        Play.Run(host, "click BtnOndulator\ntap 0 1.5\nwait 1.2");
        Assert.True(Play.Shown("SuvitaCreata1") && !Play.Shown("SuvitaDreapta1"));
        Play.Run(host, "click BtnPlaca\ntap 0 1.5\nwait 1.2");
        Assert.True(Play.Shown("SuvitaDreapta1") && !Play.Shown("SuvitaCreata1"));
        // By now the scissors' pitch has fallen back to 1.
        Assert.Equal(1f, Play.Get<AudioSource>("foarfeceSound").pitch);
    }

    [Fact]
    public void AColourPaintsBothVariantsOfTheTouchedStrand()
    {
        Host host = Play.Salon();
        // Culoare2 picks colour index 2; the tap at x 0.8 reaches strand 2, whose straight (d1)
        // and curly (d5) shades both take entry 2 of their own table, while strand 1 keeps entry
        // 0.
        Play.Run(host, "click Done\nclick Culoare2\ntap 0.8 1.5");
        HairColors colours = host.scene.game.hairColors;
        Assert.Equal(colours.c1Colors[2], Play.Colour("SuvitaDreapta2", "d1"));
        Assert.Equal(colours.c5Colors[2], Play.Colour("SuvitaCreata2", "d5"));
        Assert.Equal(colours.c1Colors[0], Play.Colour("SuvitaDreapta1", "d1"));
        // Only the chosen colour's button shows its mask.
        Assert.True(Play.Find("Culoare2", "colorMask").activeSelf);
        Assert.False(Play.Find("Culoare0", "colorMask").activeSelf);

        // A finger held still on a strand paints it once.
        host.Touch(0.8f, 1.5f, TouchPhase.Began);
        // Sparkles are counted after the Began touch; ten Stationary frames on the same spot must
        // add none.
        int sparkles = Play.Sparkles();
        for (int frame = 0; frame < 10; frame++)
        {
            host.Touch(0.8f, 1.5f, TouchPhase.Stationary);
        }
        Assert.Equal(sparkles, Play.Sparkles());
    }

    [Fact]
    public void DressesReplaceEachOtherAndTheWornOneAgainBringsBackTheDefault()
    {
        Host host = Play.Salon();
        // Two Done reach the dress stage; a dress replaces the default one and brings sparkles and
        // a win sound.
        Play.Run(host, "click Done\nclick Done\nclick BtnRochie0");
        Assert.True(Play.Shown("Rochie0") && !Play.Shown("RochieDefault"));
        Assert.True(Play.Sparkles() > 0 && Play.WinSoundPlaying());
        host.Click("BtnRochie1");
        Assert.True(Play.Shown("Rochie1") && !Play.Shown("Rochie0"));
        // Clicking the dress already worn takes it off and puts RochieDefault back.
        host.Click("BtnRochie1");
        Assert.True(Play.Shown("RochieDefault") && !Play.Shown("Rochie1"));
    }

    [Fact]
    public void AccessoriesReplaceTheirPairAndTheWornOneAgainTakesItOff()
    {
        Host host = Play.Salon();
        // Three Done reach the accessory stage.
        Play.Run(host, "click Done\nclick Done\nclick Done\nclick BtnAcc0");
        Assert.True(Play.Shown("Accesoriu0"));
        // Acc0 and Acc3 replace each other, Acc1 sits beside Acc3, and clicking a worn one again
        // removes only that one.
        host.Click("BtnAcc3");
        Assert.True(Play.Shown("Accesoriu3") && !Play.Shown("Accesoriu0"));
        host.Click("BtnAcc1");
        Assert.True(Play.Shown("Accesoriu1") && Play.Shown("Accesoriu3"));
        host.Click("BtnAcc1");
        Assert.True(!Play.Shown("Accesoriu1") && Play.Shown("Accesoriu3"));
    }

    [Fact]
    public void ThePhotoIsSavedNumberedAndPreviewedUntilClosed()
    {
        // The first photo saves one file ending in -1.jpg and shows a screen-sized preview, 1080
        // by 1920, while the end panel and salon are hidden.
        Host host = Play.EndScreen();
        Play.Run(host, "click Photo\nwait 0.5");
        Assert.Single(Directory.GetFiles(Application.persistentDataPath, "*-1.jpg"));
        Assert.True(Play.Shown("CapturedScreen") && !Play.Shown("EndGamePanel") && !Play.Shown("TipaSalon"));
        Sprite photo = Play.Get<Image>("Photo preview").sprite;
        Assert.Equal(Screen.width, photo.texture.width);
        Assert.Equal(Screen.height, photo.texture.height);

        // Closing the preview brings the end panel and salon back; the next photo is numbered 2.
        host.Click("ClosePhoto");
        Assert.True(Play.Shown("EndGamePanel") && !Play.Shown("CapturedScreen") && Play.Shown("TipaSalon"));
        host.Click("Photo");
        Assert.Single(Directory.GetFiles(Application.persistentDataPath, "*-2.jpg"));
    }

    [Fact]
    public void RestartAndMenuStartAgainAndRollForALoadedAd()
    {
        Host host = Play.Salon();
        // The strand is curled and coloured before the end, so Restart must undo both; the ads
        // command leaves a Unity ad loaded, which the loop below checks.
        Play.Run(host, "click BtnOndulator\ntap 0 1.5\nwait 1.2\nclick Done\nclick Culoare2\ntap 0 1.5\nclick Done\nclick Done\nclick Done\nads unity");
        string printed = Play.Printed(() =>
        {
            host.Click("Restart");
            // Whether a start shows the loaded ad is rolled; Play.Again seeds Random with 7 so the
            // rolls repeat, and up to 40 more trips through Menu and Play run while the ad stays
            // loaded.
            for (int roll = 0; roll < 40 && host.scene.ads.unityAdLoaded; roll++)
            {
                Play.Run(host, "click Menu\nclick Play");
            }
        });
        Assert.Contains("Ad shown: unity", printed);
        Assert.False(Play.Shown("Restart") || Play.Shown("EndGamePanel"));
        // Restart puts the spa back at the brush, the default dress on, strand 1 straight and its
        // curly variant back to colour 0.
        Assert.True(Play.Shown("TipaSpa") && Play.Usable("BtnPerie") && Play.Find("RochieDefault").activeSelf);
        Assert.True(Play.Find("SuvitaDreapta1").activeSelf && !Play.Find("SuvitaCreata1").activeSelf);
        Assert.Equal(host.scene.game.hairColors.c1Colors[0], Play.Colour("SuvitaCreata1", "d1"));

        // Menu from the spa returns to the title and hides the spa buttons.
        host.Click("Menu");
        Assert.Equal(MainManager.ActivePanel.Title, host.scene.main.activePanel);
        Assert.True(Play.Shown("TitlePanel") && !Play.Shown("BottomBtnsSpa") && !Play.Shown("Menu"));
    }

    [Fact]
    public void TheSoundButtonMutesEverySoundAndSavesIt()
    {
        Host host = Play.Start();
        host.Click("SoundButton");
        // Inactive sources are included, so every sound, shown or not, must be at 0 here and at 1
        // after the second click.
        foreach (AudioSource source in Object.FindObjectsOfType<AudioSource>(true))
        {
            Assert.Equal(0f, source.volume);
        }
        Assert.Equal("volumeOff", Play.Get<Image>("SoundButton").sprite.name);
        // The muted state is saved as SoundOn 0 and the button shows the volumeOff sprite.
        Assert.Equal(0, PlayerPrefs.GetInt("SoundOn"));

        host.Click("SoundButton");
        foreach (AudioSource source in Object.FindObjectsOfType<AudioSource>(true))
        {
            Assert.Equal(1f, source.volume);
        }
    }

    [Fact]
    public void TheShopOffersRemoveAdsOnlyToAnUnpaidPlayer()
    {
        Host host = Play.Start();
        host.Click("Shop");
        Assert.True(Play.Shown("ShopPanel") && Play.Shown("RemoveAds"));
        host.Click("CloseShop");
        Assert.False(Play.Shown("ShopPanel"));

        // The test's own call stands for a purchase: nothing in the game buys.
        host.scene.main.saveManager.playerPurchased.SetValue(1);
        // With PlayerPurchased at 1 the shop opens without RemoveAds.
        host.Click("Shop");
        Assert.False(Play.Shown("RemoveAds"));
    }

    [Fact]
    public void SavedValuesHaveDefaultsAndLastToTheNextRun()
    {
        Host host = Play.Start();
        // A first start writes the defaults: SoundOn 1, GameplayCount 0, and the two other keys
        // present.
        Assert.Equal(1, PlayerPrefs.GetInt("SoundOn"));
        Assert.Equal(0, PlayerPrefs.GetInt("GameplayCount"));
        Assert.True(PlayerPrefs.HasKey("PlayerPurchased") && PlayerPrefs.HasKey("NotificationShown"));
        host.Click("SoundButton");

        // A new run on the same folder reads the mute back, so a sound starts at volume 0.
        Play.Again(Application.persistentDataPath);
        Assert.Equal("volumeOff", Play.Get<Image>("SoundButton").sprite.name);
        Assert.Equal(0f, Play.Get<AudioSource>("dushSound").volume);
    }

    [Fact]
    public void APanelRisesByAShareOfTheScreenForABanner()
    {
        Host host = Play.Start();
        UIPanel panel = host.scene.ui.bottomBtnsSpa;
        try
        {
            // The rise is a share of the screen height chosen by that height: 6.5% of 1920 is
            // 124.8, 10% of 999 is 99.9, 6.5% of 1000 is 65 and 4% of 2000 is 80; a second call
            // gives the same value, so the position is set, not added to.
            Assert.Equal(124.8f, Raised(panel, 1920), 2);
            Assert.Equal(124.8f, Raised(panel, 1920), 2);
            Assert.Equal(99.9f, Raised(panel, 999), 2);
            Assert.Equal(65f, Raised(panel, 1000), 2);
            Assert.Equal(80f, Raised(panel, 2000), 2);
            // Without a banner the panel goes back to y 0.
            panel.SetWithoutAdsPosition();
            Assert.Equal(0f, panel.transform.localPosition.y);
        }
        finally
        {
            // Screen.height is process-wide, so it is restored for the tests that follow.
            Screen.height = 1920;
        }
    }

    /// <summary>
    /// Sets the screen height, raises the panel for a banner and returns its new local y.
    /// </summary>
    static float Raised(UIPanel panel, int screenHeight)
    {
        Screen.height = screenHeight;
        panel.SetWithAdsPosition();
        return panel.transform.localPosition.y;
    }

    [Fact]
    public void HintsPulseSparklesGoAwayAndTheFaceMoves()
    {
        Host host = Play.Start();
        // 0.1 seconds into the pulse the brush's hint is smaller and tilted to a negative z angle.
        Play.Run(host, "click Play\nclick BtnPerie");
        Transform hint = Play.Find("defaultHairBad", "hint").transform;
        Vector3 scale = hint.localScale;
        host.Wait(0.1f);
        Assert.True(hint.localScale.x < scale.x && hint.localEulerAngles.z < 0f);

        // A drag over the hair leaves sparkles, and all of them are gone within 10 seconds.
        host.Drag(0f, 1.5f, 3f);
        Assert.True(Play.Sparkles() > 0);
        host.Wait(10f);
        Assert.Equal(0, Play.Sparkles());

        host = Play.Salon();
        Animator eyelids = Play.Get<Animator>("Pleoape");
        Animator eyebrows = Play.Get<Animator>("Sprancene");
        bool blinked = false;
        bool browsMoved = false;
        // Over 150 frames the eyelids must reach Blink at least once and the brows must at least
        // once be in a state whose bool is off.
        for (int frame = 0; frame < 150; frame++)
        {
            host.Wait(Host.FrameTime);
            blinked |= eyelids.currentState == "Blink";
            browsMoved |= eyebrows.currentState != null && !eyebrows.GetBool(eyebrows.currentState);
        }
        Assert.True(blinked && browsMoved);
    }
}
