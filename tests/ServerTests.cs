using UnityEngine;
using Xunit;

// Le jeu et le stand-in de ses serveurs : menu, multijoueur, meilleurs scores, rapports
public class ServerTests
{
    [Fact]
    public void IntroWithServerShowsPlayersAndTurnsMultiplayerOn()
    {
        using var srv = new TestServer();
        // BOB joins and reports a position, so the server holds one player still in play.
        srv.Ask("jd.php?nom=BOB");
        srv.Ask("j.php?t=0&s=1&id=1&nom=BOB&pos=1|2|3|1|0|0|0");
        Play.Start("intro");
        Play.Frames(3);
        Assert.True(Play.Find("/bt7") != null);
        Assert.StartsWith("1 P\n", Play.Text("/bt8/tt"));
        Host.Click("bt7");
        Assert.Equal(1, PlayerPrefs.GetInt("multi", 0));
    }

    [Fact]
    public void MultiplayerShowsAnotherPlayerHisShotsAndWhoKilledHim()
    {
        using var srv = new TestServer();
        Play.Start("sc1", ("multi", 1), ("nomjoueur", "ACE"));
        Play.Frames(5);
        Assert.Equal("2|1", srv.Ask("jd.php?nom=BOB"));
        // The first three pos fields are x, y and z, as the locale test shows; the game must then
        // show BOB as vm2.
        srv.Ask("j.php?t=0&s=1&id=2&nom=BOB&pos=0|0|5000|1|0|0|0");
        Play.Frames(40);
        Assert.True(Play.Find("vm2") != null);
        Assert.Equal("BOB", Play.Text("/flatCanvas/h2"));
        // A shot from id 2 must reach the game as a ta object whose tuepar names BOB.
        srv.Ask("t.php?s=1&id=2&pos=1|0|0|5000|1|0|0|0");
        Play.Frames(40);
        Assert.Equal(2, Play.Named("ta")[0].GetComponent<balles>().tuepar);
        int score = space.score;
        // A pos starting with fin ends BOB's run, and fin|1 names the game's id 1, so the game
        // counts the kill.
        srv.Ask("j.php?t=1&s=1&id=2&nom=BOB&pos=fin|1");
        Play.Frames(40);
        Assert.Equal("YOU KILLED\nBOB", uit.texteaafficher);
        Assert.True(space.score >= score + 50000);
        Assert.True(Play.Find("vm2") == null);
    }

    [Fact]
    public void MultiplayerReadsAndSendsPositionsWithADotWhateverTheLocale()
    {
        using var srv = new TestServer();
        Play.Start("sc1", ("multi", 1));
        // un téléphone réglé sur une langue à virgule décimale (le prochain Play.Start remet la culture invariante)
        var comma = (System.Globalization.CultureInfo)System.Globalization.CultureInfo.InvariantCulture.Clone();
        comma.NumberFormat.NumberDecimalSeparator = ",";
        comma.NumberFormat.NumberGroupSeparator = ".";
        System.Globalization.CultureInfo.CurrentCulture = comma;
        Play.Frames(5);
        srv.Ask("jd.php?nom=BOB");
        srv.Ask("j.php?t=0&s=1&id=2&nom=BOB&pos=0.5|0|5000.5|1|0|0|0");
        Play.TakeOff();
        Assert.Equal(new Vector3(0.5f, 0, 5000.5f), Play.Find("vm2").transform.position);
        // heard grows on the listener thread under a lock on the server, so reading it takes the
        // same lock; every pos the game sent as id 1 must use dots.
        lock (srv.server)
            Assert.All(srv.server.heard.FindAll(h => h.StartsWith("j.php") && h.Contains("id=1&")), h => Assert.DoesNotContain(",", h.Substring(h.IndexOf("pos="))));
    }

