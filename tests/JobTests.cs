/*
 * Plays each of the game's jobs through the scene's text commands, starting from the fresh engine,
 * prefs and statics that GameTest sets up. Results are read from scene objects, saved prefs,
 * GameController statics and the printed log. Time passes only through "wait" commands, so metres
 * are checked within a range rather than as exact numbers. Place and Die put a wolf or coin
 * straight into the pig's lane with the spawner switched off, so a hit or pickup happens at a
 * known moment.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test for each of the game's jobs, played through the example's scene and commands.
/// </summary>
public class JobTests : GameTest
{
    [Fact]
    public void StartShowsTheMenuAndSavesTheDefaults()
    {
        // An empty command sends no input, so the checks below read only what start-up left
        // behind.
        Do("");

        Assert.True(Shown("menu"));
        Assert.False(Shown("game"));
        Assert.Equal("BEST DISTANCE: 0\nGAMES PLAYED: 0", TextOn("menu", "info"));
        Assert.Equal("0", Find("coins").GetComponent<Text>().text);
        Assert.Equal("sound on", SpriteOn("menu", "sound"));
        Assert.Equal("buttons", SpriteOn("menu", "control"));
        // The defaults expected are sound 1 and control 1 (buttons), 0 for distance, coins and
        // games played, and only char0 owned.
        string[] keys = { "sound", "control", "distance", "coins", "gamesplayed", "char0", "char1", "char2", "char3", "char4" };
        Assert.All(keys, key => Assert.True(PlayerPrefs.HasKey(key)));
        Assert.Equal(new[] { 1, 1, 0, 0, 0, 1, 0, 0, 0, 0 }, keys.Select(PlayerPrefs.GetInt));
        Assert.Equal("True", TextOn("menu", "signed in"));
        Assert.Contains("Play Games: leaderboard LEADERBOARD_HIGHSCORE_ID: 0", Printed);
    }

    [Fact]
    public void ARunCountsMetresAndSendsWolvesObstaclesAndACoin()
    {
        Do("wait 0.1");
        float treeZ = Find("Tree(Clone)").transform.position.z;
        Run();
        Assert.True(Shown("tutorial"));

        // Together with Run's one second, this gives seven seconds of play. The range 6 to 7
        // metres allows for frame timing.
        Do("wait 6");

        Assert.Equal(1, PlayerPrefs.GetInt("gamesplayed"));
        Assert.InRange(GameController.scoreDistance, 6, 7);
        Assert.Equal(GameController.scoreDistance + "m", TextOn("game", "score"));
        Assert.False(Shown("tutorial"));
        Assert.True(Shown("wolf(Clone)"));
        Assert.True(Shown("obstacle(Clone)"));
        Assert.True(Shown("Coin(Clone)"));
        Assert.Contains(Engine.scene, found => found.name.StartsWith("warning lane") && found.activeInHierarchy);
        Assert.NotEqual(treeZ, Find("Tree(Clone)").transform.position.z);
        // A tree's look is its texture offset, so each tree is expected to show one of three
        // variants, 0, 1 or 2.
        Assert.Contains(Look("Tree(Clone)"), new[] { 0f, 1f, 2f });
    }

    [Fact]
    public void ButtonsSteerThePig()
    {
        Run();

        Do("left", "wait 0.5");
        // One left press is expected to move the pig one whole unit, from the middle lane at x 0
        // to x -1.
        Assert.Equal(-1, Pig.x);

        Do("jump", "wait 0.2");
        // On the ground the pig sits at y 0.5 (see RuleTests), so y above 1 means it is in the
        // air.
        Assert.True(Pig.y > 1);
    }

    [Fact]
    public void SwipesSteerThePig()
    {
        // "control" switches to swipes, which saves control as 0.
        Do("control");
        Run();

        Do("swipe right", "wait 0.5");
        Assert.Equal(1, Pig.x);

        Do("swipe up", "wait 0.1");
        Assert.True(Pig.y > 1);
    }

    [Fact]
    public void ACoinIsCollected()
    {
        Run();
        Place("Coin", -1.5f);

        Do("wait 0.5");

        // The coin is saved to prefs at once and also shown in the coins counter.
        Assert.Equal(1, PlayerPrefs.GetInt("coins"));
        Assert.False(Shown("Coin(Clone)"));
        Assert.Equal("1", Find("coins").GetComponent<Text>().text);
        Assert.Contains("sound coin", Printed);
    }

    [Fact]
    public void AHitCostsALifeAndTheNextOneKills()
    {
        Run();
        Place("wolf", 3);
        Do("wait 0.5");
        // GameTest starts each run with one life, so the first hit takes it to 0 without ending
        // the run.
        Assert.Equal(0, GameController.lives);
        Assert.Equal(5, Look("Player"));

        Do("wait 2");
        Assert.Equal(0, Look("Player"));
        Place("wolf", 3);
        Do("wait 0.5");
        Assert.True(GameController.gameOver);
        Assert.True(Shown("continue"));
        // The pattern expects a single digit from 1 to 8, two spaces, then "CONTINUE?".
        Assert.Matches("^[1-8]  CONTINUE\\?$", TextOn("continue", "countdown"));

        // The countdown is expected to run out within four seconds and give way to the restart
        // screen. The record mark shows because the saved best was 0.
        Do("wait 4");
        Assert.True(Shown("restart"));
        Assert.False(Shown("continue"));
        Assert.Equal(GameController.scoreDistance + "m", TextOn("restart", "score"));
        Assert.Equal("BEST DISTANCE: " + GameController.scoreDistance + "\nGAMES PLAYED: 1", TextOn("restart", "info"));
        Assert.True(Shown("record"));
    }

    [Fact]
    public void AWatchedAdContinuesTheRunOnceAndGivesTheNextRunTwoLives()
    {
        Run();
        Die();
        // The distance is kept so the check below can show that the continue neither resets it nor
        // adds to it during the ad.
        int metres = GameController.scoreDistance;

        Do("video", "wait 0.1");
        Assert.Contains("ad rewardedVideo", Printed);
        Assert.False(GameController.gameOver);
        Assert.False(Shown("continue"));
        Assert.Equal(metres, GameController.scoreDistance);
        // A continue brings back no life, so a further hit is fatal.
        Assert.Equal(0, GameController.lives);

        Do("wait 1");
        Die();
        Assert.True(GameController.gameOver);
        // The second death shows no continue screen, so only one continue is offered per run.
        Assert.False(Shown("continue"));
        // The second ad command is expected to make the next run start with two lives, which the
        // game canvas shows.
        Do("wait 2", "video2", "wait 0.1", "play");
        Assert.Equal(2, GameController.lives);
        Assert.Equal("2", TextOn("game", "lives"));
    }

    [Fact]
    public void SoundTurnsOffAndOn()
    {
        Do("sound");
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        Assert.Equal("sound off", SpriteOn("menu", "sound"));
        // The sprite changes on both canvases at once, and the listener's volume follows the pref.
        Assert.Equal("sound off", SpriteOn("restart", "sound"));
        Assert.Equal(0, AudioListener.volume);

        Do("sound");
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.Equal("sound on", SpriteOn("restart", "sound"));
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void ControlTurnsToSwipes()
    {
        Do("control", "play");

        Assert.Equal(0, PlayerPrefs.GetInt("control"));
        Assert.Equal("swipes", SpriteOn("menu", "control"));
        Assert.Equal("swipes", SpriteOn("restart", "control"));
        Assert.True(Shown("game"));
        // In swipe mode the three on-screen buttons stay hidden during play.
        Assert.False(Shown("left") || Shown("right") || Shown("jump"));
    }

    [Fact]
    public void ACharacterIsBoughtAndRuns()
    {
        // A character costs 25 coins (see TooFewCoinsBuyNothing), so 30 coins leave 5 after
        // buying.
        PlayerPrefs.SetInt("coins", 30);
        Do("characters", "back");
        Assert.True(Shown("menu"));

        // Buying a character also makes it the chosen one and starts a run.
        Do("characters", "char 1", "wait 0.1");

        Assert.Equal(5, PlayerPrefs.GetInt("coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("char1"));
        Assert.Equal(1, PlayerPrefs.GetInt("actualchar"));
        Assert.True(Shown("game"));
        // The pig's texture offset equals the chosen character's index, and only that character's
        // body is shown.
        Assert.Equal(1, Look("Player"));
        Assert.True(Shown("body 1"));
        Assert.False(Shown("body 0"));
    }

    [Fact]
    public void PauseStopsTheRunAndResumeGoesOnWithoutABurst()
    {
        Run();
        Do("pause", "wait 3");
        // The distance is taken after three paused seconds and must not grow over one more second.
        int metres = GameController.scoreDistance;
        Assert.True(Shown("paused"));
        Do("wait 1");
        Assert.Equal(metres, GameController.scoreDistance);

        Do("resume", "wait 0.5");
        Assert.False(Shown("paused"));
        // After half a second the run is allowed at most one more metre, so no metres are counted
        // for the time spent paused.
        Assert.InRange(GameController.scoreDistance, metres, metres + 1);

        Do("home");
        // The home command is expected to pause the run just as the pause button does.
        Assert.True(Shown("paused"));
        Assert.True(GameController.pause);
    }

    [Fact]
    public void LinksOpenTheirAddresses()
    {
        Do("store1", "store2", "store3", "facebook", "twitter", "instagram");

        Assert.Equal(6, Printed.Split('\n').Count(line => line.StartsWith("open https://")));
        Assert.Contains("open https://www.instagram.com/example.studio/", Printed);
    }

    [Fact]
    public void ANewBestIsReportedToPlayGames()
    {
        Run();
        // The distance is set past 25 so that dying makes 30, or 31 if a metre is counted while
        // the wolf closes in, the new saved best.
        GameController.scoreDistance = 30;
        Die();
        Do("wait 4", "achievements", "leaderboards");

        Assert.InRange(GameController.scoreDistance, 30, 31);
        Assert.Equal(GameController.scoreDistance, PlayerPrefs.GetInt("distance"));
        Assert.Contains("LEADERBOARD_HIGHSCORE_ID: " + GameController.scoreDistance, Printed);
        // Carriage returns are removed to handle Windows line endings. The expected text ends with
        // a newline, so 25 metres must be the only achievement on that line.
        Assert.Contains("achievements unlocked: ACHIEVEMENT_25_METRES_ID\n", Printed.Replace("\r", ""));
    }

    [Fact]
    public void TheBackKeyQuits()
    {
        Do("key escape");

        // Application.hasQuit is the engine's record that the game asked to quit.
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void TheFrameTimeIsShown()
    {
        Do("wait 1");

        // Exactly one GUI label is expected, showing a frame time from 10.0 to 19.9 ms and a rate
        // from 60 to 69 fps.
        Assert.Matches(@"^1\d\.\d ms \(6\d fps\)$", Assert.Single(GUI.labels));
    }
}
