using UnityEngine;

public class touch : MonoBehaviour {

    public GameObject gg;
    public float x0;
    public float y0;
    public float oldz;
    public float x1;
    public float sensi;
    public float interpv;
    public float y1;
    public int aeffacer;
    public Vector3 vx;
    public Vector3 vy;
    public float sensx;
    public float sensy;
    public float attend;
    public GameObject trophaut;
    public float az;
    public GameObject tropbas;

    public int ainverser;

    // Méthode qui recalibre la gyroscope
    // Appelée par la méthode du menu pour le réglage "A"
    public void reinit()
    {
        x0 = Input.acceleration.x;
        y0 = Input.acceleration.y;
        az = Input.acceleration.z;
        // Cleared first so that recalibrating with the phone upright undoes an earlier inversion.
        ainverser = 0;

        if (az > 0.5f)// Détermine si on doit inverser gyroscope ou non
        {
            ainverser = 1;
        }

    }

    // Méthode d'initialisation du script
    void Start ()
    {
        // On enregistre les gameobjects qui ont besoin de s'effacer lorsqu'on retourne le smartphone
        trophaut = GameObject.Find("/flatCanvas/trophaut");
        tropbas = GameObject.Find("/flatCanvas/tropbas");
        aeffacer = 0;

        sensi = 1.0f; // On récupère dans les préférences la sensibilité du gyroscope
        sensi = PlayerPrefs.GetInt("sensi", 5) * 0.9f;

        ainverser = 0; // Flag pour savoir si le smartphone est retourné
        attend = 0.0f;

        // On récupère la camera groupe
        gg = GameObject.Find("/camera_groupe/VR_Camera/VRCamera");

        int a = PlayerPrefs.GetInt("invertx", 0);// On récupère dans les préférences si on doit inverser les axes X et Y pour diriger
        int b = PlayerPrefs.GetInt("inverty", 0);

        // A higher "sensi" lowers the rotation gain. The defaults give sensi = 5 * 0.9 = 4.5 and
        // sensx = 5 / 4.5 ≈ 1.11.
        sensx = PlayerPrefs.GetInt("sensx", 5) / sensi;
        sensy = PlayerPrefs.GetInt("sensy", 5) / sensi;

        if (a == 0)// On prépare des vecteurs pour effectuer la rotation sur X et Y
        {
            vx = Vector3.up;
        }
        else
        {
            vx = Vector3.down;
        }

        if (b == 0)
        {
            vy = Vector3.right;
        }
        else
        {
            vy = Vector3.left;
        }
        // Calibration de base
        x0 = Input.acceleration.x;
        y0 = Input.acceleration.y;
        attend = Time.time;

        oldz = Input.acceleration.z;
        az = Input.acceleration.z;

        // A z above 0.5 at calibration marks the phone as turned over, and Update then negates
        // both tilt deltas.
        if (az > 0.5f)// Calibration de base
        {
            ainverser = 1;
        }

        // On désactive les gameobjects a effacer par défaut
        if (trophaut != null)
        {
            trophaut.SetActive(false);
        }
        if (tropbas != null)
        {
            tropbas.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update () {

        // On va chercher les données du gyroscope toutes les 50 millisecondes pour éviter les ralentissement des jeux
        if (Time.time - attend > 0.05f)
        {
            // Tilt is measured against the calibration reading, so the pose at Start or reinit
            // counts as zero.
            x1 = Input.acceleration.x - x0;
            y1 = Input.acceleration.y - y0;
            az = Input.acceleration.z; // l'inclinaison actuelle, pour les avertissements

            // on corrige/lisse l'axe X si besoin
            if (x1 > 0 && x1 < 0.05f) { x1 = 0; }
            else if (x1 < 0 && x1 > -0.05f) { x1 = 0; }

            // on corrige/lisse l'axe Y si besoin
            if (y1 > 0 && y1 < 0.05f) { y1 = 0; }
            else if (y1 < 0 && y1 > -0.05f) { y1 = 0; }

            if (ainverser == 1)
            {
                x1 = -x1;
                y1 = -y1;

                // The warnings show as z nears the flip point of the current mode: below 0.05 when
                // turned over, above -0.05 otherwise.
                if (az < 0.05f)
                {
                    if (trophaut != null) { trophaut.SetActive(true); }
                    if (tropbas != null) { tropbas.SetActive(true); }
                    // aeffacer records that the warnings are on, so they are switched off only
                    // once when the tilt comes back.
                    aeffacer = 1;
                }
                else if (aeffacer == 1)
                {
                    if (trophaut != null) { trophaut.SetActive(false); }
                    if (tropbas != null) { tropbas.SetActive(false); }
                    aeffacer = 0;
                }

            }
            else
            {

                if (az > -0.05f)
                {
                    if (trophaut != null) { trophaut.SetActive(true); }
                    if (tropbas != null) { tropbas.SetActive(true); }
                    aeffacer = 1;
                }
                else if (aeffacer == 1)
                {
                    if (trophaut != null) { trophaut.SetActive(false); }
                    if (tropbas != null) { tropbas.SetActive(false); }
                    aeffacer = 0;
                }
            }

            // On fait pivoter la camera avec les données du gyroscope
            gg.transform.rotation *= Quaternion.AngleAxis(x1 * sensx, vx);
            // Each product applies in the camera's local frame and accumulates, so a held tilt
            // keeps turning the camera. With x1 = 0.2 and sensx ≈ 1.11 that is about 0.22 degrees
            // per tick, roughly 4.4 degrees per second at one tick every 50 ms.
            gg.transform.rotation *= Quaternion.AngleAxis(y1 * sensy, vy);
            // On met à jour le timer
            attend = Time.time;
        }


        // En cas de touché du smartphone, on mémorise le flag "appuié"
        if (Input.touchCount > 0)
        {
            // Only the first touch is read, and appuie stays 1 from its Began phase until its
            // Ended phase.
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                space.appuie = 1;
            }

            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                space.appuie = 0;
            }
        }

    }
}
