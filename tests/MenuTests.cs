/*
 * Checks the menus through Session commands: saved progress, sound and music options, scene
 * changes, the rewarded ad, character selection and the booster shop. Play.Start opens the main
 * menu with the saved values from its prefs text; Play.Prefs shows what was saved, and
 * GameManager.instance shows the values held in memory. Advertisement.nextResult sets how the next
 * ad ends, so finished, skipped and failed ads can each be tried.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class MenuTests
{
    [Fact]
    public void ProgressIsReadBackAtTheNextStart()
    {
        Session s = Play.Start("totalCoins=600\nbestPoints=7\n");
        s.Do("click GoToScene Options");
        s.Do("click ChangeMusic");
        s.Do("click ChangeSound");
        s.Do("click GoToScene CharacterSelection");
        s.Do("click NextCharacter");
        // The first unlock buys character 2 for 500, leaving 100; the second click selects it.
        s.Do("click UnlockButton");
        s.Do("click UnlockButton");
        // A new Session starts over and must read everything back from the saved prefs.
        Session again = new Session();
        GameManager gm = GameManager.instance;
        Assert.Equal((100, 7, true, true, 2), (gm.totalCoins, gm.bestPoints, gm.optionsMusic, gm.optionsSound, gm.SelectedCharacter));
        // Characters 1 and 2 are marked unlocked, the other two are not.
        Assert.Equal(new[] { 1, 1, 0, 0 }, gm.unlockedCharacter);
        Assert.Contains("tNumber: 100", again.Do("wait 0.02"));
    }

    [Fact]
    public void SoundsPlayByNameOnlyWhenTheirOptionIsOn()
    {
        Session s = Play.Start();
        // Sound is off by default, so nothing plays.
        Assert.DoesNotContain("audio:", s.Do("click PlayAudio coins"));
        s = Play.Start("optionsSound=1\n");
        Assert.Contains("audio: play coins", s.Do("click PlayAudio coins"));
        // The jump sound is one of jump1 to jump4.
        Assert.Matches("audio: play jump[1-4]", s.Do("click PlayAudio jump"));
        // A music track stays silent when only sound is on.
        Assert.DoesNotContain("audio:", s.Do("click PlayAudio music1"));
        s = Play.Start("optionsMusic=1\n");
        // With music on, the playing music stops before the new track starts; Split keeps only the
        // text before the first "scene".
        Assert.Equal("audio: stop\naudio: play music2\n", s.Do("click PlayAudio music2").Split("scene")[0]);
        // Sound is off here, so coins stay silent.
        Assert.DoesNotContain("audio:", s.Do("click PlayAudio coins"));
    }

    [Fact]
    public void OptionsToggleMusicAndSoundWithTheirIconsAndSaveThem()
    {
        // The about text reads the version from APP_VERSION, which is set before the session
        // starts.
        Environment.SetEnvironmentVariable("APP_VERSION", "2.5");
        Session s = Play.Start();
        Assert.Contains("aboutText: Ninja jump, version 2.5", s.Do("click GoToScene Options"));
        // Music starts off; ChangeMusic turns it on, swaps the icon, plays music1 and saves 1.
        Assert.Contains("musicBtn (0.00, 0.00) musicOff", s.Do("look"));
        Assert.Contains("audio: play music1", s.Do("click ChangeMusic"));
        Assert.Contains("musicBtn (0.00, 0.00) musicOn", s.Do("look"));
        Assert.Contains("optionsMusic=1", Play.Prefs);
        // A second toggle stops the music and saves 0.
        Assert.Contains("audio: stop", s.Do("click ChangeMusic"));
        Assert.Contains("optionsMusic=0", Play.Prefs);
        s.Do("click ChangeSound");
        Assert.Contains("soundBtn (0.00, 0.00) soundOn", s.Do("look"));
        Assert.Contains("optionsSound=1", Play.Prefs);
        // Escape leaves Options for the main menu.
        Assert.Contains("scene MainMenu", s.Do("key escape"));
    }

    [Fact]
    public void NavigationChangesSceneShowsTheOverlayAndOpensUrls()
    {
        Session s = Play.Start();
        Assert.Contains("(backPanel(Clone))", s.Do("click MakeBlackOverlay"));
        Assert.Contains("url: market://details", s.Do("click OpenURL market://details"));
        Assert.StartsWith("scene CharacterSelection", s.Do("click GoToScene CharacterSelection"));
    }

    [Fact]
    public void MainMenuShowsCoinsAndPaysAFinishedAdOnceWithABurst()
    {
        Session s = Play.Start("totalCoins=10\n");
        // Ads are initialised as the menu starts.
        Assert.True(Advertisement.isInitialized);
        string screen = s.Do("wait 0.2");
        Assert.Contains("tNumber: 10", screen);
        Assert.Contains("[adButton]", screen);
        // The menu shows the saved coins, the ad button and a frame rate of 50.
        Assert.Contains("fps: 50", screen);
        screen = s.Do("click ShowRewardedAd");
        Assert.Contains("ad: rewardedVideo", screen);
        // A finished ad pays 50 coins (10 becomes 60), saves them and spawns 30 flying coins.
        Assert.Contains("tNumber: 60", screen);
        Assert.DoesNotContain("[adButton]", screen);
        Assert.Contains("totalCoins=60", Play.Prefs);
        Assert.Equal(30, Play.Count("newCoins(Clone)"));
        // The button is gone and a second click shows no ad, so the reward comes only once.
        Assert.DoesNotContain("ad:", s.Do("click ShowRewardedAd"));
        Assert.Equal(60, GameManager.instance.totalCoins);
    }

    [Fact]
    public void SkippedOrFailedAdPaysNothingAndKeepsTheButton()
    {
        Session s = Play.Start();
        foreach (ShowResult result in new[] { ShowResult.Skipped, ShowResult.Failed }) {
            Advertisement.nextResult = result;
            string screen = s.Do("click ShowRewardedAd");
            Assert.Contains("ad: rewardedVideo", screen);
            // A skipped or failed ad pays nothing and keeps the button.
            Assert.Contains("tNumber: 0", screen);
            Assert.Contains("[adButton]", screen);
        }
    }

    [Fact]
    public void ChosenCharacterReachesTheRun()
    {
        Session s = Play.Start("totalCoins=500\n");
        s.Do("click GoToScene CharacterSelection");
        s.Do("click NextCharacter");
        string screen = s.Do("click UnlockButton");
        // Character 2 costs the whole 500.
        Assert.Contains("menuTotalCoins: 0", screen);
        Assert.Contains("description: Faster one", screen);
        Assert.Contains("unlockedC2=1", Play.Prefs);
        // Clicking unlock on an owned character returns to the main menu.
        Assert.Contains("scene MainMenu", s.Do("click UnlockButton"));
        s.Do("click GoToScene Gameplay");
        Player player = GameObject.Find("Player").GetComponent<Player>();
        Assert.Contains("Player (0.00, 0.99) character2", s.Do("look"));
        // Character 2 jumps with force 20 and falls at gravity scale 3.2; character 1 uses 17 and
        // 2.4.
        Assert.Equal((20f, 3.2f), (player.jumpForce, player.GetComponent<Rigidbody2D>().gravityScale));
        s.Do("click GoToScene CharacterSelection");
        s.Do("click PreviousCharacter");
        s.Do("click UnlockButton");
        s.Do("click GoToScene Gameplay");
        player = GameObject.Find("Player").GetComponent<Player>();
        Assert.Equal((17f, 2.4f), (player.jumpForce, player.GetComponent<Rigidbody2D>().gravityScale));
        // Going back to character 1 saves it as the selection.
        Assert.Contains("SelectedCharacter=1", Play.Prefs);
    }

    [Fact]
    public void CharacterBrowsingStopsAtTheEndsAndTooFewCoinsBuyNothing()
    {
        Session s = Play.Start("totalCoins=1999\n");
        // The first character has no previous button.
        Assert.DoesNotContain("[btnPrev]", s.Do("click GoToScene CharacterSelection"));
        s.Do("click NextCharacter");
        s.Do("click NextCharacter");
        string screen = s.Do("click UnlockButton");
        // Character 3 stays locked: 1999 coins are too few, so nothing is spent or saved.
        Assert.Contains("description: Locked (Quite fast fellow)", screen);
        Assert.Contains("menuTotalCoins: 1999", screen);
        Assert.DoesNotContain("unlockedC3", Play.Prefs);
        screen = s.Do("click NextCharacter");
        // At the fourth character the Next button hides.
        Assert.DoesNotContain("[btnNext]", screen);
        Assert.Contains("[btnPrev]", screen);
        // A further Next stays on the last character, priced at 10000.
        Assert.Contains("Unlock for 10000 coins", s.Do("click NextCharacter"));
    }

    [Fact]
    public void BoosterShopKeepsAnExactBalanceAndHidesAShortOne()
    {
        Session s = Play.Start("totalCoins=150\n");
        string screen = s.Do("click GoToScene SelectBooster");
        // 150 coins are enough to show booster 3.
        Assert.Contains("[bBooster3]", screen);
        screen = s.Do("click SelectBooster 1");
        // Booster 1 costs 50 (150 becomes 100) and its button turns off; booster 2 still fits in
        // 100, but booster 3 no longer does.
        Assert.Contains("tNumber: 100", screen);
        Assert.Contains("[bBooster1: off]", screen);
        Assert.Contains("[bBooster2]", screen);
        Assert.DoesNotContain("[bBooster3]", screen);
        // Booster 2 takes the last 100, and a balance of exactly 0 is allowed.
        Assert.Contains("tNumber: 0", s.Do("click SelectBooster 2"));
        s.Do("click acceptBoostersCost");
        Assert.Contains("totalCoins=0", Play.Prefs);
        // After accepting, boosters 1 and 2 are on and the empty balance is saved.
        Assert.Equal((true, true, false), (GameManager.instance.booster1, GameManager.instance.booster2, GameManager.instance.booster3));
    }
}
