using UnityEngine;

// Tir (prefab arme) : celui du joueur ("ar...") agit sur ce qu'il touche, puis disparaît
public class balles : MonoBehaviour {

    // En multijoueur, l'id du joueur qui a tiré
    public int tuepar;
    public float debut;
    // La vitesse du tir avant que la physique ne résolve un contact
    public Vector3 vitesse;

    void Start () {
        debut = Time.time;
    }

    void FixedUpdate () {
        vitesse = GetComponent<Rigidbody>().velocity;
    }

    void Update () {
        // Sans rien toucher, le tir disparaît au bout de quelques secondes
        if (Time.time - debut > 5f)
        {
            Destroy(gameObject);
        }
    }

    void OnCollisionEnter (Collision col) {

        GameObject go = col.gameObject;
        string n = go.name;

        // Seuls les tirs du joueur agissent ; ils traversent son vaisseau et les autres tirs
        if (gameObject.name.Substring(0, 2) != "ar" || go.GetComponent<monvaisseau>() != null || go.GetComponent<balles>() != null || n.StartsWith("enar"))
        {
            return;
        }

        if (n.StartsWith("db"))
        {
            // Vaisseau ennemi détruit (son OnDestroy compte le score)
            Destroy(go);
            space.hits++;
            GameObject.Find("/flatCanvas/a/text3").GetComponent<TextMesh>().text = string.Empty + space.hits;
            space.hitbymoi = 1;
            uit.texteaafficher = uit.tt[Mathf.Min((int)(Random.value * 15 + 1), 15)];
            uit.taf = 1;
        }
        else if (n == "satellite")
        {
            // Mission 3 : chaque tir tourne la face du satellite vers la direction du tir,
            // jusqu'à ce qu'elle regarde le soleil, au centre du système
            go.transform.rotation = Quaternion.Slerp(go.transform.rotation, Quaternion.LookRotation(vitesse), 0.5f);
            if (Vector3.Angle(go.transform.forward, -go.transform.position) < 5f)
            {
                space.missionok = 1;
            }
        }
        else
        {
            // Mission 5 : un croiseur, ou une de ses parties
            Transform t = go.transform;
            while (t.parent != null && t.parent.name != "gros_vaisseaux") { t = t.parent; }
            if (t.parent != null && t.name.StartsWith("petits_vaisseauxmere"))
            {
                string num = t.name.Substring("petits_vaisseauxmere".Length);
                monvaisseau mv = GameObject.Find("/camera_groupe/VR_Camera/vaisseau2").GetComponent<monvaisseau>();
                mv.detruitgrosvaisseau(num);
                int reste = 0;
                for (int i = 1; i <= 6; i++)
                {
                    if (string.Empty + i != num && GameObject.Find("/gros_vaisseaux/petits_vaisseauxmere" + i) != null) { reste++; }
                }
                if (reste == 0)
                {
                    mv.gagne5();
                }
            }
        }
        Destroy(gameObject);
    }
}
