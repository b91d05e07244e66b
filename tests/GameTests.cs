/*
 * Plays the real scenes through the commands a user types: the constructor sends console output to
 * a StringWriter and runs Boot, Play feeds lines to Program.Do and returns Program.Screen, and
 * Heard counts how often a line was printed since the test began. Game seeds the engine's Random,
 * waits out the splash and presses StartingButton, then hands back the player's movement script.
 * Tests also set script fields directly to reach scores and states quickly.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Each test plays the start's own scenes from scene 0 with the words a user types.
public class GameTests
{
    readonly System.IO.StringWriter output = new();

    public GameTests()
    {
        // Redirecting before Boot captures what the splash scripts print during that first frame.
        System.Console.SetOut(output);
        Program.Boot();
    }

    static string Play(params string[] lines)
    {
        foreach (var line in lines) Program.Do(line);
        return Program.Screen();
    }

    // At x 0, seed 3 sends no hazard at the player for a while, 5 hits it first and 2 second.
    static MovingAndMoving Game(int seed)
    {
        Random.InitState(seed);
        // 6.1 s is 305 frames, past the splash; the press then loads the game scene at the end of
        // its frame.
        Play("wait 6.1", "StartingButton");
        return GameObject.Find("Player").GetComponent<MovingAndMoving>();
    }

    /// <summary>
    /// Splitting on the line leaves one more piece than there are matches: "x ab ab" split on "ab"
    /// gives 3 pieces, so 2.
    /// </summary>
    int Heard(string line) => output.ToString().Split(line).Length - 1;

    [Fact]
    public void SplashShowsSixSecondsThenTheMenuWithTheAdManagerStarted()
    {
        Assert.Contains("0000000000 and ca-app-pub-0000000000000000/1111111111\nads: interstitial loaded", output.ToString());
        // 5.9 s is 295 frames, still the splash; 0.2 s more makes 305 and the menu is up.
        Assert.Equal("scene 0", Play("wait 5.9"));
        Assert.StartsWith("scene 1 | mover", Play("wait 0.2"));
        Assert.NotNull(GameObject.Find("AdManager"));
    }

    [Fact]
    public void MenuShowsCreditsWhenAskedStartsTheGameAndQuits()
    {
        Assert.StartsWith("scene 1 | mover", Play("wait 6.1"));
        Assert.StartsWith("scene 1 | shown: Credits", Play("Credit"));
        Assert.StartsWith("scene 2", Play("Quit", "StartingButton"));
        Assert.True(Engine.quit);
    }

    [Fact]
    public void MenuMoverTurnsAtEachEndGainingOneSpeedUpToFifteen()
    {
        Play("wait 6.1");
        var mover = GameObject.Find("MenuMover").GetComponent<FakeMove>();
        // The mover's local position stays (-3, 2), so parenting it to MoverB at (3, 2) puts it at
        // world (0, 4).
        mover.transform.parent = GameObject.Find("MoverB").transform;
        Play("wait 1");
        Assert.Equal((7f, -3f), (mover.speed21, mover.nextposition1.x));
        Play("wait 30");
        Assert.Equal(15, mover.speed21);
    }

    [Fact]
    public void HoldingMovesThePlayerAndStopsTheHazardsReleasingStopsThePlayer()
    {
        var player = Game(3);
        // Likewise the player's local (0, -3) under EndB at (2.5, -3) puts it at world (2.5, -6).
        player.transform.parent = GameObject.Find("EndB").transform;
        Play("wait 0.2", "Touching", "wait 3");
        var hazard = Engine.All<MovingDown>().Single().transform;
        var (x, y) = (player.transform.position.x, hazard.position.y);
        Play("wait 0.1");
        Assert.Equal((22f, y), (player.speed2, hazard.position.y));
        Assert.NotEqual(x, player.transform.position.x);
        Assert.Contains("sound: EdgeSound", output.ToString());
        Play("notTouching");
        x = player.transform.position.x;
        Play("wait 0.5");
        Assert.Equal((10f, x), (player.speed2, player.transform.position.x));
        Assert.True(hazard.position.y < y);
    }

    [Fact]
    public void HazardsFallOneAtATimeEachWithTheBannerAndFasterAtTheScoreSteps()
    {
        var player = Game(3);
        Play("wait 1");
        Assert.Single(Engine.All<MovingDown>());
        Play("wait 0.3");
        Assert.Equal(2, Engine.All<MovingDown>().Length);
        var hazard = Engine.All<MovingDown>().Single(h => h.transform.position.y > 0);
        Play("wait 0.3");
        Assert.Single(Engine.All<MovingDown>());
        Assert.Equal(2, Heard("ads: banner Banner at BOTTOM_CENTER"));
        float At(int score)
        {
            // Each call forces the score, runs one 0.02 s frame and reads the hazard's speed after
            // the scripts have seen that score.
            player.scorevalue = score;
            Play("wait 0.02");
            return hazard.speedEnemy;
        }
        Assert.Equal((450f, 460f, 460f), (At(14), At(15), At(16)));
        Play("Touching");
        At(30);
        Play("notTouching");
        Assert.Equal((480f, 520f), (hazard.speedEnemy, At(76)));
    }

    [Fact]
    public void EachHazardPassedScoresAPointAndFortyAndEightyRaiseThePlayersSpeedForGood()
    {
        var player = Game(3);
        Assert.Contains("ScoreText: 0 |", Play("wait 1"));
        Assert.Contains("ScoreText: 1 |", Play("wait 0.3"));
        Assert.Equal(1, Heard("sound: ScoreSound"));
        Play("Touching", "wait 0.5");
        player.scorevalue = 40;
        Play("wait 0.1", "notTouching");
        Assert.Equal(12, player.speed2);
        player.scorevalue = 80;
        Play("wait 0.1", "Touching", "notTouching");
        Assert.Equal(14, player.speed2);
    }

    [Fact]
    public void HighscoreShowsTheSavedBestRaisedWhenBeatenAndKeptAcrossARetry()
    {
        Game(2);
        Assert.Contains("ScoreText: 0 | HighscoreText: Highscore : 0 |", Play());
        Assert.Contains("ScoreText: 1 | HighscoreText: Highscore : 1 | shown: GameOver", Play("wait 3"));
        // PressME brings a fresh game scene with score 0, yet the saved best of 1 stays because
        // only Engine.Reset clears PlayerPrefs.
        Assert.Contains("ScoreText: 0 | HighscoreText: Highscore : 1 |", Play("PressME", "wait 0.5"));
    }

    [Fact]
    public void AnEnemyHitEndsTheGameWithAnInterstitialEachTime()
    {
        // After the hit the player's renderer is off, so the screen says hidden, and no hazard
        // copy is left to list.
        const string over = "GameOverButtons | camera 0.00 0.00 -10.00 | player x 0.00 hidden | hazards y ";
        Game(5);
        Assert.EndsWith(over, Play("wait 1.5"));
        Assert.Equal((1, 1), (Heard("sound: DeathSound"), Heard("interstitial shown")));
        // Reseeding makes the retry draw the same numbers, so the same hazard comes at the player
        // again.
        Random.InitState(5);
        Assert.EndsWith(over, Play("PressME", "wait 1.5"));
        Assert.Equal((2, 2), (Heard("sound: DeathSound"), Heard("interstitial shown")));
    }

    [Fact]
    public void GameOverButtonsRetryGoToTheMenuAndEndTheProgram()
    {
        Game(5);
        Play("wait 1.5");
        Random.InitState(5);
        Assert.StartsWith("scene 2 | ScoreText: 0 | HighscoreText: Highscore : 0 | camera", Play("PressME"));
        Assert.StartsWith("scene 1", Play("wait 1.5", "MainMenu"));
        Random.InitState(5);
        Play("StartingButton", "wait 1.5", "Die");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void CameraKeepsItsXAndZAndFollowsThePlayersHeight()
    {
        Game(3).transform.position = new Vector3(1, 4, 0);
        Assert.Contains("| camera 0.00 7.00 -10.00 |", Play("wait 0.02"));
    }

    [Fact]
    public void HoldingThroughTwentySixArrivalsShowsTheEggForGood()
    {
        Game(3);
        Play("Touching");
        while (Heard("EdgeSound") < 25) Engine.Frame();
        Assert.DoesNotContain("Egg", Play());
        while (Heard("EdgeSound") < 26) Engine.Frame();
        Assert.Contains("shown: Egg", Play("notTouching", "wait 1"));
    }
}
