/*
 * Drives the game end to end, either in-process through the shared host or by launching
 * Example.dll as a separate process that reads commands from standard input. It then checks scene
 * objects, positions, scores, saved preferences and printed output. Capture swaps Console.Out to
 * collect what a run prints, Do and Menu feed commands through it, and Game opens the menu, taps
 * Play and waits for the game scene. Dodge, RunIntoTheNextPlant and Die steer the character by
 * reading plant-row positions frame by frame. All tests share static state (PlayerPrefs, the host,
 * and the GameManager and Board singletons), so parallel runs are turned off and each test first
 * builds a fresh scene with Menu or Game.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Darriens;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each job of the game, played from the menu through the example's scenes and the stand-in's input.
/// </summary>
public class GameTests
{
    /// <summary>
    /// The real console writer, saved so that Capture can put it back after redirecting output.
    /// </summary>
    static readonly TextWriter console = Console.Out;

    static GameTests()
    {
        // Both settings start switched on, so captured output shows "Music:" and "Sound:" lines
        // until a test turns them off.
        PlayerPrefs.SetInt("music", 1);
        PlayerPrefs.SetInt("sound", 1);
    }

    static string Capture(Action run)
    {
        var output = new StringWriter();
        Console.SetOut(output);
        // The finally block restores the console even when run throws, so a failed assertion
        // inside run does not leave later tests printing into a discarded buffer.
        try { run(); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    /// <summary>
    /// Runs the commands in order and returns everything they printed as one string.
    /// </summary>
    static string Do(params string[] commands) => Capture(() => { foreach (var c in commands) Host.Do(c); });

    /// <summary>Opens the menu, the rate prompt answered unless menuTimes says otherwise (null: as saved).</summary>
    static string Menu(int? menuTimes = -1)
    {
        // Saving -1 marks the rate prompt as answered, which is the value "Never" leaves behind in
        // RatePromptAsksUntilAnswered. Saving 0 makes the prompt appear, and null keeps what
        // earlier taps saved.
        if (menuTimes != null) PlayerPrefs.SetInt("menuTimes", menuTimes.Value);
        // Seeding before each start makes the random choices after it repeat the same way on every
        // run.
        UnityEngine.Random.seed = 5;
        return Capture(Host.Start);
    }

    static void Game()
    {
        Menu();
        // PlayFadesHidesTheHiScoreAndLoadsTheGameAfterItsDelay shows no Character at 0.8 s and a
        // Character by 1.1 s, so 1.1 s is just past the load delay.
        Do("tap Play", "wait 1.1");
    }

    /// <summary>Launches the example anew with the commands as its input.</summary>
    static string Launch(params string[] commands)
    {
        // A separate process starts fresh and reads only what PlayerPrefs has saved, which lets
        // tests check what a new launch picks up.
        var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Example.dll"))
            { RedirectStandardInput = true, RedirectStandardOutput = true };
        using var p = Process.Start(start);
        // The trailing newline completes the last command, and closing stdin marks the end of the
        // input.
        p.StandardInput.Write(string.Join("\n", commands) + "\n");
        p.StandardInput.Close();
        // Output is read to the end before WaitForExit, because waiting first could stall if the
        // child fills the output pipe.
        string output = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        return output;
    }

    static GameObject Find(string name) => Host.Find(name);
    static T Get<T>(string name) where T : Component => Find(name).GetComponent<T>();
    static float X(string name) => Find(name).transform.position.x;
    static float Y(string name) => Find(name).transform.position.y;
    static bool Shown(string name) => Get<Renderer>(name).enabled;
    /// <summary>
    /// Every live object that has a Line component, sorted bottom to top, so Rows[0] is the lowest
    /// plant row.
    /// </summary>
    static Line[] Rows => Engine.Objects.Select(o => o.GetComponent<Line>()).Where(l => l != null).OrderBy(l => l.transform.position.y).ToArray();

    static void MoveTo(float x)
    {
        // Lanes are 1.42 apart: from the start lane at -0.71, one right swipe reaches 0.71 and two
        // left swipes reach -2.13. At most three swipes are tried, and stopping within 0.1 of x
        // ends the loop early. A swipe that is blocked at the edge just uses up one try.
        for (int i = 0; i < 3 && Math.Abs(X("Character") - x) > 0.1f; i++) Host.Do(x < X("Character") ? "swipe left" : "swipe right");
    }

    static void WaitFor(Func<bool> done)
    {
        // The wait is capped at 600 frames of 1/60 s, which is ten seconds, so a condition that
        // never comes true ends the wait and lets the test's assertions fail instead of hanging.
        for (int frame = 0; frame < 600 && !done(); frame++) Host.Wait(1 / 60f);
    }

    /// <summary>Plays on, moving between plant rows to a lane that the next row leaves free.</summary>
    static void Dodge(float seconds, Func<bool> done = null)
    {
        // The loop stops at the time limit, when the run is over, or once done returns true. A
        // null done never counts as true.
        for (int frame = 0; frame < seconds * 60 && !GameManager.game.over && done?.Invoke() != true; frame++)
        {
            // The character changes lane only while every row is more than 0.9 from y = 0, so it
            // never switches mid-row. Because Rows is sorted, the first row above zero is the next
            // one. Its first inactive plant slot is a lane that row leaves open.
            if (Rows.All(r => Math.Abs(r.transform.position.y) > 0.9f))
                MoveTo(Rows.First(r => r.transform.position.y > 0).obstacle.First(p => !p.activeSelf).transform.position.x);
            Host.Wait(1 / 60f);
        }
    }

    /// <summary>
    /// The reverse of the dodge: the character moves to the first active plant in the nearest row
    /// more than 0.9 above zero.
    /// </summary>
    static void RunIntoTheNextPlant() => MoveTo(Rows.First(r => r.transform.position.y > 0.9f).obstacle.First(p => p.activeSelf).transform.position.x);

    /// <summary>Runs into the next plant and waits for the game-over pop-up.</summary>
    static void Die()
    {
        RunIntoTheNextPlant();
        WaitFor(() => Find("GameOverPopUp") != null);
        // The extra 0.1 s lets the pop-up finish appearing before the caller taps on it.
        Host.Wait(0.1f);
    }

    [Fact]
    public void MenuStartPlaysTheMusicAndShowsTheHiScoreAtTheTop()
    {
        PlayerPrefs.SetInt("Hi-Score", 42);
        PlayerPrefs.SetInt("music", 1);
        PlayerPrefs.SetInt("menuTimes", -1);
        var output = Launch("show");
        Assert.Contains("Music: theme", output);
        // The hi-score is shown zero-padded to five digits, so 42 reads "00042".
        Assert.Contains("HiScoreText (0.00, 4.40, 0.00): HI-SCORE 00042", output);
    }

    [Fact]
    public void PlayFadesHidesTheHiScoreAndLoadsTheGameAfterItsDelay()
    {
        Menu();
        Do("tap Play", "wait 0.8");
        Assert.True(Get<Animator>("Fade").GetBool("fadein"));
        Assert.False(Shown("HiScoreText"));
        Assert.Null(Find("Character"));
        Do("wait 0.3");
        Assert.NotNull(Find("Character"));
        Assert.False(Shown("HiScoreText"));
    }

    [Fact]
    public void SwipeMovesOneLaneAndNotPastTheEdge()
    {
        Game();
        Assert.Contains("Sound: jump", Do("swipe right"));
        // A right swipe from -0.71 lands on 0.71. The two left swipes after it pass -0.71 and stop
        // at the edge lane, -2.13.
        Assert.Equal(0.71f, X("Character"), 2);
        Assert.Equal(1, Board.B.chAnim.GetInteger("JumpDir"));
        Do("swipe left", "swipe left");
        Assert.Equal(-2.13f, X("Character"), 2);
        Assert.Equal(-1, Board.B.chAnim.GetInteger("JumpDir"));
        // At the edge, a swipe plays no sound, does not move the character and sets JumpDir to 0.
        Assert.DoesNotContain("Sound", Do("swipe left"));
        Assert.Equal(-2.13f, X("Character"), 2);
        Assert.Equal(0, Board.B.chAnim.GetInteger("JumpDir"));
    }

    [Fact]
    public void LaddersRowsAndBricksScrollAndComeBackAboveFaster()
    {
        Game();
        var names = new[] { "Ladders 1", "Plants 1", "Bricks 1" };
        var before = names.Select(Y).ToArray();
        Do("wait 1");
        // In the first second, each object drops 3 units.
        for (int i = 0; i < 3; i++) Assert.Equal(before[i] - 3, Y(names[i]), 0.05);
        Dodge(3.1f);
        // After about 4.1 s, Ladders 1 has left the bottom and been moved back above Ladders 3.
        Assert.True(Y("Ladders 1") > Y("Ladders 3"));
        Assert.Equal(4, Player.SPEED);
        // Once more than ten rows are counted, the speed rises from 4 to 5.
        Dodge(20, () => GameManager.game.counter > 10);
        Assert.Equal(5, Player.SPEED);
    }

    [Fact]
    public void RecycledRowIsRefilledWithOneToThreePlantsTakenAway()
    {
        Game();
        var row = Rows[0];
        var before = row.obstacle.Select(p => p.activeSelf).ToArray();
        Dodge(4.6f);
        // After 4.6 s the first row has been moved back above y = 8. It must then hold one to
        // three active plants, match its plants field, and show a different pattern from before.
        Assert.True(row.transform.position.y > 8);
        int left = row.obstacle.Count(p => p.activeSelf);
        Assert.InRange(left, 1, 3);
        Assert.Equal(left, row.plants);
        Assert.NotEqual(before, row.obstacle.Select(p => p.activeSelf).ToArray());
    }

    [Fact]
    public void RowPassingBelowAddsItsScoreTimesItsPlants()
    {
        Game();
        var row = Rows[0];
        Dodge(3.5f);
        Assert.True(row.plants > 1);
        // A row with 3 plants scores 10 × 3 = 30, which is shown as "00030".
        Assert.Equal((10 * row.plants).ToString("00000"), Get<TextMesh>("ScoreText").text);
        Assert.Equal(Get<TextMesh>("ScoreText").text, Get<TextMesh>("ScoreShadow").text);
    }

    [Fact]
    public void PotFallsAfterSevenSecondsWithAWarningAboveIt()
    {
        Game();
        Dodge(6.5f);
        // Until about seven seconds into the run, the pot waits at y = 20.
        Assert.Equal(20, Y("FlowerPot"), 2);
        Assert.False(Shown("PotWarning"));
        Dodge(0.8f);
        Assert.True(Y("FlowerPot") < 20);
        Assert.True(Shown("PotWarning") && Shown("PotArrow") && Find("PotArrow").animation.isPlaying);
        Assert.Equal(X("FlowerPot"), X("PotWarning"), 2);
        Assert.Equal(6, Y("PotWarning"), 2);
        Dodge(1);
        Assert.True(Y("FlowerPot") < 8);
        Assert.False(Shown("PotWarning") || Shown("PotArrow"));
    }

    [Fact]
    public void AttackSendsACaughtPotBackAndScoresIt()
    {
        Game();
        Dodge(7.2f);
        MoveTo(X("FlowerPot"));
        // The tap is held until the pot is below 2.6, which is within the attack's reach.
        WaitFor(() => Y("FlowerPot") < 2.6f);
        int score = Board.B.score.GetScore();
        var output = Do("tap");
        Assert.True(Get<Collider2D>("AttackZone").enabled && Board.B.chAnim.GetBool("Attack"));
        output += Do("wait 0.3");
        Assert.False(Get<Collider2D>("AttackZone").enabled || Board.B.chAnim.GetBool("Attack"));
        // A pot that is sent back has its local y reset to 0 and adds 50 to the score.
        Assert.Equal(0, Board.B.potMov.transform.localPosition.y);
        Assert.Equal(score + 50, Board.B.score.GetScore());
        Assert.Contains("Sound: swing", output);
        Assert.Contains("Sound: pot break", output);
        Assert.False(GameManager.game.over);
    }

    [Fact]
    public void RunningIntoAPlantEndsTheRunAndSavesABeatenHiScore()
    {
        Game();
        PlayerPrefs.SetInt("Hi-Score", 0);
        Dodge(3.5f);
        int score = Board.B.score.GetScore();
        Assert.True(score > 0);
        RunIntoTheNextPlant();
        WaitFor(() => GameManager.game.over);
        float y = Y("Ladders 1");
        Do("wait 1");
        Assert.True(Board.B.chAnim.GetBool("Dead"));
        Assert.Equal(0, Player.SPEED);
        // Once the run is over the speed is 0, so the ladders stay where they were.
        Assert.Equal(y, Y("Ladders 1"));
        Assert.Null(Find("Pause"));
        Assert.Null(Find("GameOverPopUp"));
        // The pop-up is absent 1 s after death and present by 1.6 s.
        Do("wait 0.6");
        Assert.NotNull(Find("GameOverPopUp"));
        Assert.Equal("Score " + score.ToString("00000"), Get<TextMesh>("ScoreText").text);
        Assert.Equal(score, PlayerPrefs.GetInt("Hi-Score", 0));
        Assert.True(Shown("HiScoreText"));
    }

    [Fact]
    public void APotEndsTheRunTooAndALowerScoreLeavesTheHiScore()
    {
        Game();
        // The score reached in this run stays below 999, so the saved hi-score must not change.
        PlayerPrefs.SetInt("Hi-Score", 999);
        Dodge(7.2f);
        MoveTo(X("FlowerPot"));
        var output = Do("wait 4");
        Assert.True(GameManager.game.over);
        Assert.Equal("broken pot", Board.B.potMov.img.sprite.name);
        Assert.Contains("Sound: pot hit", output);
        Assert.Equal(999, PlayerPrefs.GetInt("Hi-Score", 0));
    }

    [Fact]
    public void PauseStopsTheGameUntilKeepPlaying()
    {
        // Each of the three ways to pause starts from a fresh game.
        foreach (var pause in new[] { "tap Pause", "key Escape", "background" })
        {
            Game();
            Do(pause);
            float y = Y("Ladders 1");
            Do("wait 0.5");
            Assert.NotNull(Find("PausePopUp"));
            Assert.Equal(y, Y("Ladders 1"));
            Assert.False(Board.B.potMov.enabled || Board.B.chAnim.enabled);
            Do("tap KeepPlaying", "wait 0.1");
            Assert.Null(Find("PausePopUp"));
            Assert.NotNull(Find("Pause"));
            Assert.True(Y("Ladders 1") < y);
            Assert.True(Board.B.potMov.enabled && Board.B.chAnim.enabled);
        }
    }

    [Fact]
    public void SceneButtonsLoadTheirScenesOrQuit()
    {
        Game();
        // The menu takes between 0.9 s and 1.1 s to load after Menu is tapped. Leaving the game
        // also clears PauseButton.P.
        Do("tap Pause", "tap Menu", "wait 0.9");
        Assert.Null(Find("Play"));
        Do("wait 0.2");
        Assert.NotNull(Find("Play"));
        Assert.Null(PauseButton.P);

        Game();
        Die();
        var gameOver = Find("GameOverPopUp");
        // The interstitial shown on death absorbs the bare tap, as
        // InterstitialBlocksTapsUntilClosedOrFailed shows, so the Retry tap then reaches its
        // button.
        Do("tap", "tap Retry", "wait 1.1");
        Assert.NotSame(gameOver, Find("GameOverPopUp"));
        Assert.NotNull(Find("Character"));

        foreach (var exit in new[] { "tap Exit", "key Escape" })
        {
            Menu();
            Assert.Contains("Quit", Do(exit, "wait 1.1"));
            Assert.True(Engine.quit);
        }
    }

    [Fact]
    public void SettingsToggleMusicAndSoundAndTheNextLaunchReadsThem()
    {
        Menu();
        Assert.Contains("Music stopped", Do("tap Settings", "tap Music"));
        Assert.NotNull(Find("SettingsPopUp"));
        Assert.Equal(0, PlayerPrefs.GetInt("music", 1));
        Assert.Equal("Music off", Get<SpriteRenderer>("Music").sprite.name);
        // A fresh launch reads the saved music setting of 0, so the theme does not play.
        var launched = Launch("tap Settings", "show");
        Assert.DoesNotContain("Music: theme", launched);
        Assert.Contains("Music off", launched);

        Assert.Contains("Music: theme", Do("tap Music", "tap Sound"));
        Assert.Equal(1, PlayerPrefs.GetInt("music", 0));
        Assert.Equal(0, PlayerPrefs.GetInt("sound", 1));
        Assert.Equal("Sound off", Get<SpriteRenderer>("Sound").sprite.name);
        // While sound is off, Back plays no click.
        Assert.DoesNotContain("Sound:", Do("tap Back"));
        Assert.Null(Find("SettingsPopUp"));
        Assert.Contains("Sound off", Launch("tap Settings", "show"));

        Do("tap Settings", "tap Sound");
        Assert.Contains("Sound: click", Do("tap Back"));
        Assert.Equal(1, PlayerPrefs.GetInt("sound", 0));
    }

    [Fact]
    public void TheOneHiScoreFollowsEachSceneAndRefreshes()
    {
        PlayerPrefs.SetInt("Hi-Score", 76);
        Menu();
        var hiScore = HiScore.go;
        PlayerPrefs.SetInt("Hi-Score", 77);
        Do("tap Play", "wait 1.2");
        // The same HiScore object carries over from the menu to the game scene, and there is
        // exactly one of it.
        Assert.Same(hiScore, HiScore.go);
        Assert.Single(Engine.Objects, o => o.name == "HiScore");
        // In the game scene the hi-score sits at y 3.3 and is hidden, but its text is refreshed to
        // the newly saved 77. Back in the menu it returns to 4.4 and is shown again.
        Assert.Equal(3.3f, Y("HiScoreText"), 2);
        Assert.False(Shown("HiScoreText"));
        Assert.All(new[] { "HiScoreText", "HiScoreShadow" }, text => Assert.Equal("HI-SCORE 00077", Get<TextMesh>(text).text));
        Menu();
        Assert.Same(hiScore, HiScore.go);
        Assert.Single(Engine.Objects, o => o.name == "HiScore");
        Assert.Equal(4.4f, Y("HiScoreText"), 2);
        Assert.True(Shown("HiScoreText"));
    }

    [Fact]
    public void RatePromptAsksUntilAnswered()
    {
        Menu(0);
        Assert.NotNull(Find("RatePopUp"));
        // While the rate prompt is open, the hi-score is hidden and the Escape key is disabled.
        Assert.False(Shown("HiScoreText") || Get<ButtonOnKey>("EscapeKey").enabled);
        Do("tap Later");
        Assert.Null(Find("RatePopUp"));
        Assert.True(Shown("HiScoreText") && Get<ButtonOnKey>("EscapeKey").enabled);
        // "Later" does not count as an answer, so the next menu asks again. After "Rate" the
        // prompt stays away.
        Menu(null);
        Assert.NotNull(Find("RatePopUp"));
        Assert.Contains("Open URL: https://store.example/rate", Do("tap Rate"));
        Menu(null);
        Assert.Null(Find("RatePopUp"));

        Menu(0);
        Assert.DoesNotContain("Open URL", Do("tap Never"));
        Menu(null);
        Assert.Null(Find("RatePopUp"));
        // "Never" saves -1, and the prompt no longer appears.
        Assert.Equal(-1, PlayerPrefs.GetInt("menuTimes", 0));
    }

    [Fact]
    public void MoreGamesOpensTheStorePage()
    {
        Menu();
        Assert.Contains("Open URL: https://play.google.com/store/apps/details?id=", Do("tap MoreGames"));
    }

    [Fact]
    public void InfoPopUpTakesThePlaceOfTheMenuAndGivesItBack()
    {
        Menu();
        Do("tap Info");
        Assert.NotNull(Find("InfoPopUp"));
        Assert.Null(Find("MenuButtons"));
        Assert.False(Shown("HiScoreText"));
        Do("tap InfoBack");
        Assert.Null(Find("InfoPopUp"));
        Assert.NotNull(Find("MenuButtons"));
        Assert.True(Shown("HiScoreText"));
    }

    [Fact]
    public void InterstitialBlocksTapsUntilClosedOrFailed()
    {
        Game();
        // The first Retry after death is absorbed by the interstitial. Only the second one leaves
        // the game-over pop-up.
        Assert.Contains("Ad: blank placeholder", Capture(Die));
        Do("tap Retry", "wait 1.1");
        Assert.NotNull(Find("GameOverPopUp"));
        Do("tap Retry", "wait 1.1");
        Assert.Null(Find("GameOverPopUp"));

        // When the ad fails, nothing blocks taps, so the first Retry works.
        DInterstitialAd.fail = true;
        try
        {
            Game();
            Die();
            Do("tap Retry", "wait 1.1");
            Assert.Null(Find("GameOverPopUp"));
        }
        finally { DInterstitialAd.fail = false; }
    }

    [Fact]
    public void TutorialArrowsFollowTheLaneAndTheImagesFadeOut()
    {
        Game();
        Do("swipe right");
        // The tutorial arrows follow the character, one unit to each side.
        Assert.Equal(X("Character") - 1, X("ArrowLeft"), 2);
        Assert.Equal(X("Character") + 1, X("ArrowRight"), 2);
        Do("wait 1.5");
        // The tap hint is fully opaque at 1.5 s, partly faded at 2 s, and gone along with the
        // tutorial by 2.5 s.
        Assert.Equal(1, Get<SpriteRenderer>("TapHint").color.a);
        Do("wait 0.5");
        Assert.InRange(Get<SpriteRenderer>("TapHint").color.a, 0.01f, 0.99f);
        Do("wait 0.5");
        Assert.Null(Find("Tutorial"));
        Assert.Null(Find("SwipeHint"));
    }
}
