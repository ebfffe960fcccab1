using UnityEngine;

// Pilotage "UI FLIGHT" : un doigt sur la moitié gauche de l'écran dirige, un doigt sur la moitié droite tire
public class Touch2 : MonoBehaviour {

    public GameObject gg;
    public float sensi;
    public float sensx;
    public float sensy;
    public Vector3 vx;
    public Vector3 vy;
    public float attend;

    // Méthode d'initialisation du script : les réglages comme le script touch
    void Start () {

        // On récupère la caméra de vol
        gg = GameObject.Find("/camera_groupe/VR_Camera/VRCamera");

        sensi = PlayerPrefs.GetInt("sensi", 5) * 0.9f;
        sensx = PlayerPrefs.GetInt("sensx", 5) / sensi;
        sensy = PlayerPrefs.GetInt("sensy", 5) / sensi;

        // On prépare des vecteurs pour effectuer la rotation sur X et Y
        if (PlayerPrefs.GetInt("invertx", 0) == 0) { vx = Vector3.up; } else { vx = Vector3.down; }
        if (PlayerPrefs.GetInt("inverty", 0) == 0) { vy = Vector3.right; } else { vy = Vector3.left; }

        attend = Time.time;
    }

    void Update () {

        float moitie = Screen.width / 2f;
        for (int i = 0; i < Input.touchCount; i++)
        {
            Touch t = Input.GetTouch(i);
            if (t.position.x < moitie)
            {
                // Moitié gauche : l'écart au milieu de cette moitié fait pivoter la caméra
                tourne((t.position.x - moitie / 2f) / (moitie / 2f), (t.position.y - Screen.height / 2f) / (Screen.height / 2f));
            }
            else
            {
                // Moitié droite : on tire tant que le doigt reste posé
                if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) { space.appuie = 0; } else { space.appuie = 1; }
            }
        }
    }

    // On fait pivoter la caméra toutes les 50 millisecondes, comme le script touch
    protected void tourne (float x1, float y1) {

        if (Time.time - attend > 0.05f)
        {
            // on corrige/lisse les petits écarts
            if (x1 > -0.05f && x1 < 0.05f) { x1 = 0; }
            if (y1 > -0.05f && y1 < 0.05f) { y1 = 0; }

            gg.transform.rotation *= Quaternion.AngleAxis(x1 * sensx, vx);
            gg.transform.rotation *= Quaternion.AngleAxis(y1 * sensy, vy);
            attend = Time.time;
        }
    }
}
