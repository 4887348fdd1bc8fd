/*
 * Checks the rules behind the jobs. These are the saved choices read back at start, the lane and
 * jump limits, input that must be ignored, the grace time after a hit, ads that are not watched,
 * prices and the speed steps. Each test sets prefs or GameController statics directly before
 * driving the scene, so a rule is reached without playing up to it.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules, branches and error paths that the jobs rest on.
/// </summary>
public class RuleTests : GameTest
{
    [Fact]
    public void ALaterStartShowsTheSavedChoicesAndReportsTheSavedBest()
    {
        // These prefs are set before the first frame, so start-up reads them in place of its
        // defaults.
        PlayerPrefs.SetInt("sound", 0);
        PlayerPrefs.SetInt("control", 0);
        PlayerPrefs.SetInt("distance", 60);
        PlayerPrefs.SetInt("coins", 7);

        Do("");

        Assert.Equal("sound off", SpriteOn("menu", "sound"));
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal("swipes", SpriteOn("menu", "control"));
        Assert.False(GameController.typOvladania);
        Assert.StartsWith("BEST DISTANCE: 60\n", TextOn("menu", "info"));
        Assert.Equal("7", Find("coins").GetComponent<UnityEngine.UI.Text>().text);
        Assert.Contains("LEADERBOARD_HIGHSCORE_ID: 60", Printed);
        // A saved best of 60 passes the 50-metre mark but not 75. Only the lower achievement is
        // therefore reported.
        Assert.Contains("unlocked ACHIEVEMENT_50_METRES_ID", Printed);
        Assert.DoesNotContain("ACHIEVEMENT_75_METRES_ID", Printed);
    }

    [Fact]
    public void LaneChangesStopAtTheEdgeAndInTheAir()
    {
        Run();
        Do("left", "wait 0.3", "left", "wait 0.3", "left", "wait 0.3");
        // The third left press changes nothing: x -2 is the lane at the edge.
        Assert.Equal(-2, Pig.x);

        // Right is pressed in the same frame as jump, and it is expected to be ignored while the
        // pig is in the air.
        Do("jump", "right", "wait 0.3");
        Assert.Equal(-2, Pig.x);
        Do("wait 1", "jump", "wait 0.1", "jump");
        // The jump at 471 is made 0.1 s after the one before it, while the pig is still in the
        // air. Only two jump sounds are printed, so a jump in mid-air does nothing.
        Assert.Equal(2, Printed.Split("sound jump").Length - 1);
    }

    [Fact]
    public void InputButtonsDoNothingInSwipeMode()
    {
        Do("control");
        Run();

        // Calling InputButtons directly avoids the hidden buttons. In swipe mode these calls still
        // must not move the pig from (0, 0.5, 0).
        scene.player.InputButtons(1);
        scene.player.InputButtons(0);
        Do("wait 0.3");

        Assert.Equal(new Vector3(0, 0.5f, 0), Pig);
    }

    [Fact]
    public void AShortOrDownwardSwipeDoesNothing()
    {
        Do("control");
        Run();

        Do("swipe down", "wait 0.3");
        // Each hand-made touch is fed to its own frame. The 80-pixel sideways drag from 540 to 620
        // is expected to be too short to count as a swipe.
        foreach (Touch touch in new[]
        {
            new Touch { phase = TouchPhase.Began, position = new Vector2(540, 960) },
            new Touch { phase = TouchPhase.Moved, position = new Vector2(620, 960) },
            new Touch { phase = TouchPhase.Ended, position = new Vector2(620, 960) }
        })
        {
            Input.touches = new[] { touch };
            Do("");
        }
        Do("wait 0.3");

        Assert.Equal(new Vector3(0, 0.5f, 0), Pig);
    }

    [Fact]
    public void ASecondHitWithinTwoSecondsTakesNothing()
    {
        Run();
        Place("wolf", 3);
        Do("wait 0.5");
        // The obstacle arrives half a second after the wolf, within the two seconds of grace, so
        // it takes nothing.
        Place("obstacle", -2);
        Do("wait 0.5");

        Assert.Equal(0, GameController.lives);
        Assert.False(GameController.gameOver);
        // The newline right after "sound fall" tells this plain fall apart from "sound fall dead".
        Assert.Contains("sound fall\n", Printed.Replace("\r", ""));
    }

    [Fact]
    public void WithNoLifeLeftAnObstacleKills()
    {
        Run();
        // With lives at 0 before the hit, this obstacle ends the run at once.
        GameController.lives = 0;
        Place("obstacle", -2);
        Do("wait 0.5");

        Assert.True(GameController.gameOver);
        Assert.Contains("sound fall dead", Printed);
        Assert.True(Shown("continue"));
        Do("wait 5");
        Assert.True(Shown("restart"));
    }

    /// <summary>
    /// The command given before "video" sets how the ad ends. Each way it can go unwatched shows
    /// its own message and leaves the run over.
    /// </summary>
    [Theory]
    [InlineData("offline", "Check your internet connection!")]
    [InlineData("skip", "The ad was skipped!")]
    [InlineData("fail", "The ad failed to be shown.")]
    public void AnAdThatIsNotWatchedGivesNoContinue(string how, string message)
    {
        Run();
        Die();

        Do(how, "video", "wait 0.1");

        Assert.Equal(message, TextOn("continue", "ad message"));
        Assert.True(GameController.gameOver);
        Assert.False(GameController.reklama);
    }

    [Fact]
    public void TooFewCoinsBuyNothing()
    {
        // The coins are one short of the 25-coin price.
        PlayerPrefs.SetInt("coins", 24);

        Do("characters", "char 1");

        Assert.Equal(24, PlayerPrefs.GetInt("coins"));
        Assert.Equal(0, PlayerPrefs.GetInt("char1"));
        // gameState stays at 2, the value it holds while the characters screen is open.
        Assert.Equal(2, GameController.gameState);
        Assert.Contains("no money", Printed);
    }

    [Fact]
    public void AnOwnedCharacterIsChosenForFree()
    {
        PlayerPrefs.SetInt("coins", 60);
        PlayerPrefs.SetInt("char2", 1);

        Do("characters", "char 2", "wait 0.1");

        // Choosing a character that is already owned costs nothing.
        Assert.Equal(60, PlayerPrefs.GetInt("coins"));
        Assert.Equal(2, PlayerPrefs.GetInt("actualchar"));
        Assert.Equal(2, Look("Player"));
    }

    [Fact]
    public void TheCharactersButtonGlowsOnlyWhileAnUnboughtCharacterIsAffordable()
    {
        // Exactly 25 coins can afford an unowned character, so the button glows.
        PlayerPrefs.SetInt("coins", 25);
        Do("");
        Assert.Equal("characters glow", SpriteOn("menu", "characters"));

        PlayerPrefs.SetInt("coins", 24);
        Do("");
        Assert.Equal("characters", SpriteOn("menu", "characters"));

        // With char1 owned, 49 coins are expected to afford none of the others, so the button does
        // not glow.
        PlayerPrefs.SetInt("coins", 49);
        PlayerPrefs.SetInt("char1", 1);
        Do("");
        Assert.Equal("characters", SpriteOn("menu", "characters"));
    }

    [Fact]
    public void TheRecordMarkShowsOnlyWhenTheBestIsBeaten()
    {
        // A run that ends well short of the saved best of 100 shows no record mark and leaves the
        // best unchanged.
        PlayerPrefs.SetInt("distance", 100);
        Run();
        Die();
        Do("wait 5");

        Assert.True(Shown("restart"));
        Assert.False(Shown("record"));
        Assert.Equal(100, PlayerPrefs.GetInt("distance"));
    }

    [Fact]
    public void TheSpeedStepsEveryTwentyFiveMetresAtMostFiveTimes()
    {
        Run();
        for (int step = 1; step <= 6; step++)
        {
            // At each multiple of 25 metres the speed should be the step number, up to 5. At step
            // 6 (150 m) it stays at 5.
            GameController.scoreDistance = 25 * step;
            Do("", "");
            Assert.Equal(System.Math.Min(step, 5), GameController.gameSpeed);
            // The distance moves one metre past the multiple and a frame runs, so the next step is
            // a fresh crossing.
            GameController.scoreDistance++;
            Do("");
        }
    }
}
