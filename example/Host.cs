/*
 * Runs the game from outside: Start resets the engine, installs Scenes.Build as its scene loader,
 * loads a scene and runs one frame. Command splits a typed line into words, acts on the first one
 * through Engine and Input, and returns the lines to print. Show returns the scene name, then
 * every live object whose TextMesh holds text, by full path. Click returns false when the target
 * or a camera to project through is missing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

// Ce que fait l'hôte : démarrer une scène, faire tourner les images, jouer les commandes tapées
// et montrer les textes à l'écran.
public static class Host
{
    public static void Start(string scene)
    {
        Engine.Reset();
        Engine.sceneLoader = Scenes.Build;
        Engine.LoadScene(scene);
        Engine.Frame();
    }

    // appuie puis relâche la souris sur l'objet, vu de la caméra qui clique dans cette scène
    public static bool Click(string name)
    {
        var target = GameObject.Find(name);
        // The menu camera comes first; in the flight scene the flat canvas camera is used instead.
        var cam = GameObject.Find("/camera_groupe/VRCamera/CCamera") ?? GameObject.Find("/flatCanvas/Cameracanvas");
        if (target == null || cam == null) return false;
        Input.mousePosition = cam.GetComponent<Camera>().WorldToScreenPoint(target.transform.position);
        Input.SetMouseButton(true);
        // Press and release each get their own frame, so a script polling the button sees it down
        // for one frame before it comes up.
        Engine.Frame();
        Input.SetMouseButton(false);
        Engine.Frame();
        return true;
    }

    public static IEnumerable<string> Show()
    {
        yield return "scene " + Engine.scene;
        foreach (var g in Engine.Live())
            if (g.TryGetComponent<TextMesh>(out var t) && t.text != string.Empty)
                yield return Path(g.transform) + ": " + t.text.Replace("\n", "\\n");
    }

    /// <summary>
    /// Recursion up the parents gives the absolute form Find walks, e.g.
    /// /camera_groupe/VRCamera/CCamera.
    /// </summary>
    static string Path(Transform t) => (t.parent == null ? "" : Path(t.parent)) + "/" + t.gameObject.name;

    static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    // une commande tapée ; renvoie ce qu'elle affiche
    public static IEnumerable<string> Command(string line)
    {
        var w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return Array.Empty<string>();
        // Everything after the first word, so "click /a b" targets the name "a b" under root "a".
        string rest = line.Trim().Substring(w[0].Length).Trim();
        switch (w[0])
        {
            // A missing N throws IndexOutOfRangeException and a non-number FormatException;
            // Program reports both as a bad command.
            case "wait": Engine.Frames(int.Parse(w[1])); break;
            case "click": if (!Click(rest)) return new[] { "nothing to click named " + rest }; break;
            case "press": if (rest == "") Input.SetMouseButton(true); else Input.SetKey(rest, true); break;
            case "release": if (rest == "") Input.SetMouseButton(false); else Input.SetKey(rest, false); break;
            case "tilt": Input.acceleration = new Vector3(F(w[1]), F(w[2]), F(w[3])); break;
            case "touch": Input.SetTouch(F(w[1]), F(w[2])); break;
            case "untouch": Input.EndTouch(); break;
            case "stick": Input.SetAxis("Horizontal", F(w[1])); Input.SetAxis("Vertical", F(w[2])); break;
            case "key": Input.PressKey(rest); break;
            // Show is lazy, so the texts are read only as the caller enumerates it.
            case "show": return Show();
            default: return new[] { "commands: wait N, click NAME, press [KEY], release [KEY], tilt X Y Z, touch X Y, untouch, stick X Y, key NAME, show" };
        }
        return Array.Empty<string>();
    }
}
