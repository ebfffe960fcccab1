/*
 * Plays the intro, options, help, sc1 and scores scenes through Host like a player: button clicks
 * by name, tilt through Input.acceleration, held mouse, touch or joystick buttons; it then checks
 * PlayerPrefs, the loaded scene, texts and space statics. No TestServer is opened, so Play.Proxy
 * stays on the closed port and the game's requests get no answer. Several tests move the ship with
 * Play.FlyInto rather than steering it, so only the pickup or crash is under test.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Les cinq scènes, jouées par l'hôte comme un joueur : clics, inclinaison, tirs
public class SceneTests
{
    [Fact]
    public void IntroWelcomesANewPlayerThenWelcomesHimBack()
    {
        // Play.Start wipes the prefs, so the intro makes up a name of two capitalized words; the
        // second start skips Play.Start, keeps that name and must greet the player back.
        Play.Start("intro");
        string name = PlayerPrefs.GetString("nomjoueur", "");
        Assert.Matches("^[A-Z].* [A-Z]", name);
        Assert.Equal("WELCOME \n" + name, Play.Text("/bloct/welcome"));
        Host.Start("intro");
        Assert.Equal("WELCOME BACK\n" + name, Play.Text("/bloct/welcome"));
    }

    [Theory]
    [InlineData("bt1", "options")]
    [InlineData("bt3", "help")]
    [InlineData("bt5", "sc1")]
    public void IntroButtonsLoadTheirScenes(string button, string scene)
    {
        Play.Start("intro");
        Assert.True(Host.Click(button));
        Assert.Equal(scene, Engine.scene);
    }

    [Fact]
    public void IntroBt2TurnsVrOnAndOff()
    {
        Play.Start("intro");
        // The first click turns VR on, which hides bt5 and shows the counter; a second click turns
        // it off and brings bt5 back.
        Host.Click("bt2");
        Assert.Equal(1, PlayerPrefs.GetInt("VR", 0));
        Assert.True(Play.Find("/bt5") == null);
        Assert.True(Play.Find("/bloct/counter") != null);
        Host.Click("bt2");
        Assert.Equal(0, PlayerPrefs.GetInt("VR", 1));
        Assert.True(Play.Find("/bt5") != null);
    }

    [Fact]
    public void OptionsKeepAToggleAndAStepperWithin1To9()
    {
        Play.Start("options");
        // viewtips then reads 0 despite a default of 1, so the click wrote it. The smoothing
        // stepper is clamped: six plus clicks end on 9 and ten minus clicks end on 1.
        Host.Click("bt7");
        Assert.Equal(0, PlayerPrefs.GetInt("viewtips", 1));
        for (int i = 0; i < 6; i++) Host.Click("bt14bp");
        Assert.Equal(9, PlayerPrefs.GetInt("sensi", 0));
        Assert.Equal("SMOOTHING\n9", Play.Text("/bt14b/tt"));
        for (int i = 0; i < 10; i++) Host.Click("bt14bm");
        Assert.Equal(1, PlayerPrefs.GetInt("sensi", 0));
        Host.Click("bt8");
        Assert.Equal("intro", Engine.scene);
    }

    [Fact]
    public void HelpBt6GoesBackToIntro()
    {
        Play.Start("help");
        Host.Click("bt6");
        Assert.Equal("intro", Engine.scene);
    }

    [Fact]
    public void EachMissionSetsUpItsTextAndTips()
    {
        // Each mission from 1 to 6, from fresh prefs, must show its own title, and tips 9 to 12
        // must all be filled.
        for (int m = 1; m <= 6; m++)
        {
            Play.Start("sc1", ("mission", m));
            Assert.StartsWith("Mission " + m, Play.Text("/flatCanvas/mission"));
            Assert.StartsWith("Mission " + m, uit.texteaafficher);
            Assert.All(uit.tp.Skip(9).Take(4), tip => Assert.NotEqual("", tip));
        }
    }

    [Fact]
    public void TakeOffThenTiltTurnsAndPressFires()
    {
        Play.Start("sc1");
        // z at -1 is the upright pose held through takeoff; an x of 0.4 must then turn the group
        // to positive x within 60 frames, with no shot until the button is pressed.
        Input.acceleration = new Vector3(0, 0, -1);
        Play.TakeOff();
        var groupe = Play.Find("/camera_groupe").transform;
        Input.acceleration = new Vector3(0.4f, 0, -1);
        Play.Frames(60);
        Assert.True(groupe.forward.x > 0.1f);
        Assert.Empty(Play.Named("ar"));
        Input.SetMouseButton(true);
        Play.Frames(10);
        Assert.NotEmpty(Play.Named("ar"));
        // le téléphone mis à plat en vol : les avertissements s'affichent, puis s'effacent
        Input.acceleration = new Vector3(0, 0, 0.3f);
        Play.Frames(10);
        Assert.True(Play.Find("/flatCanvas/trophaut") != null);
        Input.acceleration = new Vector3(0, 0, -1);
        Play.Frames(10);
        Assert.True(Play.Find("/flatCanvas/trophaut") == null);
    }

    [Fact]
    public void VrFlightFollowsTheHeadWithALowSensitivity()
    {
        Play.Start("sc1", ("VR", 1), ("sensi", 2));
        Play.TakeOff();
        var groupe = Play.Find("/camera_groupe").transform;
        // Only the head camera turns, by 10 degrees of yaw, yet the group must follow within 30
        // frames.
        Play.Cam.localRotation = Quaternion.Euler(0, 10, 0);
        Play.Frames(30);
        Assert.True(groupe.forward.x > 0.1f);
    }

    [Fact]
    public void GamepadFireButtonFiresWhileHeld()
    {
        Play.Start("sc1", ("isgamepad", 1), ("uion", 1));
        Play.TakeOff();
        // Names are taken after 60 and 120 frames: new ones in the second set show that a held
        // button keeps firing, and the set seen one frame after release must gain no new name.
        string[] shots() => Play.Named("ar").Select(g => g.name).ToArray();
        Host.Command("press joystick 1 button 0");
        Play.Frames(60);
        var first = shots();
        Play.Frames(60);
        Assert.NotEmpty(first);
        Assert.NotEmpty(shots().Except(first));
        Host.Command("release joystick 1 button 0");
        Play.Frames(1);
        var last = shots();
        Play.Frames(60);
        Assert.Empty(shots().Except(last));
    }

    [Fact]
    public void EnemyShipsAppearAndOneLandedDestroysItsPlanet()
    {
        Play.Start("sc1");
        // le vol laissé seul : un vaisseau ennemi se pose de lui-même, puis son compte à rebours brûle la planète
        bool landed = false;
        // At most 18240 frames while all 23 planets stand, noting whether any enemy ever had vol
        // at 0.
        for (int i = 0; i < 18240 && space.planets == 23; i++)
        {
            Play.Frames(1);
            landed |= Play.Named("db").Any(g => g.GetComponent<vaisseau>().vol == 0);
        }
        Assert.True(landed);
        Assert.Equal(22, space.planets);
        Assert.Equal("22", Play.Text("/flatCanvas/a/tt12"));
        Assert.Equal(22, Enumerable.Range(1, 23).Count(i => Play.Find("/planetes/planete" + i) != null));
    }

    static vaisseau Enemy(float z)
    {
        var g = (GameObject)Object.Instantiate(Play.Space.vais, new Vector3(0, 20000, z), Quaternion.identity);
        // Names follow z: 0, 1000 and 2000 give db900, db901 and db902. The ship count is raised
        // by hand, and the end of the test expects it to drop from 3 to 1.
        g.name = "db" + (900 + z / 1000);
        space.nbvaisseaux++;
        return g.GetComponent<vaisseau>();
    }

    [Fact]
    public void EnemyShipsLandOnPlanetsAndOnTheirShields()
    {
        Play.Start("sc1");
        Play.Frames(2);
        // Spawning is held off by the counters as set here and the ships already present are
        // removed, so only the three ships made below take part.
        space.oknvvaisseau = 0;
        Play.Space.cpt2 = 100000;
        foreach (var db in Play.Named("db")) Object.Destroy(db);
        Play.Frames(1);
        var a = Play.Find("/planetes/planete4").transform;
        var b = Play.Find("/planetes/planete7").transform;
        // deux vaisseaux nés ensemble se posent ensemble, chacun sur sa planète : chacun son bouclier
        vaisseau s1 = Enemy(0), s2 = Enemy(1000);
        Play.Frames(5);
        s1.transform.position = a.position;
        s2.transform.position = b.position;
        Play.Frames(1);
        Assert.Equal(0, s1.vol + s2.vol);
        // Each landed ship's shield sits on its planet, at the same index as the planet's name.
        Assert.Equal(a.position, space.planetesr[4].transform.position);
        Assert.Equal(b.position, space.planetesr[7].transform.position);
        // un troisième se pose sur le bouclier de b, sans toucher la planète : son compte à rebours la brûle
        var s3 = Enemy(2000);
        Play.Frames(1);
        s3.transform.position = b.position + Vector3.up * (0.55f * b.localScale.x + 40);
        Play.Frames(2);
        Assert.True(s3 != null);
        Assert.Equal(0, s3.vol);
        s3.timeto = 2;
        Play.Frames(3);
        Assert.True(Play.Find("/planetes/planete7") == null);
        Assert.Null(space.planetesr[7]);
        Assert.Equal(22, space.planets);
        // le vaisseau posé sur b n'a plus de planète : lui et s3 partis, il reste s1
        Assert.True(s2 == null);
        Assert.Equal(1, space.nbvaisseaux);
        Assert.Equal("1", Play.Text("/flatCanvas/a/text4"));
    }

    [Fact]
    public void BonusesTakeEffect()
    {
        Play.Start("sc1");
        Play.TakeOff();
        // Flying into each bonus applies it: bonus1 makes later shots carry balles2, bonus2 sets
        // vitessemax to 32, and bonus3 removes every enemy, including the three placed at z 500,
        // 1000 and 1500 as db101 to db103.
        Play.FlyInto(Play.Find("bonus1-1"));
        Play.Frames(2);
        Input.SetMouseButton(true);
        Play.Frames(6);
        Assert.NotNull(Play.Named("ar")[0].GetComponent<balles2>());
        Play.FlyInto(Play.Find("bonus2-1"));
        Play.Frames(2);
        Assert.Equal(32, Play.Space.vitessemax);
        for (int i = 1; i <= 3; i++) Object.Instantiate(Play.Space.vais, new Vector3(0, 0, 500 * i), Quaternion.identity).name = "db" + (100 + i);
        Play.FlyInto(Play.Find("bonus3-1"));
        Play.Frames(2);
        Assert.Empty(Play.Named("db"));
    }

    [Fact]
    public void Mission1PowerBricksThenTheGatewayCompleteIt()
    {
        Play.Start("sc1", ("mission", 1));
        Play.TakeOff();
        // Each brick adds one to tt13; the gateway on vaisseau_mere2 then sets the mission pref to
        // 2, and 1200 frames later sc1 runs mission 2.
        for (int i = 1; i <= 3; i++)
        {
            Play.FlyInto(Play.Find("/pow" + i));
            Play.Frames(2);
            Assert.Equal("" + i, Play.Text("/flatCanvas/a/tt13"));
        }
        Play.FlyInto(Play.Find("/gros_vaisseaux/vaisseau_mere2/retour"));
        Play.Frames(2);
        Assert.Equal(2, PlayerPrefs.GetInt("mission", 0));
        Play.Frames(1200);
        Assert.Equal("sc1", Engine.scene);
        Assert.Equal(2, space.mission);
    }

    [Fact]
    public void CrashIntoAPlanetEndsInTheScoresScene()
    {
        Play.Start("sc1");
        Play.TakeOff();
        Play.FlyInto(Play.Find("/planetes/planete5"));
        Play.Frames(2);
        Assert.Equal(1, space.finencours);
        // The score read right after the crash must be the one on the sixth row of the scores
        // scene.
        int score = space.score;
        Play.Frames(600);
        Assert.Equal("scores", Engine.scene);
        Assert.Equal("" + score, Play.Text("/flatCanvas/sc6/t2"));
    }

    [Fact]
    public void ScoresWithoutServerShowThePlayersRowAndBt2PlaysAgain()
    {
        // With no server answering, the sixth row shows the name, score and mission passed in the
        // prefs.
        Play.Start("scores", ("nomjoueur", "ACE PILOT"), ("newscore", 4321), ("mission", 3));
        Play.Frames(2);
        Assert.Equal("ACE PILOT", Play.Text("/flatCanvas/sc6/t1"));
        Assert.Equal("4321", Play.Text("/flatCanvas/sc6/t2"));
        Assert.Equal("3", Play.Text("/flatCanvas/sc6/t3"));
        Host.Click("bt2");
        Assert.Equal("sc1", Engine.scene);
    }
}
