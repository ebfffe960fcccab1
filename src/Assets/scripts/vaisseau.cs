using UnityEngine;

// Classe lié aux vaisseaux du jeu, simple pour la mission d'entraînement
// Complexe pour la mission campagne et la mission libre
public class vaisseau : MonoBehaviour {

    public int mavitesse;
    public AudioSource audio1;
    public AudioClip audioClip1;
    public int po;
    public TextMesh text1;
    public TextMesh text2;
    public float raa;
    public float raa2;

    public GameObject planeterouge;
    public GameObject planeto;
    public GameObject planeteexplose;
    public GameObject gg;
    public GameObject gg2;
    public float raa3;
    public float multi1;
    public float multi2;
    public float multi3;
    public float amulti1;
    public float amulti2;
    public float amulti3;
    public int cpt;
    public int cpt1;
    public float multi4;
    public int vol;
    public int timeto;
    public GameObject planetechoisie;
    public GameObject vaisexplose;

    // Méthode d'initialisation du vaisseau
    void Start () {

        // Si mission d'entraînement, rapide
        if (space.mission!=4) { mavitesse=75; } else { mavitesse = 300; }

        // On récupère des références de gameobjects
        text1 = GameObject.Find("/flatCanvas/a/text1").GetComponent<TextMesh>();
        audio1 = GameObject.Find("/camera_groupe").GetComponent<AudioSource>();

        text2 = GameObject.Find("/flatCanvas/a/text2").GetComponent<TextMesh>();

        // On donne au vaisseau une rotation pseudo-aléatoire
        transform.Rotate(new Vector3(Random.value * 360, Random.value * 360, Random.value *360));


        // On défini pseudo-aléatoirement la planète cible parmi les 23 autorisées
        if (space.mission!=4)
        {
            int trouve = 0;
            while (trouve == 0)
            {
                // aa runs from 1 to 23 while Random.value is below 1. Missing planets are drawn
                // again, so at least one of /planetes/planete1 to planete23 must exist for this
                // loop to end.
                int aa = (int)(UnityEngine.Random.value * 23 + 1);
                planetechoisie = GameObject.Find("/planetes/planete" + aa);
                if (planetechoisie != null)
                {
                    trouve = 1;
                }
            }
        }
        else
        {
            planetechoisie = GameObject.Find("/planetes/planete1"); // si mission entrainement, on indique le soleil du système comme cible
        }

        // On indique qu'on souhaite effectuer une rotation de base pour le vaisseau
        raa2=UnityEngine.Random.value * 400+20;
        // Starting ranges are raa2 in [20, 420], raa in [-20, 20] and raa3 in [-2.5, 2.5].
        raa=UnityEngine.Random.value*40-20;
        raa3=UnityEngine.Random.value*5-2.5f;

        // On met à zéro les compteurs et initialise les multiplieurs
        cpt=0;
        cpt1=0;
        multi1 = 1f;
        multi2 = 1f;
        multi3 = 1f;
        multi4 = 1f;

        // On défini pseudo-aléatoirement a combien de boucles il faut au minimum effectuer pour changer la rotation de base du vaisseau
        amulti1=UnityEngine.Random.value*15;
        amulti2=UnityEngine.Random.value*15;
        amulti3=UnityEngine.Random.value*15f;

        // vol = 1 means flying. OnCollisionEnter sets it to 0 on landing, which freezes the body
        // and starts the timeto countdown.
        vol=1; // flag pour savoir si vaisseau en vol ou se posant
        timeto=0; // temps avant destruction d'une fois posé
    }

