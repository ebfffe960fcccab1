using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using UnityEngine;
using Xunit;

// Les scripts partagent des statiques : un test à la fois.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Les tests jouent le jeu comme l'hôte le joint : ses scènes, ses images.
static class Play
{
    // aucun serveur ne répond : le proxy est un port fermé de cette machine
    public static readonly IWebProxy NoServer = new WebProxy("http://127.0.0.1:9");
    /// <summary>
    /// TestServer swaps this and Dispose puts it back, but Start copies it into
    /// HttpClient.DefaultProxy, so a TestServer must exist before Play.Start for the game to reach
    /// it.
    /// </summary>
    public static IWebProxy Proxy = NoServer;

    public static void Start(string scene, params (string key, object value)[] prefs)
    {
        Engine.log = TextWriter.Null;
        HttpClient.DefaultProxy = Proxy;
        PlayerPrefs.DeleteAll();
        foreach (var (k, v) in prefs)
            if (v is string s) PlayerPrefs.SetString(k, s); else PlayerPrefs.SetInt(k, (int)v);
        // A fixed seed makes every run draw the same random sequence.
        UnityEngine.Random.InitState(7);
        Host.Start(scene);
    }

    public static void Frames(int n) => Engine.Frames(n);

    public static GameObject Find(string path) => GameObject.Find(path);

    public static string Text(string path) => Find(path).GetComponent<TextMesh>().text;

    public static GameObject[] Named(string prefix) => Engine.Live().Where(g => g.name.StartsWith(prefix)).ToArray();

    public static space Space => Find("/camera_groupe").GetComponent<space>();
    public static Transform Cam => Find("/camera_groupe/VR_Camera/VRCamera").transform;
    public static Transform Ship => Find("/camera_groupe/VR_Camera/vaisseau2").transform;

    // jusqu'à la fin du décollage
    public static void TakeOff()
    {
        // Waits at most 600 frames; the assertion fails the test if takeoff has not finished by
        // then.
        for (int i = 0; i < 600 && space.cpt11 == 0; i++) Engine.Frame();
        Assert.Equal(1, space.cpt11);
    }

    // place le vaisseau du joueur sur cet objet
    public static void FlyInto(GameObject target)
    {
        var groupe = Find("/camera_groupe").transform;
        // Moves the whole group by the offset from the ship to the target, so the ship lands on
        // the target and the camera keeps its place relative to it.
        groupe.position += target.transform.position - Ship.position;
    }
}

// Le stand-in des serveurs, sur un port libre de cette machine, que le WWW du jeu joint par le proxy
sealed class TestServer : System.IDisposable
{
    public readonly GameServer server;
    readonly HttpClient client;

    public TestServer()
    {
        // Port 0 lets the system choose a free port; the listener is stopped only to free that
        // port for GameServer.
        var l = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        server = new GameServer(port);
        server.Start();
        Play.Proxy = new WebProxy("http://127.0.0.1:" + port);
        client = new HttpClient(new HttpClientHandler { Proxy = Play.Proxy });
    }

    // ce qu'un autre joueur demande au serveur
    public string Ask(string fileAndQuery) => client.GetStringAsync("http://www.gameserver.example/spacexhunter/" + fileAndQuery).Result;

    public void Dispose()
    {
        server.Stop();
        // Later tests that create no TestServer reach the closed port again.
        Play.Proxy = Play.NoServer;
    }
}
