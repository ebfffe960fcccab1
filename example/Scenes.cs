/*
 * Builds a scene by name out of plain GameObjects placed with local offsets, some given sphere
 * colliders, rigidbodies or TextMeshes, plus prefab objects registered through Engine.MakePrefab.
 * Each scene first makes the objects its scripts look up by path, then attaches the scripts and
 * fills their public fields with the prefabs. The menus share one camera rig and a row layout of
 * 20-unit spacing. The flight scene and the scores scene use a second rig with the camera one
 * level deeper.
 */
using UnityEngine;

// Les cinq scènes du jeu, construites comme Unity les charge : les objets que les scripts
// cherchent, les scripts attachés là où leur code les attend, les prefabs de leurs champs publics.
// Rien que des objets vides : aucun graphisme.
public static class Scenes
{
    public static void Build(string scene)
    {
        // An unknown name only logs and leaves the scene empty.
        switch (scene)
        {
            case "intro": Intro(); break;
            case "options": Options(); break;
            case "help": Help(); break;
            case "sc1": Sc1(); break;
            case "scores": Scores(); break;
            default: Debug.Log("no scene " + scene); break;
        }
    }

    static GameObject O(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        var g = new GameObject(name);
        // With worldPositionStays false, the x, y and z given below stay local to the parent.
        if (parent != null) g.transform.SetParent(parent.transform, false);
        g.transform.localPosition = new Vector3(x, y, z);
        return g;
    }

    static GameObject Text(string name, GameObject parent, float x = 0, float y = 0, float z = 0)
    {
        var g = O(name, parent, x, y, z);
        g.AddComponent<TextMesh>();
        return g;
    }

    static GameObject Sphere(GameObject g, float radius, bool body = false)
    {
        // The radius is local. The engine scales it by the largest lossy scale axis, so a planet's
        // 0.5 becomes 150 to 300 after the scaling below.
        g.AddComponent<SphereCollider>().radius = radius;
        if (body) g.AddComponent<Rigidbody>();
        return g;
    }

    static GameObject Prefab(string name)
    {
        var g = new GameObject(name);
        Engine.MakePrefab(g);
        return g;
    }

    // un bouton que la caméra des menus voit et touche, avec son surlignage "over" et son texte "tt"
    static GameObject Button(string name, GameObject parent, float x, float y, float z = 100)
    {
        // Buttons sit 100 units ahead of the camera by default, with a radius of 4 to be hit by
        // clicks.
        var b = Sphere(O(name, parent, x, y, z), 4);
        O("over", b);
        Text("tt", b);
        return b;
    }

    // la caméra des menus : /camera_groupe/VRCamera/CCamera (et ses deux yeux VR)
    static GameObject MenuCamera()
    {
        var cg = O("camera_groupe");
        var vr = O("VRCamera", cg);
        // CCamera is created first, and it is the camera Host.Click projects through in the menus.
        foreach (var n in new[] { "CCamera", "LCamera", "RCamera" }) O(n, vr).AddComponent<Camera>();
        return cg;
    }

    static void Intro()
    {
        var cg = MenuCamera();
        var bloct = O("bloct", null, 0, 20, 150);
        foreach (var n in new[] { "pleaseput", "ifyou", "ifyou2", "counter", "welcome" }) Text(n, bloct);
        O("Plane", bloct);
        // bt1 to bt8 run from x -70 to 70 in steps of 20, at y -20.
        for (int i = 1; i <= 8; i++) Button("bt" + i, null, -70 + 20 * (i - 1), -20);
        // The script goes on last, after every object it searches for exists.
        cg.AddComponent<introscript>();
    }

    static void Options()
    {
        var cg = MenuCamera();
        O("bloct", null, 0, 40, 150);
        string[] row1 = { "bt1", "bt2", "bt3", "bt4", "bt5", "bt6", "bt7", "bt8", "bt9", "bt16" };
        // Ten buttons from x -90 to 90, then nine from -80 to 80 and four from -30 to 30 on the
        // rows below.
        for (int i = 0; i < row1.Length; i++) Button(row1[i], null, -90 + 20 * i, 20);
        string[] row2 = { "bt4bm", "bt4b", "bt4bp", "bt5bm", "bt5b", "bt5bp", "bt14bm", "bt14b", "bt14bp" };
        for (int i = 0; i < row2.Length; i++) Button(row2[i], null, -80 + 20 * i, 0);
        string[] row3 = { "bt15bm", "bt15b", "bt15bp", "btsite" };
        for (int i = 0; i < row3.Length; i++) Button(row3[i], null, -30 + 20 * i, -20);
        // Looked up by absolute path, so fond2 becomes a child of the root button bt3.
        O("fond2", GameObject.Find("/bt3"));
        cg.AddComponent<optionscript>();
    }

