/*
 * Plays the game through Player.Command and checks the console output that each batch of commands
 * produces. Before each test the constructor restarts the engine and player with a server address
 * where nothing listens, so uploads fail unless a test starts GameServer and restarts the player
 * at its port. Play swaps Console.Out for a StringWriter while a batch runs, so each assertion
 * sees exactly that batch's lines. Between batches, tests read and set the kept Persiste records
 * to choose levels and check totals.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The engine and the player keep one game at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the game through the player's scenes and commands, from a fresh start.
public class GameTests
{
    /// <summary>
    /// Uploads sent to port 1 on this machine are refused, which the pass test counts.
    /// </summary>
    const string nothingListens = "http://localhost:1/";
    /// <summary>
    /// Goes from Intro to Login, fills both fields and logs in, ending in Menu.
    /// </summary>
    const string login = "press Intro.HacerIntro\ntype gamertag ana\ntype password x\npress Login.HacerLogin";
    /// <summary>
    /// The dropdown picks that make a passing match for each level, indexed by level - 1. Each row
    /// has one pick per dropdown: 3, 5, 6 and 8.
    /// </summary>
    static readonly string[] answers =
    {
        "pick drop1 2\npick drop2 1\npick drop3 0",
        "pick drop1 1\npick drop2 4\npick drop3 2\npick drop4 0\npick drop5 3",
        "pick drop1 2\npick drop2 0\npick drop3 1\npick drop4 5\npick drop5 4\npick drop6 3",
        "pick drop1 2\npick drop2 3\npick drop3 1\npick drop4 5\npick drop5 4\npick drop6 6\npick drop7 7\npick drop8 0",
    };

    public GameTests() => Player.Start(nothingListens);

    /// <summary>
    /// Looked up on each use. Persistente is kept across scene loads, but each restart of the
    /// player builds a new one.
    /// </summary>
    static Persiste persiste => GameObject.Find("Persistente").GetComponent<Persiste>();

    /// <summary>
    /// Restores the console in finally, so a command that throws still leaves later output on the
    /// real console.
    /// </summary>
    static string Play(string commands)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            foreach (string line in commands.Split('\n')) Player.Command(line);
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    /// <summary>
    /// The text is escaped so that dots and parentheses match literally.
    /// </summary>
    static int Count(string output, string line) => Regex.Matches(output, Regex.Escape(line)).Count;

    [Fact]
    public void IntroLeadsToALoginThatFillsThePersistentRecords()
    {
        // The first HacerLogin runs with an empty gamertag and stays on Login. The login batch's
        // "press Intro.HacerIntro" then finds no Intro and is reported as not in the scene. The
        // final "load Login" finds Persistente already there and makes no second one.
        string output = Play("press Intro.HacerIntro\npress Login.HacerLogin\n" + login + "\nload Login");

        Assert.Contains("Scene loaded: Login", output);
        Assert.True(output.IndexOf("Falta el gamertag") < output.IndexOf("Scene loaded: Menu"));
        Assert.Equal(1, Count(output, " username:  name:  level: 0 email:  id: 0"));
        Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(Persiste)));
        Persiste p = persiste;
        Assert.Equal(("ana", "ana", "ana", "x"), (p.u.username, p.pl.username, p.glo.username, p.u.password));
        Assert.Equal(nothingListens + "global", p.urlGlobal);
        Assert.Equal(nothingListens + "plays", p.urlPlays);
        Assert.Equal(nothingListens + "level", p.urlLevel);
    }

    [Fact]
    public void MenuShowsTheGamertagAndTheLevel()
    {
        Assert.Contains("userLevel: Lv.4\ngamertag: ana", Play(login));
        // Levels 1 to 3 show their own label, and level 0 shows Lv.4, the same label a fresh login
        // shows.
        foreach ((int level, string label) in new[] { (1, "Lv.1"), (2, "Lv.2"), (3, "Lv.3"), (0, "Lv.4") })
        {
            persiste.u.level = level;
            Assert.Contains("userLevel: " + label, Play("load Menu"));
        }
    }

    [Fact]
    public void NewGameZeroesTheTotalsAndStartsListen1()
    {
        Play(login);
        Persiste p = persiste;
        (p.u.level, p.pl.score, p.pl.attempts, p.pl.timeToSolve) = (3, 50, 2, 9);
        (p.glo.globalScore, p.glo.timeFinish, p.glo.timePlayed) = (180, 7, 9);

        Assert.Contains("Scene loaded: Listen1", Play("press NewGame.LoadLevel1"));
        Assert.Equal((1, 1, 1), (p.u.level, p.pl.level, p.glo.level));
        Assert.Equal((0, 0, 0f), (p.pl.score, p.pl.attempts, p.pl.timeToSolve));
        Assert.Equal((0, 0f, 0f), (p.glo.globalScore, p.glo.timeFinish, p.glo.timePlayed));
    }

    [Fact]
    public void ContinueMatchAndNextLevelFollowTheLevel()
    {
        Play(login);
        // For each level, Menu's continue button, LoadMatch and NextLevel all lead to the scenes
        // of the level stored in the record.
        for (int level = 1; level <= 4; level++)
        {
            persiste.u.level = level;
            Assert.Contains($"Scene loaded: Listen{level}", Play("load Menu\npress LoadLevel.cargarNivel"));
            Assert.Contains($"Scene loaded: Match{level}", Play("press LoadMatch.cargarMatch"));
            Assert.Contains($"Scene loaded: Listen{level}", Play("load ScoreUp\npress NextLevel.cargarNextLevel"));
        }
        // A level past 4 sends NextLevel back to Listen1 and resets the stored level to 1.
        persiste.u.level = 7;
        Assert.Contains("Scene loaded: Listen1", Play("load ScoreDown\npress NextLevel.cargarNextLevel"));
        Assert.Equal(1, persiste.u.level);
    }

    [Fact]
    public void GoMenuReturnsToTheMenu()
    {
        Play(login);
        // The menu's texts are the batch's last lines, with userLevel before gamertag.
        Assert.EndsWith("Scene loaded: Menu\nuserLevel: Lv.4\ngamertag: ana\n", Play("load ScoreUp\npress GoMenu.goToMenu"));
    }

    [Fact]
    public void ATapTogglesTheTappedInstrumentInEachListenScene()
    {
        // Tapping Kick while Batería plays stops Batería first, so only one instrument plays at a
        // time. A second tap on the playing instrument stops it.
        Assert.EndsWith("Batería plays\nBatería stops\nKick plays\nKick stops\n", Play("load Listen1\ntap Batería\ntap Kick\ntap Kick"));
        Assert.False(GameObject.Find("Kick").GetComponent<AudioSource>().isPlaying);
        Assert.EndsWith("CajonPeruano plays\n", Play("load Listen2\ntap CajonPeruano"));
        Assert.EndsWith("Congas plays\n", Play("load Listen3\ntap Congas"));
        Assert.EndsWith("Timbales plays\n", Play("load Listen4\ntap Timbales"));
    }

    [Fact]
    public void EachSoundPlaysItsMappedInstrumentInEachMatchScene()
    {
        Play(login);
        // In Match1, sound 1 plays Bongos and sound 3 plays Batería.
        Assert.EndsWith("Bongos plays\nBongos stops\nBatería plays\nBatería stops\n", Play("load Match1\ntap sound 1\ntap sound 3\ntap sound 3"));
        Assert.EndsWith("CajonPeruano plays\n", Play("load Match2\ntap sound 2"));
        Assert.EndsWith("Gong plays\n", Play("load Match3\ntap sound 1"));
        Assert.EndsWith("Timbales plays\n", Play("load Match4\ntap sound 3"));
    }

    [Fact]
    public void TheTimerCountsTheSecondsOfEachMatchScene()
    {
        // Five seconds is 320 frames of 1/64 second, which add up exactly, so an exact float
        // comparison holds. The Match2 check reads 1.5, not 6.5, because a new Match scene starts
        // its count again.
        Play(login + "\nload Match1\nwait 5");
        Assert.Equal(5f, persiste.tiempo);
        Play("load Match2\nwait 1.5");
        Assert.Equal(1.5f, persiste.tiempo);
    }

    [Fact]
    public void AFailCountsTheTryAndAPassLevelsUpEvenWhenTheUploadFails()
    {
        Play(login + "\npress NewGame.LoadLevel1");
        Persiste p = persiste;

        // Only drop3 differs from answers[0], and the score reads 66. The two waited seconds go to
        // both timeToSolve and timePlayed, the level stays 1, and no upload is tried.
        string fail = Play("load Match1\nwait 2\npick drop1 2\npick drop2 1\npick drop3 2\npress Score1.loadScore");
        Assert.Contains("Scene loaded: ScoreDown\ngamertag: ana\nscoreWhi: 66\nscoreOra: 66", fail);
        Assert.Equal((66, 1, 2f, 2f, 1), (p.pl.score, p.pl.attempts, p.pl.timeToSolve, p.glo.timePlayed, p.u.level));
        Assert.DoesNotContain("Connection refused", fail);

        // The pass sends three uploads, all refused, yet still moves the player to level 2 and
        // resets the per-play totals.
        string pass = Play("press LoadMatch.cargarMatch\nwait 1\n" + answers[0] + "\npress Score1.loadScore");
        Assert.Equal(3, Count(pass, "Connection refused"));
        Assert.Contains("Scene loaded: ScoreUp\ngamertag: ana\nscoreWhi: 100\nscoreOra: 100", pass);
        Assert.Equal((2, 2, 100, 1f, 3f), (p.u.level, p.glo.level, p.glo.globalScore, p.glo.timeFinish, p.glo.timePlayed));
        Assert.Equal((0, 0, 0f, 2, 0f), (p.pl.score, p.pl.attempts, p.pl.timeToSolve, p.pl.level, p.tiempo));

        // Passing levels 2 and 3 leads to ScoreUp and passing level 4 leads to ScoreFinal, while
        // the stored level stops at 4.
        string[] next = { "ScoreUp", "ScoreUp", "ScoreFinal" };
        for (int level = 2; level <= 4; level++)
        {
            Assert.Contains($"Scene loaded: {next[level - 2]}\ngamertag: ana\nscoreWhi: 100", Play($"load Match{level}\nwait 1\n{answers[level - 1]}\npress Score{level}.loadScore"));
            Assert.Equal((Math.Min(level + 1, 4), 0f), (p.u.level, p.pl.timeToSolve));
        }
    }

    [Fact]
    public void APassUploadsThreeBodiesToTheServer()
    {
        // Port 0 lets the system choose a free port; the probe releases it at once so the game
        // server can take it.
        int port = FreePort();
        HttpListener server = GameServer.Start($"http://localhost:{port}/");
        try
        {
            Player.Start($"http://localhost:{port}/");
            string output = Play(login + "\npress NewGame.LoadLevel1\nload Match1\n" + answers[0] + "\npress Score1.loadScore");
            // The bodies are matched exactly, field order included. timeFinish and timePlayed are
            // 0 because no wait ran.
            Assert.Contains("/global {\"id\":0,\"username\":\"ana\",\"globalScore\":100,\"timeFinish\":0,\"timePlayed\":0,\"level\":2}", output);
            Assert.Contains("/plays {\"id\":0,\"username\":\"ana\",\"score\":100,\"attempts\":1,\"timeToSolve\":0,\"level\":1}", output);
            Assert.Contains("/level {\"id\":0,\"name\":null,\"username\":\"ana\",\"country\":null,\"email\":null,\"password\":\"x\",\"level\":2}", output);
            Assert.Equal(3, Count(output, "Form upload complete!"));

            // Under the /wrong/ prefix, the uploads go to /wrong/global and the like, which the
            // server answers with 404. The level-up still happens.
            Player.Start($"http://localhost:{port}/wrong/");
            output = Play(login + "\npress NewGame.LoadLevel1\nload Match1\n" + answers[0] + "\npress Score1.loadScore");
            Assert.Equal(3, Count(output, "HTTP/1.1 404 Not Found"));
            Assert.Contains("Scene loaded: ScoreUp", output);
        }
        finally
        {
            server.Stop();
        }
    }

    static int FreePort()
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    [Fact]
    public void InputFieldsTakeDigitsThroughTheirValidators()
    {
        // The digit validator drops "a". The phone validator formats ten digits and refuses the
        // letter in "12a", leaving "(12".
        string output = Play("load Samples\ntype digits 12a3\ntype phone 1234567890");
        Assert.Contains("digits: 123\n", output);
        Assert.Contains("phone: (123) 456-7890\n", output);
        Assert.EndsWith("phone: (12\n", Play("load Samples\ntype phone 12a"));
    }

    [Fact]
    public void TheDropdownSampleAsksForASelection()
    {
        // Picking an option on the dropdown without a placeholder still yields the selection
        // error, while the dropdown with a placeholder reports its pick.
        Assert.EndsWith("text: Error: Please make a selection\n", Play("load Samples\npick dropdownWithoutPlaceholder 1\npress DropdownSample.OnButtonClick"));
        Assert.EndsWith("text: Selected values:\n1 - 2\n", Play("pick dropdownWithPlaceholder 2\npress DropdownSample.OnButtonClick"));
    }

    [Fact]
    public void ThePlayerLogsWhatGoesWrongAndGoesOn()
    {
        // Loading Menu without a login makes RecuperaUsuario.Start throw, and LoadLevel1 throws as
        // well. Each error is logged, an unknown scene or command is reported, and the final load
        // of Intro still succeeds.
        string output = Play("load Menu\nload Nowhere\nbogus\ntap Gong\npress NewGame.LoadLevel1\nload Intro");
        Assert.Contains("NullReferenceException: Object reference not set to an instance of an object. (in RecuperaUsuario.Start)", output);
        Assert.Contains("Scene 'Nowhere' couldn't be loaded", output);
        Assert.Contains("Unknown command: bogus", output);
        Assert.Contains("Not in this scene: Gong", output);
        Assert.Contains("(in NewGame.LoadLevel1)", output);
        Assert.EndsWith("Scene loaded: Intro\n", output);
    }
}
