/*
 * Plays runs through Session commands and checks the rules of the climb: how laid platforms move,
 * scoring, levels, jumps and boosters, enemies and pickups, pausing, losing, continuing for coins
 * or an ad, and the collectors below the camera. Play.Run starts a run, and its prefs text seeds
 * saved values such as totalCoins and bestPoints. Play.Climb climbs from one platform number to
 * another and returns the screen text it produced. Results are read from that text, Play.Prefs,
 * positions, and the GameplayController and GameManager instances. Platforms are laid 4 apart, as
 * Platform 2 at 8 and Platform 13 at 52 show.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class GameplayTests
{
    [Fact]
    public void LaidPlatformMovesAndTurnsAtItsBounds()
    {
        Session s = Play.Run();
        Platform platform = GameObject.Find("Platform 0").GetComponent<Platform>();
        // The first platform swings between -0.5 and 0.5 at speed 1.
        Assert.Equal((-0.5f, 0.5f, 1f), (platform.boundLeft, platform.boundRight, platform.speed));
        // min and max start on the wrong side of the range, so the first reading replaces both.
        float min = 1, max = -1, x = Play.At("Platform 0").x;
        // 150 steps of 0.02 s make 3 s, enough for about three crossings of the 1-unit span, so
        // both turns are seen.
        for (int i = 0; i < 150; i++) {
            s.Do("wait 0.02");
            float next = Play.At("Platform 0").x;
            // Speed 1 over 0.02 s gives a step of 0.02 every frame, turns included.
            Assert.Equal(0.02f, System.Math.Abs(next - x), 3);
            x = next;
            min = System.Math.Min(min, x);
            max = System.Math.Max(max, x);
        }
        // A turn may overshoot a bound by up to one step, hence the slack.
        Assert.InRange(min, -0.53f, -0.49f);
        Assert.InRange(max, 0.49f, 0.53f);
    }

    [Fact]
    public void PlatformsWidenSpeedUpAndLevelsBringEnemiesCoinsAndTheRecordLine()
    {
        Session s = Play.Run("bestPoints=3\n");
        Assert.Equal(0, Play.Count("CoinBonus"));
        Play.Climb(s, 0, 11);
        GameplayController play = GameplayController.instance;
        // Climbing to platform 11 must leave 14 platforms laid, level 2 and a coin multiplier of
        // 3.
        Assert.Equal((14, 2, 3), (play.countPlatforms, play.currentLevel, play.coinsMultiplier));
        Platform last = GameObject.Find("Platform 13").GetComponent<Platform>();
        // Platform 13 stands at 13 × 4 = 52, and its bounds have widened to ±1.9 and its speed
        // grown to 13/3.
        Assert.Equal((-1.9f, 1.9f, 13 / 3f, 52f), (last.boundLeft, last.boundRight, last.speed, Play.At("Platform 13").y));
        // The record line marks the best of 3 at platform 3's height, 3 × 4 = 12.
        Assert.Equal(12f, Play.At("platformLine(Clone)").y);
        Assert.Equal((5, 4), (Play.Count("Enemy01"), Play.Count("Enemy02")));
        Assert.Equal(8, Play.Count("CoinBonus"));
        Assert.Contains("hudCoins: 28", s.Do("collide Player Platform 12"));
    }

    [Fact]
    public void RunPastThirtyPlatformsPaysLevelSixAndSavesTheBest()
    {
        Session s = Play.Run();
        string screens = Play.Climb(s, 0, 31);
        // No screen across the whole climb may show an exception.
        Assert.DoesNotContain("exception", screens);
        Assert.Contains("jumpingCoin(Clone): 40", screens);
        string screen = s.Do("trigger PlatformCollector Player");
        // By now a continue costs 1000 coins, and the run holds fewer.
        Assert.Contains("tContinueCost: YOU DON'T HAVE 1000 COINS", screen);
        // Landing on platforms 0 through 31 saves 32 as the best.
        Assert.Contains("bestPoints=32", Play.Prefs);
    }

    [Fact]
    public void PlayerLandsRidesAndLeavesWithAJump()
    {
        Session s = Play.Run();
        // The first landing pays a coin and a point, and it lets the camera move.
        string screen = s.Do("collide Player Platform 0");
        Assert.Contains("hudCoins: 1", screen);
        Assert.Contains("hudPoints: 1", screen);
        Assert.Contains("jumpingCoin(Clone): 1", screen);
        Assert.True(GameObject.Find("Main Camera").GetComponent<CameraController>().canMove);
        s.Do("click Jump");
        // The jump removes the platform left behind and lays Platform 2 at y = 8.
        Assert.Null(GameObject.Find("Platform 0"));
        Assert.Equal(8f, Play.At("Platform 2").y);
        Assert.True(GameObject.Find("Player").GetComponent<Rigidbody2D>().velocity.y > 0);
        Assert.Contains("hudCoins: 2", s.Do("collide Player Platform 1"));
        float offset = Play.At("Player").x - Play.At("Platform 1").x;
        s.Do("wait 0.3");
        // The player's offset from the moving platform holds for 0.3 s, so the player rides it.
        Assert.Equal(offset, Play.At("Player").x - Play.At("Platform 1").x, 4);
    }

    [Fact]
    public void JumpNeedsStillFeetAndLandingNeedsTwoPlatforms()
    {
        Session s = Play.Start();
        // When the run is entered through GoToScene instead of Play.Run, the first landing scores
        // no point.
        s.Do("click GoToScene Gameplay");
        Assert.Contains("hudPoints: 0", s.Do("collide Player Platform 0"));
        s.Do("click Jump");
        s.Do("wait 1");
        // After 1 s in the air, this click must be refused: no platform is laid, so the count
        // stays at 3, and the body keeps falling.
        s.Do("click Jump");
        Assert.Equal(3, GameplayController.instance.countPlatforms);
        Assert.True(GameObject.Find("Player").GetComponent<Rigidbody2D>().velocity.y < 0);
    }

    [Fact]
    public void BoosterTwoGivesOneJumpInMidAirOnly()
    {
        Session s = Play.Run("totalCoins=100\n", 2);
        Rigidbody2D body = GameObject.Find("Player").GetComponent<Rigidbody2D>();
        s.Do("collide Player Platform 1");
        s.Do("click Jump");
        // A second click at once, while still rising, leaves booster 2 unspent.
        s.Do("click Jump");
        Assert.True(GameManager.instance.booster2);
        Assert.Contains("(boost2)", s.Do("wait 1"));
        // A second later the click spends the booster: the HUD drops its mark and the body rises
        // again.
        Assert.DoesNotContain("(boost2)", s.Do("click Jump"));
        Assert.True(body.velocity.y > 0);
        s.Do("wait 1");
        // A further mid-air click does nothing: the body falls and no platform is added.
        s.Do("click Jump");
        Assert.True(body.velocity.y < 0);
        Assert.Equal(3, GameplayController.instance.countPlatforms);
    }

    [Fact]
    public void EnemyHitStopsThePlayerUnlessBoosterThreeTakesIt()
    {
        Session s = Play.Run("totalCoins=150\noptionsSound=1\n", 3);
        Play.Climb(s, 0, 4);
        Rigidbody2D body = GameObject.Find("Player").GetComponent<Rigidbody2D>();
        // The first enemy hit spends booster 3: a hit sound plays, no BUM text appears, and the
        // climb goes on upward.
        string screen = s.Do("trigger Player Enemy01");
        Assert.Contains("audio: play hitStar", screen);
        Assert.DoesNotContain("BUM!", screen);
        Assert.True(body.velocity.y > 0);
        Assert.False(GameManager.instance.booster3);
        screen = s.Do("trigger Player Enemy01");
        // The second hit ends the rise: BUM! shows, vertical speed drops to between -1 and 0, and
        // no Enemy01 remains.
        Assert.Contains("efBumText(Clone): BUM!", screen);
        Assert.InRange(body.velocity.y, -1, 0);
        Assert.Equal(0, Play.Count("Enemy01"));
    }

    [Fact]
    public void CoinAndChestPickupsPay()
    {
        Session s = Play.Run("totalCoins=50\n", 1);
        s.Do("collide Player Platform 0");
        // A bonus coin adds 1 to the coin from landing and disappears, leaving 7.
        Assert.Contains("hudCoins: 2", s.Do("trigger Player CoinBonus"));
        Assert.Equal(7, Play.Count("CoinBonus"));
        s.Do("click Jump");
        // Touched right after the jump, the chest stays; a second later it pays 5 coins (2 becomes
        // 7) and goes.
        s.Do("trigger Player Chest");
        Assert.NotNull(GameObject.Find("Chest"));
        s.Do("wait 1");
        string screen = s.Do("trigger Player Chest");
        Assert.Contains("hudCoins: 7", screen);
        Assert.Contains("jumpingCoin(Clone): 5", screen);
        Assert.Null(GameObject.Find("Chest"));
    }

    [Fact]
    public void HudMirrorsTheBoosters()
    {
        Session s = Play.Run("totalCoins=100\n", 2);
        string screen = s.Do("wait 0.02");
        // With 100 coins and 2 passed to Run, the HUD must mark booster 2 alone.
        Assert.DoesNotContain("(boost1)", screen);
        Assert.Contains("(boost2)", screen);
        Assert.DoesNotContain("(boost3)", screen);
    }

    [Fact]
    public void EscapeOrTheButtonsPauseAndResume()
    {
        Session s = Play.Run();
        s.Do("collide Player Platform 0");
        // Pauses and resumes once with Escape and once with the two buttons.
        foreach (var (pause, resume) in new[] { ("key escape", "key escape"), ("click pauseGame", "click unpauseGame") }) {
            string screen = s.Do(pause);
            Assert.Contains("panelPausePoints: 1", screen);
            Assert.DoesNotContain("hudCoins", screen);
            float camera = Play.At("Main Camera").y;
            s.Do("wait 0.5");
            // The camera is frozen while the game is paused.
            Assert.Equal(camera, Play.At("Main Camera").y);
            screen = s.Do(resume);
            // After resuming, the unpause button is hidden and the HUD is back.
            Assert.DoesNotContain("[unpauseGame]", screen);
            Assert.Contains("hudCoins: 1", screen);
            s.Do("wait 0.5");
            Assert.True(Play.At("Main Camera").y > camera);
        }
    }

    [Fact]
    public void LostRunShowsTheSummarySavesTheBestAndAddsItsCoins()
    {
        Session s = Play.Run("totalCoins=5\n");
        Play.Climb(s, 0, 1);
        string screen = s.Do("trigger PlatformCollector Player");
        // Landing on platforms 0 and 1 scores 2; a continue costs 10 coins, more than the 5 saved,
        // so its button is off.
        Assert.Contains("panelSummaryPoints: 2", screen);
        Assert.Contains("panelTotalCoins: 5", screen);
        Assert.Contains("[bContinueAfterPayed: off]", screen);
        Assert.Contains("YOU DON'T HAVE 10 COINS", screen);
        Assert.Contains("bestPoints=2", Play.Prefs);
        s.Do("click AddCoinsToTotal");
        // The run's 2 coins are added to the saved 5, giving 7, which the main menu then shows.
        Assert.Contains("totalCoins=7", Play.Prefs);
        s.Do("click GoToScene MainMenu");
        Assert.Contains("tNumber: 7", s.Do("wait 0.1"));
    }

    [Fact]
    public void LostRunContinuedForCoinsGoesOnFromThePlatformAhead()
    {
        Session s = Play.Run("totalCoins=100\n");
        Play.Climb(s, 0, 1);
        s.Do("trigger PlatformCollector Player");
        // With 100 coins saved, the continue button is on.
        Assert.Contains("[bContinueAfterPayed]", s.Do("wait 0.02"));
        string screen = s.Do("click PayForContinue");
        Assert.DoesNotContain("exception", screen);
        Assert.Contains("hudCoins: 2", screen);
        Assert.DoesNotContain("bContinueAfter", screen);
        Assert.DoesNotContain("panelSummary", screen);
        // Paying for the continue spends 10 of the 100 coins.
        Assert.Contains("totalCoins=90", Play.Prefs);
        // The player is put 1.4 to 1.5 above Platform 2, straight over it, and stays with it for
        // 0.2 s.
        Assert.InRange(Play.At("Player").y - Play.At("Platform 2").y, 1.4f, 1.5f);
        Assert.Equal(Play.At("Player").x, Play.At("Platform 2").x, 4);
        s.Do("wait 0.2");
        Assert.Equal(Play.At("Player").x, Play.At("Platform 2").x, 4);
        Assert.Contains("hudPoints: 3", s.Do("collide Player Platform 2"));
        s.Do("click Jump");
        Assert.NotNull(GameObject.Find("Platform 4"));
        screen = s.Do("trigger PlatformCollector Player");
        // A second loss offers no continue.
        Assert.Contains("noContinuesMore: NO MORE CONTINUES", screen);
        Assert.DoesNotContain("bContinueAfter", screen);
    }

    [Fact]
    public void OnlyAFinishedAdContinuesTheRun()
    {
        Session s = Play.Run();
        Play.Climb(s, 0, 1);
        s.Do("trigger PlatformCollector Player");
        foreach (ShowResult result in new[] { ShowResult.Skipped, ShowResult.Failed }) {
            Advertisement.nextResult = result;
            // Skipped and failed ads leave the summary in place.
            Assert.Contains("panelSummaryPoints: 2", s.Do("click ShowRewardedAd"));
        }
        Advertisement.nextResult = ShowResult.Finished;
        string screen = s.Do("click ShowRewardedAd");
        Assert.DoesNotContain("panelSummary", screen);
        // A finished ad places the player over Platform 2, as a paid continue does.
        Assert.InRange(Play.At("Player").y - Play.At("Platform 2").y, 1.4f, 1.5f);
    }

    [Fact]
    public void CameraClimbsAndTheCollectorsClearWhatFallsOutOfView()
    {
        Session s = Play.Run();
        Play.Climb(s, 0, 5);
        s.Do("wait 1");
        Vector3 camera = Play.At("Main Camera");
        // After the climb and 1 s, the camera has risen past 3.
        Assert.True(camera.y > 3);
        s.Do("trigger PlatformCollector Bg1");
        // A background that the collector catches is moved to 10 above the camera, not removed.
        Assert.Equal(camera.y + 10, Play.At("Bg1").y, 1);
        s.Do("trigger PlatformCollector Enemy01");
        // An Enemy01 caught by the collector leaves a count of 2.
        Assert.Equal(2, Play.Count("Enemy01"));
        s.Do("trigger PlatformDestroyer Platform 6");
        Assert.Null(GameObject.Find("Platform 6"));
        // The destroyer removes the platform and leaves one part effect, which is gone within 1 s.
        Assert.Equal(1, Play.Count("part(Clone)"));
        s.Do("wait 1");
        Assert.Equal(0, Play.Count("part(Clone)"));
        // Once the collector catches the destroyer, the camera stops climbing.
        s.Do("trigger PlatformCollector PlatformDestroyer");
        camera = Play.At("Main Camera");
        s.Do("wait 0.5");
        Assert.Equal(camera.y, Play.At("Main Camera").y);
    }
}