    static void Help()
    {
        var cg = MenuCamera();
        Button("bt6", null, 0, -20);
        cg.AddComponent<helpscript>();
    }

    // /camera_groupe/VR_Camera avec la caméra de vol VRCamera et ses trois caméras
    static GameObject FlightCamera(out GameObject vrCamera)
    {
        var cg = O("camera_groupe");
        vrCamera = O("VR_Camera", cg);
        var cam = O("VRCamera", vrCamera);
        foreach (var n in new[] { "RCamera", "LCamera", "CCamera" }) O(n, cam).AddComponent<Camera>();
        return cg;
    }

    static void Sc1()
    {
        var cg = FlightCamera(out var vr);
        // The player ship is a child of VR_Camera and moves with it; its rigidbody lets it take
        // part in contacts.
        var ship = Sphere(O("vaisseau2", vr), 1.5f, true);
        O("ombre", O("vaisseau2", ship));
        foreach (var n in new[] { "r1", "r2", "r3", "r4", "pc1", "pc2" }) O(n, ship);
        // cc sits one unit ahead of the ship on z.
        O("cc", ship, 0, 0, 1);

        var fc = O("flatCanvas");
        foreach (var n in new[] { "Cameracanvasg", "Cameracanvasd", "Cameracanvas" }) O(n, fc).AddComponent<Camera>();
        var a = O("a", fc);
        var e = O("e", a);
        foreach (var n in new[] { "ecran2", "ch", "cv", "ch2", "cv2" }) O(n, e);
        O("sphere_1000", a);
        foreach (var n in new[] { "text1", "text2", "text3", "text4", "time_left", "tt10", "tt12", "tt13", "tt14", "power_bricks" }) Text(n, a);
        O("Cube8", a);
        var earth = Text("Earth2", fc, 0, 0, 500);
        O("ui", earth);
        foreach (var n in new[] { "mission", "mission2" }) Text(n, fc, 0, 0, 700);
        foreach (var n in new[] { "uii", "uig", "uid", "trophaut", "tropbas", "tropgauche", "tropdroite" }) O(n, fc);
        var go = O("gameovercontent", fc);
        Text("got", go);
        O("Plane", go);
        var uitText = Text("uit", fc);

        var gros = O("gros_vaisseaux");
        var mere = O("vaisseau_mere2", gros);
        // entree is 100 units ahead of the mothership; fleche and retour are 250 behind it.
        O("entree", mere, 0, 0, 100);
        var fl = O("fleche", mere, 0, 0, -250);
        O("fleche", fl);
        fl.AddComponent<fleche>();
        Sphere(O("retour", mere, 0, 0, -250), 60);
        O("vaisseaumere_interieur", gros);
        // Six targets from x -1500 to 1500 in steps of 600, at y 500 and z 6000, each with a canon
        // 60 units behind. balles treats a hit on any of them as a mission 5 hit and counts the
        // others left.
        for (int i = 1; i <= 6; i++) O("canon", Sphere(O("petits_vaisseauxmere" + i, gros, -1500 + 600 * (i - 1), 500, 6000), 80), 0, 0, -60);

        var planetes = O("planetes");
        for (int i = 1; i <= 23; i++)
        {
            // Planet i lies at angle i·2π/23 on a radius of 2500 + 250·i. For i = 1: r = 2750,
            // height (1 % 3 - 1)·300 = 0.
            float ang = i * 2 * Mathf.PI / 23, r = 2500 + 250 * i;
            var p = Sphere(O("planete" + i, planetes, r * Mathf.Cos(ang), (i % 3 - 1) * 300, r * Mathf.Sin(ang)), 0.5f);
            // The scale cycles 400, 500, 600, 300 with i % 4.
            p.transform.localScale = Vector3.one * (300 + 100 * (i % 4));
        }
        // The satellite that mission 3 shots turn toward the centre.
        Sphere(O("satellite", null, 3000, 0, 3000), 30);
        O("emetteur");
        O("sphere_inversee");

        // les prefabs
        var explosion = Prefab("explosion");
        foreach (var n in new[] { "Plane", "Plane2", "h" }) O(n, explosion);
        explosion.AddComponent<explose>();
        var shield = Sphere(Prefab("planeterouge"), 0.6f / 51);
        // The enemy prefab needs a Rigidbody and ConstantForce because the engine's physics step
        // spins bodies with its torque.
        var ennemi = Sphere(Prefab("vaisseau"), 40, true);
        ennemi.AddComponent<ConstantForce>();
        var vs = ennemi.AddComponent<vaisseau>();
        vs.planeterouge = shield; vs.planeteexplose = Prefab("planete_morte"); vs.vaisexplose = explosion;
        var arme = Shot("arme");
        arme.AddComponent<balles>();
        var arme2 = Shot("arme2");
        arme2.AddComponent<balles2>();
        var hud = Prefab("hud");
        hud.AddComponent<TextMesh>();
        hud.AddComponent<ObjectLabel3d>();

        // uit démarre avant space, pour que les conseils de la mission restent
        uitText.AddComponent<uit>();
        var sp = cg.AddComponent<space>();
        sp.arme = arme; sp.arme2 = arme2; sp.vais = ennemi;
        sp.armeennemi = Shot("armeennemi");
        sp.armeennemi.AddComponent<balles>();
        sp.roche1 = Sphere(Prefab("roche1"), 0.5f); sp.roche2 = Sphere(Prefab("roche2"), 0.5f); sp.roche3 = Sphere(Prefab("roche3"), 0.5f);
        sp.roche4 = Sphere(Prefab("roche4"), 5);
        sp.bonus1 = Bonus("bonus1"); sp.bonus2 = Bonus("bonus2"); sp.bonus3 = Bonus("bonus3");
        sp.powerr = Sphere(Prefab("power"), 15);
        var mp = cg.AddComponent<multiplay>();
        mp.arme = arme; mp.arme2 = arme2; mp.vaisexplose = explosion; mp.hud = hud; mp.vais = Prefab("autre_joueur");
        cg.AddComponent<AudioSource>();

        vr.AddComponent<VRCamera>();
        vr.AddComponent<touch>();
        // Only touch steers at first; the two other steering scripts start disabled.
        vr.AddComponent<Touch2>().enabled = false;
        vr.AddComponent<Touch3>().enabled = false;
        ship.AddComponent<monvaisseau>().vaisexplose = explosion;
        earth.AddComponent<ObjectLabel3d>();
    }

