using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Les scripts partagent des statiques : un test à la fois.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Les tests jouent le jeu comme l'hôte le joint : ses scènes, ses images.
static class Play
{
    public static void Start(string scene, params (string key, int value)[] prefs)
    {
        Engine.log = TextWriter.Null;
        PlayerPrefs.DeleteAll();
        foreach (var (k, v) in prefs) PlayerPrefs.SetInt(k, v);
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
        for (int i = 0; i < 600 && space.cpt11 == 0; i++) Engine.Frame();
        Assert.Equal(1, space.cpt11);
    }

    // place le vaisseau du joueur sur cet objet
    public static void FlyInto(GameObject target)
    {
        var groupe = Find("/camera_groupe").transform;
        groupe.position += target.transform.position - Ship.position;
    }
}