    [Fact]
    public void APlayerWhoStopsAskingDisappears()
    {
        using var srv = new TestServer();
        Play.Start("sc1", ("multi", 1));
        Play.Frames(5);
        srv.Ask("jd.php?nom=BOB");
        srv.Ask("j.php?t=0&s=1&id=2&nom=BOB&pos=0|0|5000|1|0|0|0");
        Play.Frames(40);
        Assert.True(Play.Find("vm2") != null);
        Assert.Equal("2", srv.Ask("t2.php"));
        // BOB se tait ; le jeu demande toutes les 0,3 s
        var until = System.DateTime.UtcNow.AddSeconds(6);
        while (System.DateTime.UtcNow < until) { Play.Frames(18); System.Threading.Thread.Sleep(300); }
        Assert.Equal("BOB\ndisappeared", uit.texteaafficher);
        Assert.True(Play.Find("vm2") == null);
        Assert.Equal("1", srv.Ask("t2.php"));
    }

    [Fact]
    public void MultiplayerHitByAnotherPlayersShotTellsTheServerWhoKilled()
    {
        using var srv = new TestServer();
        Play.Start("sc1", ("multi", 1));
        Play.Frames(5);
        Assert.Equal("2|1", srv.Ask("jd.php?nom=BOB"));
        srv.Ask("j.php?t=0&s=1&id=2&nom=BOB&pos=0|0|-5000|1|0|0|0");
        Play.TakeOff();
        srv.Ask("t.php?s=1&id=2&pos=1|0|0|-5000|1|0|0|0");
        for (int i = 0; i < 40 && Play.Named("ta").Length == 0; i++) Play.Frames(1);
        Play.Named("ta")[0].transform.position = Play.Ship.position;
        Play.Frames(40);
        Assert.Equal(2, space.tuepar);
        // The game's record comes back as id 1 with pos fin|2, naming BOB as its killer.
        Assert.Contains("1|fin|2", srv.Ask("j.php?t=1&s=1&id=2&nom=BOB&pos=0|0|-5000|1|0|0|0"));
    }

    [Fact]
    public void MultiplayerWithoutServerShowsANetworkError()
    {
        Play.Start("sc1", ("multi", 1));
        Play.Frames(30);
        Assert.StartsWith("NETWORK S ERROR", uit.texteaafficher);
        Assert.Equal(1, space.onerr);
    }

    [Fact]
    public void HighScoresShowTheFiveBestTheVrMarkAndThePlayersOwnRow()
    {
        using var srv = new TestServer();
        string[] names = { "A", "B", "C", "D", "E", "F" };
        for (int i = 0; i < 6; i++)
        {
            // Scores from 600 down to 100 are sent in turn and the server answers with the five
            // best, so row i holds A to E with 700 minus 100 times i; only C, sent with VR, has
            // the cb mark, and F's 100 shows on the sixth row.
            Play.Start("scores", ("nomjoueur", names[i]), ("newscore", 600 - 100 * i), ("mission", 2), ("VR", i == 2 ? 1 : 0));
            Play.Frames(70);
        }
        for (int i = 1; i <= 5; i++)
        {
            Assert.Equal(names[i - 1], Play.Text("/flatCanvas/sc" + i + "/t1"));
            Assert.Equal("" + (700 - 100 * i), Play.Text("/flatCanvas/sc" + i + "/t2"));
            Assert.Equal(i == 3, Play.Find("/flatCanvas/sc" + i + "/cb") != null);
        }
        Assert.Equal("F", Play.Text("/flatCanvas/sc6/t1"));
        Assert.Equal("100", Play.Text("/flatCanvas/sc6/t2"));
    }

    [Fact]
    public void ScoresReportReachesTheServerAndRecordsNoScore()
    {
        using var srv = new TestServer();
        Play.Start("scores", ("nomjoueur", "ZED"));
        Play.Frames(70);
        Assert.Contains(srv.server.heard, h => h.StartsWith("scores.php") && h.Contains("newscore=-1") && h.Contains("nomjoueur=ZED"));
        // No newscore above 0 was stored, so each of the five rows comes back as four empty
        // fields.
        Assert.StartsWith("||||", srv.Ask("scores.php?newscore=0"));
    }
}