    /// <summary>
    /// A shot needs a Rigidbody: contacts are only tested for pairs with a body, and balles reads
    /// its velocity each fixed step.
    /// </summary>
    static GameObject Shot(string name) => Sphere(Prefab(name), 3, true);

    static GameObject Bonus(string name)
    {
        var b = Sphere(Prefab(name), 20);
        b.AddComponent<haloss>();
        return b;
    }

    static void Scores()
    {
        var cg = FlightCamera(out var vr);
        vr.AddComponent<VRCamera>();
        vr.AddComponent<touch>();
        var fc = O("flatCanvas", null, 0, 0, -50);
        foreach (var n in new[] { "Cameracanvasg", "Cameracanvasd", "Cameracanvas" }) O(n, fc, 80, 38, 0).AddComponent<Camera>();
        var e = O("e", fc);
        foreach (var n in new[] { "ch", "cv", "ch2", "cv2", "ecran2" }) O(n, e);
        O("sphere_1000", fc);
        Text("counter", fc, 80, 50, 50);
        Sphere(O("bt1", fc, 72, 30, 50), 2);
        Sphere(O("bt2", fc, 88, 30, 50), 2);
        // One score row prefab with three texts and cb, handed to camerahighscores to copy.
        var row = Prefab("score");
        foreach (var n in new[] { "t1", "t2", "t3" }) Text(n, row);
        O("cb", row);
        cg.AddComponent<camerahighscores>().scores = row;
        cg.AddComponent<sendinfos>();
    }
}