    // Méthode appelée à chaque tour de boucle interne
    void Update () {


        // Si le vaisseau est encore on vol
        if (vol==1)
        {
            cpt1++;

            // Pseudo-aléatoirement, le vaisseau change sa rotation et les multiplicateurs de sa rotation de base
            if ((int)(UnityEngine.Random.value*100)==15)
            {
                // About 1 frame in 100 draws new multipliers. The raa block below fires about 1
                // frame in 30 and restarts cpt.
                multi1 = UnityEngine.Random.value * 15f;
                multi2 = UnityEngine.Random.value * 15f;
                multi3 = UnityEngine.Random.value * 15f;
                multi4=UnityEngine.Random.value*10-5;
            }

            if ((int)(UnityEngine.Random.value*30)==15)
            {
                raa=UnityEngine.Random.value*150-75;
                raa2=UnityEngine.Random.value*5-2.5f;
                raa3=UnityEngine.Random.value*15-7.5f;
                cpt=0;
            }

            //cpt devient un generateur de nombre pseudo-aléatoire entre 0 et 19
            // utilisé pour faire varier les rotations du vaisseau
            cpt++;
            // cpt is at least 1 here because it was just incremented, so the divisions by cpt are
            // defined. cpt / 10 is integer division, so Cos gives 1 for cpt 1 to 9, about 0.54 for
            // 10 to 19 and about -0.42 for 20 and 21. Torque is added, not set, so each call
            // changes the ConstantForce for every later frame.
            if ((int)(UnityEngine.Random.value*10)==3)
            {
                // Grâce aux elements précédents, on fait tourner le vaisseau
                GetComponent<ConstantForce>().torque += UnityEngine.Mathf.Cos(cpt / 10) * new Vector3(multi1 / amulti1 * raa2 / cpt, multi2 / amulti2 * raa / cpt,multi3 / amulti3 * raa3 / cpt) / 1000;
            }

            // On déplace le vaisseau
            transform.position = transform.position + transform.forward * mavitesse * Time.deltaTime;

            // On fait tourner le vaisseau
            GetComponent<ConstantForce>().relativeTorque += UnityEngine.Mathf.Cos(cpt / 10) * 5f*new Vector3(0, 0, multi4)/1000;

            // On défini une rotation pour le vaisseau avec la rotation entre sa position et sa planête cible
            if (planetechoisie != null)
            {
                // t = deltaTime * 0.1 turns only a small share of the remaining angle each frame,
                // about 0.17% at 60 frames per second, so the ship curves toward its target
                // instead of snapping.
                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(planetechoisie.transform.position - transform.position), Time.deltaTime * .1f);
            }

            // On remet à zéro cpt pour changer pseudo-aléatoirement les paramètres de rotation du vaisseau
            if (cpt > 20)
            {
                // Between resets, cpt cycles from 1 to 21.
                cpt = 0;
            }
        }
        else
        {

            // Si le vaisseau s'est posé
            if (timeto>0)
            {

                // On réduit son timeto tous les tours de boucle interne
                timeto--;

                // Les vaisseaux attendent 4000 tours de boucle  interne avant de se détruire
                // on réduit l'intensité de la couleur du bouclier sur 4000 tours
                float ax=(5000-timeto)*.5f/4000;

                // si la planete de réference est visible
                if(space.planetesr[po]!=null)
                {
                    // On met à jour l'intensité de couleur du bouclier
                    gg.GetComponent<Renderer>().materials[0].SetColor("_TintColor", new Color(ax,ax,ax,0.5f));

                    // On met à jour le plus petit timeto sur l'ensemble des vaisseaux pour savoir lorsqu'il est temps
                    // d'afficher(ou non) le detecteur du prochain vaisseau
                    if(space.timetom>timeto)
                    {
                        // timetom ends up holding the smallest timeto among landed ships, and
                        // text2 shows it.
                        space.timetom=timeto;
                        text2.text = string.Empty + space.timetom;
                    }

                }
                else
                {
                    // Si planete de réference n'existe plus, on détruit le vaisseau (OnDestroy le décompte)
                    Destroy(gameObject);
                }
            }

            // Atteinte de 4000 tours de boucle
            if (timeto==1)
            {

                // This branch runs 3999 frames after landing, because timeto starts at 4000 and is
                // decremented before the test.
                if (gg!=null)
                {
                    // On recalcul le nb de vaisseaux restant et on met a jour celui du HUD
                    space.planets--;
                    GameObject.Find("/flatCanvas/a/tt12").GetComponent<TextMesh>().text = string.Empty + space.planets;

                    // A sphere child named "in..." is swapped for its parent, so the explosion
                    // takes the position and scale of the whole reference prefab.
                    if (gg.name.Substring(0,2)=="in")
                    {
                        gg=gg.transform.parent.gameObject;
                    }

                    // Si mission d'entraînement
                    if (space.mission == 4)
                    {
                        // On détruit la planete de reference
                        // si c'est une planete de départ
                        // on détruit le joueur

                        string pa = planeto.gameObject.name;
                        Debug.Log("planete detruite ------"+pa.Substring(pa.Length-2));
                        // Only names ending in "e1" match. "planete1" does, while "planete11" and
                        // "planete21" end in "11" and "21".
                        if (pa.Substring(pa.Length-2) == "e1")
                        {
                            GameObject.Find("/camera_groupe/VR_Camera/vaisseau2").GetComponent<monvaisseau>().detruitjoueur();
                        }
                    }

                    // planete réference détruite
                    Destroy(planeto);

                    // Remplacé par un prefab de planete de référence détruite
                    Object clone= Instantiate(planeteexplose, gg.transform.position, gg.gameObject.transform.rotation);
                    clone.name="ex"+cpt1;
                    gg2=clone as GameObject;
                    // The explosion is 300 times smaller than the reference, which was made 51
                    // times the planet's scale (17 * 3).
                    gg2.transform.localScale = gg.gameObject.transform.localScale/300;

                    // changement couleur bouclier
                    gg.GetComponent<Renderer>().materials[0].SetColor("_TintColor", new Color(0f, 0f, 0f, 0.5f));

                    // recup numero planete
                    po=int.Parse(planeto.name.Replace("planete",string.Empty));

                    // remplace index de planete par null
                    space.planetesr[po]=null;
                    Debug.Log("Destroying:"+gg.name);

                    // On detruit prefab planete de référence
                    Destroy(gg);
                }

                // Mission campagne, si un vaisseaux d'une planete de départ se pose, le joueur
                // est détruit
                if (space.mission == 6)
                {
                    // In mission 6, every ship that reaches the end of its countdown destroys the
                    // player, whatever its target planet.
                    GameObject.Find("/camera_groupe/VR_Camera/vaisseau2").GetComponent<monvaisseau>().detruitjoueur();
                }

                // OnDestroy then adds the score and lowers nbvaisseaux for this ship as well.
                Destroy(gameObject);
            }
        }

    }


    // Méthode appelée lors d'une colision de collider
    void OnCollisionEnter(Collision col)
    {

        // En cas de vol en cours
        if (vol==1)
        {

            // Names of 2 characters or fewer are rejected here, which also keeps Substring(0, 2)
            // in range.
            if (col.gameObject.name.Length>2)
            {

                // En cas de contact avec un planète en orbite, planete de réference ou l'intérieur d'une sphere protectrice
                if (col.gameObject.name.Substring(0,2)=="pl" ||col.gameObject.name.Substring(0,2)=="pr" || col.gameObject.name.Substring(0,2)=="in" )
                {
                    // On défini un timeto et on change la source son
                    (gameObject.GetComponent("Halo") as Behaviour).enabled = true;
                    // On landing the halo shows, the countdown starts at 4000 and FreezeAll pins
                    // the ship. timetom is raised to 30000 so that the landed ships recompute the
                    // minimum.
                    vol=0;
                    timeto=4000;
                    space.timetom=30000;
                    audio1.PlayOneShot(audioClip1, 1.0f);
                    GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezeAll;
                }
                else
                {
                    // Sinon on détruit  le vaisseau
                    Destroy(gameObject);
                }
            }
            else
            {
                Destroy(gameObject);
            }


            // En cas de détection de planete en orbite comme planète de référence
            // En fait à ce stade, la planete en orbite détecté est du type similaire
            // mais n'est pas la planète en orbite en elle meme
            // Sinon ce script n'arrivera pas au bout de la boucle car la référence
            // sera detruite, on récupèrera plutot une référence
            if (col.gameObject.name.StartsWith("pl"))
            {
                // on prend la référence
                planeto=col.gameObject;

                // on enregistre le numéro dans son nom
                po=int.Parse(col.gameObject.name.Replace("planete",string.Empty));

                // Si on a pas formé de prefab de planete de référence
                if(space.planetesr[po]==null)
                {
                    // Each planet number gets one reference prefab in space.planetesr. Later ships
                    // landing on the same planet reuse it instead of creating another.
                    Debug.Log("nouvelle planete");

                    // On crée une instance de prefab , on défini sa référence locale, sa taille
                    // et on le place dans le tableau des prefabs de planetes de référence
                    Object clone= Instantiate(planeterouge, col.gameObject.transform.position, col.gameObject.transform.rotation);
                    clone.name = "pr" + cpt1;
                    gg=clone as GameObject;
                    gg.transform.localScale = col.gameObject.transform.localScale * (17*3);
                    space.planetesr[po] = gg;
                }
                else
                {
                    // S'il en existe une, on la récupère
                    gg = space.planetesr[po];
                    Debug.Log("planete existante");
                }
            }

            // SI on rencontre une sphere protectrice, on la récupère comme planète de réference
            // mais on prend son parent car dans le prefab les sphere sont 18 enfants nommé "in numéro"
            // différents les uns des autres mais identiques entre les subsystems
            else if (col.gameObject.name.StartsWith("in"))
            {
                gg=col.gameObject;
                gg=gg.transform.parent.gameObject;
                // The reference prefab was stored at planetesr[planet number], so its index is the
                // planet number and planeto is found again by name.
                po=System.Array.IndexOf(space.planetesr, gg);
                planeto=GameObject.Find("/planetes/planete" + po);
            }
            // Si on rencontre un planete de réference on prend sa référence locale
            else if (col.gameObject.name.StartsWith("pr"))
            {
                gg=col.gameObject;
                po=System.Array.IndexOf(space.planetesr, gg);
                planeto=GameObject.Find("/planetes/planete" + po);
            }

        }
    }


    // Méthode appelée lors de la destruction du vaisseau
    void OnDestroy()
    {

        // Unity also calls OnDestroy when a scene unloads, so every removal of a ship adds 10000,
        // including a ship removed after its countdown ends.
        space.score+=10000; // On augmente le score

        // Si le gameobject score existe, on met à jour le score du HUD
        if (text1 != null)
        {
            text1.text = string.Empty + space.score;
        }

        // Grâce à l'option "tout exploser, on remplace la copie du vaisseau
        // par un prefab de destruction"
        if (space.allexplose == 0)
        {
            Instantiate (vaisexplose, gameObject.transform.position, gameObject.transform.rotation);
        }

        // On met à jour le nombre de vaisseaux restants
        space.nbvaisseaux--;
        // The clamp keeps the HUD counter from going negative when more ships are destroyed than
        // were counted.
        if (space.nbvaisseaux < 0) { space.nbvaisseaux = 0; }
        GameObject.Find("/flatCanvas/a/text4").GetComponent<TextMesh>().text = string.Empty + space.nbvaisseaux;

        // on change la couleur de la sphère protectrice de la planete de référence
        if (timeto>0 && vol==0 && gg!=null)
        {
            // Only a ship destroyed during its countdown resets the reference shield tint to
            // black.
            gg.GetComponent<Renderer>().materials[0].SetColor("_TintColor", new Color(0f, 0f, 0f, 0.5f));
        }
    }

}
