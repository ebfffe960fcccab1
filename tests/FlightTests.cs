/*
 * Checks flight in scene sc1: each test starts the scene with the prefs it needs through
 * Play.Start, waits out the takeoff, then holds inputs or spawns prefabs taken from the space
 * component, and checks its statics, PlayerPrefs and texts after set numbers of frames. Shoot
 * launches a projectile without the fire button, so the ship's aim plays no part in what it hits.
 */
using UnityEngine;
using Xunit;

// Ce que font les classes du jeu qui manquaient, dans le vol (sc1)
public class FlightTests
{
    /// <summary>
    /// The ar prefix lets Play.Named("ar") find it like the game's shots, and its speed of 750
    /// along the normalized direction is set on the Rigidbody directly.
    /// </summary>
    static GameObject Shoot(Vector3 from, Vector3 direction)
    {
        var shot = (GameObject)Object.Instantiate(Play.Space.arme, from, Quaternion.LookRotation(direction));
        shot.name = "ar_test";
        shot.GetComponent<Rigidbody>().velocity = direction.normalized * 750;
        return shot;
    }

    [Fact]
    public void PlayersShotDestroysAnEnemyShipAndScores()
    {
        Play.Start("sc1", ("mission", 2));
        Play.TakeOff();
        var cc = Play.Find("/camera_groupe/VR_Camera/vaisseau2/cc").transform;
        // Placed 150 units ahead of the ship's cc child along the camera's forward, where the
        // shots fired over the next 30 frames meet it.
        var enemy = (GameObject)Object.Instantiate(Play.Space.vais, cc.position + Play.Cam.forward * 150, Quaternion.identity);
        enemy.name = "db999";
        int score = space.score;
        Input.SetMouseButton(true);
        Play.Frames(30);
        Assert.True(enemy == null);
        Assert.Equal(1, space.hits);
        Assert.Equal("1", Play.Text("/flatCanvas/a/text3"));
        Assert.True(space.score >= score + 10000);
        Assert.Equal(1, space.hitbymoi);
        Assert.Contains(uit.texteaafficher, uit.tt);
    }

    [Fact]
    public void ShotFiredBySpaceFliesAwayFromTheCameraAhead()
    {
        Play.Start("sc1");
        Play.TakeOff();
        Input.SetMouseButton(true);
        Play.Frames(6);
        var shot = Play.Named("ar")[0].transform;
        // Distance from the camera along its forward axis; the shot must gain over 40 units of it
        // in five frames and be ahead of the ship, then be gone within 300 frames once firing
        // stops.
        float ahead(Transform t) => Vector3.Dot(t.position - Play.Cam.position, Play.Cam.forward);
        float before = ahead(shot);
        Play.Frames(5);
        Assert.True(ahead(shot) > before + 40);
        Assert.True(ahead(shot) > ahead(Play.Ship));
        Input.SetMouseButton(false);
        Play.Frames(300);
        Assert.True(shot == null);
    }

    [Fact]
    public void ShotsTurnTheSatellitesFaceToTheSun()
    {
        Play.Start("sc1", ("mission", 3));
        Play.TakeOff();
        var sat = Play.Find("/satellite").transform;
        // Unit vector toward the world origin, taken here as the sun's side; each shot starts 60
        // units beyond the satellite and flies back through it.
        var toSun = -sat.position.normalized;
        for (int i = 0; i < 8 && space.missionok == 0; i++)
        {
            var shot = Shoot(sat.position - toSun * 60, toSun);
            Play.Frames(10);
            Assert.True(shot == null);
            // A single shot must not be enough; the loop stops as soon as missionok is set, after
            // at most eight shots.
            if (i == 0) Assert.Equal(0, space.missionok);
        }
        Assert.Equal(1, space.missionok);
        Assert.True(Vector3.Angle(sat.forward, toSun) < 5);
    }

