using System;
using UnityEngine;

// Classe pour afficher tips et nom du système solaire visité
public class uit : MonoBehaviour {

    public int cpt1;
    public int cpt2;
    public int longaf;
    /// <summary>
    /// taf is a one-tick handoff: it is set when a tip is chosen and cleared at the next Update,
    /// when typing starts.
    /// </summary>
    public static int taf;
    /// <summary>
    /// garde is static so that another script can hold the current tip on screen.
    /// </summary>
    public static int garde;

    // Le libelé du système solaire
    public static string  texteglobalaafficher;

    // Le texte à afficher à cet instant
    public static string texteaafficher;
    public static int viewtips;

    public int VR; // Mode stéreo actif

    // Textes des tips
    public static string[] tt = new string[16];
    public static string[] tp = new string[16];

    // Fonction d'initialisation
    void Start () {

        viewtips = PlayerPrefs.GetInt("viewtips", 1); // On récupère l'option pour afficher les tips
        VR = PlayerPrefs.GetInt("VR", 0); // On récupère l'option VR

        garde = 0;
        int h = PlayerPrefs.GetInt("hudz", 1); // On récupère l'option HUD

        // hudz 1 gives c = 0 and characterSize 100, and hudz 2 gives c = 3.125 and characterSize
        // 96.875.
        float c = 3.125f * h - 3.125f;

        int p = 0;
        int large = 0;

        if (VR == 1)
        {
            large = GameObject.Find("/camera_groupe/VR_Camera/VRCamera/RCamera").GetComponent<Camera>().pixelWidth*2;// On récupère la taille de l'écran droit

            p = 14; // Taille de base pour écran 800x600

            // On défini la taille du texte en fonction de la résolution de l'écran
            if (large <= 1920) { p = 14; }
            if (large <= 1280) { p = 14;}
            if (large <= 1024) { p = 14; }
            if (large <= 960) { p = 14; }

            // On défini la taille du texte et son déplacement en fonction du mode stéréo
            GetComponent<TextMesh>().fontSize = p;
            GetComponent<TextMesh>().characterSize = 100f-c;
        }
        else
        {
            large = GameObject.Find("/camera_groupe/VR_Camera/VRCamera/CCamera").GetComponent<Camera>().pixelWidth; // On récupère la taille de l'écran unique

            p = 18;// Taille de base pour écran 800x600

            // On défini la taille du texte en fonction de la résolution de l'écran
            if (large <= 1920) { p = 18; }
            if (large <= 1280) { p = 18; }
            if (large <= 1024) { p = 18; }
            if (large <= 960) { p = 18; }

            // On défini la taille du texte et son déplacement en fonction du mode stéréo
            GetComponent<TextMesh>().fontSize = p;
            GetComponent<TextMesh>().characterSize = 100f-c;

            transform.position -= new Vector3(2221, 0, 0);
        }

        // Les différents tips a afficher dans le HUD

        tt[1] = "GOOD JOB !";
        tt[2] = "NICE SHOT !";
        tt[3] = "WOW !";
        tt[4] = "NICE HIT !";
        tt[5] = "WINNING MOVE !";
        tt[6] = "WELL DONE !";
        tt[7] = "KUDOS !";
        tt[8] = "CONGRATULATIONS !";
        tt[9] = "SNIPER SHOT !";
        tt[10] = "ONE LESS !";
        tt[11] = "WAY TO VICTORY !";

        tt[12]= "WASTED !";
        tt[13]= "DESTROYED !";
        tt[14]= "ERASED !";
        tt[15]= "ERADICATED !";

        tp[2]= "FIND THE YELLOW BONUS\nTO INCREASE YOUR FIREPOWER";
        tp[3]= "FIND THE RED BONUS\nTO INCREASE YOUR SPEED";
        tp[4]= "FIND THE BLUE BONUS\nTO DESTROY ALL ENEMY SHIPS";
        tp[5]= "FLY WITHOUT TURNING\nTO INCREASE YOUR SPEED";
        tp[6]= "DO NOT RETURN\nTO THE MOTHER SHIP\nUNTIL YOU HAVE FINISHED\nYOUR MISSION";
        tp[7]= "TO RETURN TO\nTHE MOTHER SHIP\nENTER THROUGH FRONT GATEWAY";
        tp[8] = "DO NOT FLY\nTOO CLOSE\nOF THE PLANETS";

        // An empty tip leaves the HUD text blank until the 250-tick timeout.
        tp[9]= string.Empty;
        tp[10]= string.Empty;
        tp[11]= string.Empty;
        tp[12]= string.Empty;

        cpt1 = 0;// Compteur pour gérer l'affiche des tips
        cpt2 = 0;

        taf = 0;// Flag indiquant qu'un tip est en cours d'affichage

        // On blanchi le texte avant d'afficher quoi que ce soit
        GetComponent<TextMesh>().text = string.Empty;
    }
	
    //Méthode appelée à chaque tour de boucle interne du jeu (60 images secondes)
    void Update () {

        // Si l'option d'affichage des tips est à on
        if (viewtips == 1)
        {
            // En cas d'apparition d'un nouveau tips, on l'affiche
            if (taf == 1) { taf = 0; cpt2 = 1; }


            // cpt2 = 0 means no tip is shown. From 1 upward it counts ticks since the tip started.
            if (cpt2 > 0)
            {
                // On affiche le texte progressivement, lettre par lettre
                if (cpt2 <= texteaafficher.Length)
                {
                    // Substring stays in range because cpt2 never exceeds the length here. A
                    // 20-character tip is fully typed after 20 ticks and stays until cpt2 passes
                    // 250.
                    GetComponent<TextMesh>().text = texteaafficher.Substring(0, cpt2) + "■";
                }
                cpt2++;

                // En temps normal le tips s'efface au bout de 250 appels de la méthode est mise à zéro
                // Le flag "garde" est mis à jour par le script de la sphere du joueur qui indique si son intérieur a été atteint
                // Ce qui prolonge l'affichage du tips
                if (cpt2 > 250 && garde == 0)
                {
                    // While garde is non-zero, cpt2 keeps growing and the text stays. Once garde
                    // is cleared past 250, the tip is hidden on the next tick.
                    cpt2 = 0;
                    // On blanchit le texte du tips
                    GetComponent<TextMesh>().text = string.Empty;
                }
            }

 

            cpt1++;
            // A tip is picked only when none is on screen. Otherwise the counter restarts and the
            // next chance comes 1500 ticks later, about 25 seconds at 60 frames per second.
            if (cpt1 == 1500)
            {
                if (cpt2 == 0)
                {
                    // Toutes les 1500 boucles d'appel, un nouveau tips apparaît pseudo-aléatoirement
                    int son = (int)(UnityEngine.Random.value * 12 + 1);
                    // son runs from 1 to 12 while Random.value is below 1. A value of 1 shows the
                    // solar system name instead of a tip, since tp[1] is never filled.
                    if (son == 1)
                    {
                        texteaafficher = texteglobalaafficher;
                    }
                    else
                    {
                        texteaafficher = tp[son];
                    }

                    // On indique qu'il faut afficher un nouveau tip
                    taf = 1;
                }
                cpt1 = 0;
            }

        }
    }

}