    [Fact]
    public void DestroyingTheSixCruisersCompletesMission5()
    {
        Play.Start("sc1", ("mission", 5));
        Play.TakeOff();
        // Each cruiser is hit from 120 units behind along +z; the mission pref stays 5 until the
        // sixth is gone, then becomes 6.
        for (int i = 1; i <= 6; i++)
        {
            var cruiser = Play.Find("/gros_vaisseaux/petits_vaisseauxmere" + i).transform;
            Shoot(cruiser.position - Vector3.forward * 120, Vector3.forward);
            Play.Frames(10);
            Assert.True(Play.Find("/gros_vaisseaux/petits_vaisseauxmere" + i) == null);
            Assert.Equal(i < 6 ? 5 : 6, PlayerPrefs.GetInt("mission", 0));
        }
        Assert.Equal(1, space.finencours);
    }

    [Fact]
    public void WonMission4MovesOnAfterItsCountdown()
    {
        Play.Start("sc1", ("mission", 4));
        Play.TakeOff();
        foreach (var db in Play.Named("db")) Object.Destroy(db);
        space.oknvvaisseau = 0;
        Play.Space.cpt2 = 7001;
        var old = Play.Find("/camera_groupe");
        Play.Frames(2);
        Assert.Equal(5, PlayerPrefs.GetInt("mission", 0));
        Assert.StartsWith("Mission 4\n\n", Play.Text("/flatCanvas/mission"));
        Play.Frames(1200);
        Assert.True(old == null);
        Assert.Equal("sc1", Engine.scene);
        Assert.Equal(5, space.mission);
    }

    [Fact]
    public void ObjectLabelFollowsItsTarget()
    {
        Play.Start("sc1", ("mission", 1));
        Play.TakeOff();
        var cam = Play.Find("/camera_groupe/VR_Camera/VRCamera/CCamera").GetComponent<Camera>();
        var label = Play.Find("/flatCanvas/Earth2").transform;
        var target = Play.Find("/pow1").transform;
        // Checked twice, 40 frames apart, so the label must keep matching its target in viewport
        // coordinates, to three decimals, as the flight goes on.
        for (int k = 0; k < 2; k++)
        {
            Play.Frames(40);
            Vector3 a = cam.WorldToViewportPoint(label.position), b = cam.WorldToViewportPoint(target.position);
            Assert.Equal(b.x, a.x, 3);
            Assert.Equal(b.y, a.y, 3);
        }
    }

    static Vector3 Aim => Play.Cam.localRotation * Vector3.forward;

    [Theory]
    [InlineData(0, -1)]
    [InlineData(1, 1)]
    public void Touch2TurnsTheFlightCameraAndFires(int invertx, int side)
    {
        Play.Start("sc1", ("uion", 1), ("invertx", invertx));
        Play.TakeOff();
        Assert.True(Play.Find("/flatCanvas/uig") != null);
        Input.SetMouseButton(true);
        // A touch at x 100 turns the aim to negative x with invertx 0 and to positive x with
        // invertx 1, leaving appuie at 0; a touch at x 1000 sets it to 1 and ending the touch
        // clears it.
        Input.SetTouch(100, 360);
        Play.Frames(20);
        Assert.True(Aim.x * side > 0.05f);
        Assert.Equal(0, space.appuie);
        Input.SetTouch(1000, 360);
        Play.Frames(1);
        Assert.Equal(1, space.appuie);
        Input.EndTouch();
        Play.Frames(1);
        Assert.Equal(0, space.appuie);
    }

    [Fact]
    public void Touch3TurnsTheFlightCameraWithTheStick()
    {
        Play.Start("sc1", ("gamepadfl", 1));
        Play.TakeOff();
        Input.SetAxis("Horizontal", 1);
        Play.Frames(20);
        Assert.True(Aim.x > 0.05f);
        Input.SetAxis("Horizontal", 0);
        Input.SetAxis("Vertical", 1);
        float y = Aim.y;
        Play.Frames(20);
        Assert.True(Aim.y < y - 0.05f);
    }
}
