/*
 * Runs an intro menu scene: Start reads saved preferences, applies a stored resolution choice,
 * hides the button highlights, sets a countdown length by VR mode, restores or builds a player
 * name, and sends a startup report of device details and option values as a query string to a web
 * endpoint. If the reply is "ok" within two seconds, two more buttons appear and a chain of
 * polling requests begins, each reply updating a count and timing shown on one button. Update
 * scrolls two text tickers, handles mouse clicks by raycasting from the centre camera to named
 * colliders, and counts down. In VR mode the countdown enables the stereo cameras and then loads
 * the game scene. The fields VR, multi, cpt and envoi are shared between the clicks, the countdown
 * and the request chain.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
public class introscript : MonoBehaviour
{ public float cpt;
/// <summary>
/// One-shot flag so the menu block jumps to scale 55 only on the first frame of the zoom window.
/// </summary>
public int dp;
/// <summary>
/// Starting countdown value: 14 outside VR and 19 in VR at start. It also bounds the zoom window,
/// which opens once cpt drops below cptd - 4.
/// </summary>
public float cptd;
    public WWW www;
/// <summary>
/// Scroll position, in characters, of the first ticker; it starts negative so the text stays still
/// before scrolling.
/// </summary>
public float cpt2;
public float cpt2b;
    string taf;
    public string taf2;
    /// <summary>
    /// Word tables for generated names: t1 is filled from index 1 to 123 and t2 from 1 to 210, with
    /// index 0 left null in both.
    /// </summary>
    public string[] t1 = new string[300];
    public string[] t2 = new string[300];
    public string nomjoueur;
    public int  VR ;
/// <summary>
/// Time.time when the latest request was sent, used to measure each round trip.
/// </summary>
public float envoi;
/// <summary>
/// Count parsed from the polling replies; it keeps its last value when a reply is "ok".
/// </summary>
public int nbp;
/// <summary>
/// Set to 1 once the stereo cameras have been enabled, so the countdown does this only once per VR
/// session.
/// </summary>
public int cpt1;
public int isinternet;
public int multi;
/// <summary>
/// Multiplayer choice saved from the previous run; it is restored only if the startup request
/// succeeds.
/// </summary>
public int multiold;
public GameObject btover1;
public GameObject ccam;
public GameObject lcam;
public GameObject rcam;
public GameObject btover2;
public GameObject btover3;
public GameObject btover4;
public GameObject btover5;
public GameObject btover6;
public GameObject btover7;
public GameObject btover8;
public int is1st ;
 public int invertx ;
 public int inverty ;
public int uion;
public int isgamepad;
public int maxres;
public GameObject pleaseput;
public GameObject getready;
public GameObject counter;
public GameObject plane;
public GameObject bt5;
public GameObject bt7;
public GameObject bt8;
public GameObject ifyou;
public GameObject ifyou2;
void Start ()
{cpt1 = 0 ;
    // These objects must exist at these paths, because the results are used with no null checks.
    ccam = GameObject.Find("/camera_groupe/VRCamera/CCamera");
    lcam = GameObject.Find("/camera_groupe/VRCamera/LCamera");
    rcam = GameObject.Find("/camera_groupe/VRCamera/RCamera");
    // The side cameras stay off until the VR countdown falls below 6 seconds.
    lcam.SetActive(false);
    rcam.SetActive(false);

// Records the native screen size only while the stored value is still 0, so the first run's size
// is kept even after later resolution changes.
int renativew = PlayerPrefs.GetInt("nativew", 0);
int renativeh = PlayerPrefs.GetInt("nativeh", 0);
if(renativew==0) {PlayerPrefs.SetInt("nativew", Screen.width); }
if (renativeh == 0) {PlayerPrefs.SetInt("nativeh", Screen.height); }  
// Stored choices 1 to 4 pick a fullscreen resolution; 0 or any other value leaves the current
// resolution unchanged.
maxres= PlayerPrefs.GetInt ("maxres", 0);
if (maxres ==1) { Screen.SetResolution(2560,1440, true);}
if (maxres == 2) { Screen.SetResolution(1920, 1080, true); }
if (maxres == 3) { Screen.SetResolution(1280, 720, true); }
if (maxres == 4) { Screen.SetResolution(960, 540, true); }
// The trailing spaces let the ticker window scroll into blank space before it wraps. Update takes
// 41-character slices, so both ticker texts must be at least 41 characters long.
taf="SpaceX Hunter is a free independent game without advertising, please help the developer to improve it: Give your constructive review, positive or negative on the facebook page of the game, on the forum of the website or by contacting support@gamestudio.example. thank you in advance for your help. New versions of the game are available regularly, so please upgrade to its latest version.                                                ";
taf2="In VR mode, please don't move your head until your spaceship started to fly. If you want to modify the default orientation of your head, please quit completely the game and start it again. If the game still does not react correctly, please select 'force compass' in options. Space X Hunter is provided for many different uses and many devices: please change the options to find the gameplay that suits you best. A detailed explanation of each option is available on the official website                                               ";
cpt2=-20;
cpt2b = -20;
pleaseput = GameObject.Find("/bloct/pleaseput");
ifyou = GameObject.Find("/bloct/ifyou");
ifyou2 = GameObject.Find("/bloct/ifyou2");
counter = GameObject.Find("/bloct/counter");
plane = GameObject.Find("/bloct/Plane");
bt5 = GameObject.Find("/bt5");
bt7 = GameObject.Find("/bt7");
bt8 = GameObject.Find("/bt8");
// References are taken while the highlight objects are still active, because GameObject.Find does
// not return inactive objects and these are toggled back on later.
btover1 =  GameObject.Find("/bt1/over");
btover2 = GameObject.Find("/bt2/over");
btover3 = GameObject.Find("/bt3/over");
btover4 = GameObject.Find("/bt4/over");
btover5 = GameObject.Find("/bt5/over");
btover6 = GameObject.Find("/bt6/over");
btover7 = GameObject.Find("/bt7/over");
btover8 = GameObject.Find("/bt8/over");

btover1.SetActive(false);
btover2.SetActive(false);
btover3.SetActive(false);
btover4.SetActive(false);
btover5.SetActive(false);
btover6.SetActive(false);
btover7.SetActive(false);
bt7.SetActive(false);
bt8.SetActive(false);

nbp = 0;
VR = PlayerPrefs.GetInt("VR", 0);
// The saved multiplayer flag is cleared at once and set back to 1 only in WaitForRequest, after a
// fast "ok" reply.
multiold= PlayerPrefs.GetInt("multi", 0);
multi = 0;
PlayerPrefs.SetInt("multi", 0); 
// Outside VR the headset prompt, counter and plane are hidden. In VR, bt5 is hidden and the scene
// loads when the countdown ends.
if (VR == 0) { cptd=14; pleaseput.SetActive(false); counter.SetActive(false); plane.SetActive(false);  }
else {cptd=19;  bt5.SetActive(false); }
        cpt = cptd;
dp = 0;



// The block is shrunk to 0.1 so it is barely visible until the zoom window in Update enlarges it.
GameObject.Find("/bloct").transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
t1[1] = "wolf";
t1[2] = "tiger";
t1[3] = "shark";
t1[4] = "python";
t1[5] = "elephant";
t1[6] = "eagle";
t1[7] = "squirrel";
t1[8] = "lion";
t1[9] = "lynx";
t1[10] = "cat";
t1[11] = "dog";
t1[12] = "wallaby";
t1[13] = "alligator";
t1[14] = "buffalo";
t1[15] = "crow";
t1[16] = "racer";
t1[17] = "goose";
t1[18] = "rat";
t1[19] = "fox";
t1[20] = "lemming";
t1[21] = "tortoise";
t1[22] = "spider";
t1[23] = "pelican";
t1[24] = "turkey";
t1[25] = "fragon";
t1[26] = "anteater";
t1[27] = "ant";
t1[28] = "whale";
t1[29] = "gecko";
t1[30] = "bird";
t1[31] = "vampire";
t1[32] = "grizzly";
t1[33] = "bear";
t1[34] = "rhinoceros";
t1[35] = "monkey";
t1[36] = "catfish";
t1[37] = "duck";
t1[38] = "lizard";
t1[39] = "dolphin";
t1[40] = "tapir";
t1[41] = "gnu";
t1[42] = "hyena";
t1[43] = "lemur";
t1[44] = "kangaroo";
t1[45] = "buffalo";
t1[46] = "butterfly";
t1[47] = "raven";
t1[48] = "cobra";
t1[49] = "cheetah";
t1[50] = "chimpanzee";
t1[51] = "zebra";
t1[52] = "wombat";
t1[53] = "boa";
t1[54] = "cormorant";
t1[55] = "crocodile";
t1[56] = "wallaby";
t1[57] = "deer";
t1[58] = "dragonfly";
t1[59] = "rattlesnake";
t1[60] = "beaver";
t1[61] = "falcon";
t1[62] = "penguin";
t1[63] = "albatross";
t1[64] = "sea lion";
t1[65] = "heron";
t1[66] = "monster";
t1[67] = "hawk";
t1[68] = "langur";
t1[69] = "hyrax";
t1[70] = "horse";
t1[71] = "ibis";
t1[72] = "iguana";
t1[73] = "jackal";
t1[74] = "leopard";
t1[75] = "impala";
t1[76] = "jaguar";
t1[77] = "Jaguarundi";
t1[78] = "macaque";
t1[79] = "kingfisher";
t1[80] = "bat";
t1[81] = "macaw";
t1[82] = "margay";
t1[83] = "mouse";
t1[84] = "ocelot";
t1[85] = "opossum";
t1[86] = "orca";
t1[87] = "oryx";
t1[88] = "otter";
t1[89] = "owl";
t1[90] = "paca";
t1[91] = "gull";
t1[92] = "peacock";
t1[93] = "pigeon";
t1[94] = "racer";
t1[95] = "raccoon";
t1[96] = "rabbit";
t1[97] = "blackbird";
t1[98] = "coot";
t1[99] = "woodpecker";
t1[100] = "rhea";
t1[101] = "serval";
t1[102] = "sambar";
t1[103] = "boubou";
t1[104] = "puma";
t1[105] = "hedgehog";
t1[106] = "starling";
t1[107] = "marabou";
t1[108] = "swan";
t1[109] = "tarantula";
t1[110] = "tern";
t1[111] = "devil";
t1[112] = "viper";
t1[113] = "warthog";
t1[114] = "robin";
t1[115] = "baboon";
t1[116] = "mongoose";
t1[117] = "marmot";
t1[118] = "hornbill";
t1[119] = "stork";
t1[120] = "sungazer";
t1[121] = "caracara";
t1[122] = "siskin";
t1[123] = "gorilla";
t2[1] = "Green beige";
t2[2] = "Beige";
t2[3] = "Sand yellow";
t2[4] = "Signal yellow";
t2[5] = "Golden yellow";
t2[6] = "Honey yellow";
t2[7] = "Maize\u00A0yellow";
t2[8] = "Daffodil yellow";
t2[9] = "Brown beige";
t2[10] = "Lemon\u00A0yellow";
t2[11] = "Oyster white";
t2[12] = "Ivory";
t2[13] = "Light ivory";
t2[14] = "Sulfur yellow";
t2[15] = "Saffron yellow";
t2[16] = "Zinc\u00A0yellow";
t2[17] = "Grey beige";
t2[18] = "Olive\u00A0yellow";
t2[19] = "Rape yellow";
t2[20] = "Traffic yellow";
t2[21] = "Ochre yellow";
t2[22] = "Luminous yellow";
t2[23] = "Curry";
t2[24] = "Melon\u00A0yellow";
t2[25] = "Broom yellow";
t2[26] = "Dahlia yellow";
t2[27] = "Pastel\u00A0yellow";
t2[28] = "Pearl\u00A0beige";
t2[29] = "Pearl\u00A0gold";
t2[30] = "Sun yellow";
t2[31] = "Yellow orange";
t2[32] = "Red orange";
t2[33] = "Vermilion";
t2[34] = "Pastel\u00A0orange";
t2[35] = "Pure orange";
t2[36] = "orange";
t2[37] = "bright orange";
t2[38] = "Bright red orange";
t2[39] = "Traffic orange";
t2[40] = "Signal orange";
t2[41] = "Deep orange";
t2[42] = "Salmon\u00A0range";
t2[43] = "Pearl\u00A0orange";
t2[44] = "Flame red";
t2[45] = "Signal red";
t2[46] = "Carmine red";
t2[47] = "Ruby\u00A0red";
t2[48] = "Purple red";
t2[49] = "Wine red";
t2[50] = "Black red";
t2[51] = "Oxide red";
t2[52] = "Brown red";
t2[53] = "Beige red";
t2[54] = "Tomato red";
t2[55] = "Antique pink";
t2[56] = "Light pink";
t2[57] = "Coral red";
t2[58] = "Rose";
t2[59] = "Strawberry red";
t2[60] = "Traffic red";
t2[61] = "Salmon pink";
t2[62] = "red";
t2[63] = "bright red";
t2[64] = "Raspberry red";
t2[65] = "Pure\u00A0 red";
t2[66] = "Orient red";
t2[67] = "Pearl\u00A0ruby red";
t2[68] = "Pearl\u00A0pink";
t2[69] = "Red\u00A0lilac";
t2[70] = "Red\u00A0violet";
t2[71] = "Heather violet";
t2[72] = "Claret violet";
t2[73] = "Blue lilac";
t2[74] = "Traffic\u00A0purple";
t2[75] = "Purple\u00A0violet";
t2[76] = "Signal violet";
t2[77] = "Pastel violet";
t2[78] = "Telemagenta";
t2[79] = "Pearl violet";
t2[80] = "Pearl black berry";
t2[81] = "Violet blue";
t2[82] = "Green blue";
t2[83] = "Ultramarine blue";
t2[84] = "Saphire blue";
t2[85] = "Black blue";
t2[86] = "Signal blue";
t2[87] = "Brillant blue";
t2[88] = "Grey blue";
t2[89] = "Azure blue";
t2[90] = "Gentian blue";
t2[91] = "Steel blue";
t2[92] = "Light blue";
t2[93] = "Cobalt blue";
t2[94] = "Pigeon blue";
t2[95] = "Sky blue";
t2[96] = "Traffic blue";
t2[97] = "Turquoise blue";
t2[98] = "Capri blue";
t2[99] = "Ocean blue";
t2[100] = "Water blue";
t2[101] = "Night blue";
t2[102] = "Distant blue";
t2[103] = "Pastel blue";
t2[104] = "Pearl gentian blue";
t2[105] = "Pearl night blue";
t2[106] = "Patina green";
t2[107] = "Emerald\u00A0green";
t2[108] = "Leaf green";
t2[109] = "Olive green";
t2[110] = "Blue green";
t2[111] = "Moss green";
t2[112] = "Grey olive";
t2[113] = "Bottle green";
t2[114] = "Brown\u00A0green";
t2[115] = "Fir green";
t2[116] = "Grass green";
t2[117] = "Reseda green";
t2[118] = "Black green";
t2[119] = "Reed green";
t2[120] = "Yellow olive";
t2[121] = "Black olive";
t2[122] = "Turquoise green";
t2[123] = "May green";
t2[124] = "Yellow green";
t2[125] = "Pastel\u00A0green";
t2[126] = "Chrome\u00A0green";
t2[127] = "Pale green";
t2[128] = "Olive drab";
t2[129] = "Traffic green";
t2[130] = "Fern green";
t2[131] = "Opal green";
t2[132] = "Light green";
t2[133] = "Pine green";
t2[134] = "Mint green";
t2[135] = "Signal green";
t2[136] = "Mint turquoise";
t2[137] = "Pastel turquoise";
t2[138] = "Pearl green";
t2[139] = "Pearl opal green";
t2[140] = "Pure\u00A0green";
t2[141] = "Luminous\u00A0green";
t2[142] = "Squirrel grey";
t2[143] = "Silver\u00A0grey";
t2[144] = "Olive grey";
t2[145] = "Moss grey";
t2[146] = "Signal grey";
t2[147] = "Mouse grey";
t2[148] = "Beige grey";
t2[149] = "Khaki grey";
t2[150] = "Green grey";
t2[151] = "Tarpaulin grey";
t2[152] = "Iron\u00A0grey";
t2[153] = "Basalt grey";
t2[154] = "Brown grey";
t2[155] = "Slate grey";
t2[156] = "Anthracite grey";
t2[157] = "Black grey";
t2[158] = "Umbra grey";
t2[159] = "Concrete grey";
t2[160] = "Graphite grey";
t2[161] = "Granite grey";
t2[162] = "Stone grey";
t2[163] = "Blue grey";
t2[164] = "Pebble grey";
t2[165] = "Cement grey";
t2[166] = "Yellow grey";
t2[167] = "Light grey";
t2[168] = "Platinum grey";
t2[169] = "Dusty grey";
t2[170] = "Agate grey";
t2[171] = "Quartz grey";
t2[172] = "Window grey";
t2[173] = "Traffic grey";
t2[174] = "Silk grey";
t2[175] = "Telegrey";
t2[176] = "Pearl mouse grey";
t2[177] = "Green brown";
t2[178] = "Ochre brown";
t2[179] = "Signal brown";
t2[180] = "Clay brown";
t2[181] = "Copper brown";
t2[182] = "Fawn brown";
t2[183] = "Olive brown";
t2[184] = "Nut brown";
t2[185] = "Red brown";
t2[186] = "Sepia brown";
t2[187] = "Chestnut\u00A0brown";
t2[188] = "Mahogany brown";
t2[189] = "Chocolate brown";
t2[190] = "Grey brown";
t2[191] = "Black brown";
t2[192] = "Orange brown";
t2[193] = "Beige brown";
t2[194] = "Pale brown";
t2[195] = "Terra brown";
t2[196] = "Pearl copper";
t2[197] = "Cream";
t2[198] = "Grey white";
t2[199] = "Signal white";
t2[200] = "Signal black";
t2[201] = "Jet black";
t2[202] = "White aluminium";
t2[203] = "Grey aluminium";
t2[204] = "Pure white";
t2[205] = "Graphite black";
t2[206] = "Traffic white";
t2[207] = "Traffic black";
t2[208] = "Papyrus\u00A0white";
t2[209] = "Pearl light grey";
t2[210] = "Pearl dark grey";

// Random.Range with integers excludes the maximum, so i runs over 1 to 123 and j over 1 to 210,
// matching exactly the filled entries.
int i = Random.Range(1, 124);
int j = Random.Range(1, 211);
nomjoueur = PlayerPrefs.GetString("nomjoueur", string.Empty);
if(nomjoueur==string.Empty)
{nomjoueur= t2[j].ToUpper()+" "+t1[i].ToUpper();
GameObject.Find("/bloct/welcome").GetComponent<TextMesh>().text = "WELCOME \n" + nomjoueur;
PlayerPrefs.SetString("nomjoueur", nomjoueur);
}
else { GameObject.Find("/bloct/welcome").GetComponent<TextMesh>().text = "WELCOME BACK\n" + nomjoueur; }

// Resets the stored newscore value to 0 on every visit to this scene.
PlayerPrefs.SetInt("newscore", 0);

if (VR == 1) { btover2.SetActive(true); }
// Free-text values are URL-escaped before they go into the query string.
string deviceModel = WWW.EscapeURL(SystemInfo.deviceModel);
string os = WWW.EscapeURL(SystemInfo.operatingSystem);
string gyro = "" + SystemInfo.supportsGyroscope;
string username = WWW.EscapeURL(nomjoueur);
string resolution = "" + Screen.width + "x" + Screen.height;
string version = "" + Application.version;
string corig = "demarrage";
envoi = Time.time;
// Sixteen option values joined with '|' in a fixed order; each read uses the same default as
// elsewhere in this file where one is given.
string op = "" + PlayerPrefs.GetInt("VR", 0) +
   "|" + PlayerPrefs.GetInt("sensi", 5) +
   "|" + PlayerPrefs.GetInt("focale", 5) +
   "|" + PlayerPrefs.GetInt("is1st", 1) +
   "|" + PlayerPrefs.GetInt("isgamepad", 0) +
   "|" + PlayerPrefs.GetInt("invertx", 0) +
   "|" + PlayerPrefs.GetInt("inverty", 0) +
   "|" + PlayerPrefs.GetInt("uion", 0) +
   "|" + PlayerPrefs.GetInt("viewtips", 1) +
   "|" + PlayerPrefs.GetInt("gamepadfl", 0) +
   "|" + PlayerPrefs.GetInt("fisheye", 0) +
   "|" + PlayerPrefs.GetInt("sensx", 5) +
   "|" + PlayerPrefs.GetInt("sensy", 5) +
   "|" + PlayerPrefs.GetInt("forcecompass", 0) +
   "|" + PlayerPrefs.GetInt("fisheyex", 5) +
   "|" + PlayerPrefs.GetInt("fisheyey", 5);
 


// A fresh Random.value in t makes each request URL different.
string url = "http://www.gamestudio.example/spacexhunter/test.php?t=" + Random.value + "&nom=" + username + "&co=" + corig + "&st=" + deviceModel + "&sr=" + resolution + "&av=" + version + "&os=" + os + "&gy=" + gyro  + "&op="+op; 
       
        www = new WWW(url);
        StartCoroutine(WaitForRequest(www));

    }

    /// <summary>
    /// Waits for the startup request. Nothing happens on an error, a reply other than exactly "ok",
    /// or a round trip of 2 seconds or more, so bt7 and bt8 stay hidden and multi stays 0.
    /// </summary>
    IEnumerator WaitForRequest(WWW www)
    {
        yield return www;

        // check for errors
        if (www.error == null)
        {
            string data = www.text;
            if ((data == "ok")&((Time.time - envoi) < 2)) { 
            float t = Time.time - envoi;
            bt7.SetActive(true);
           // Shows the round-trip time in seconds, for example "\n0.35 S".
           bt8.SetActive(true); GameObject.Find("/bt8/tt").GetComponent<TextMesh>().text = "\n" + t + " S";
            if(multiold==1) { multi = 1;  btover7.SetActive(true); PlayerPrefs.SetInt("multi", 1);  }
            // Restarts the timer so the first poll's round trip is measured on its own.
            envoi = Time.time;
            // Only this first poll sends db=1; WaitForRequest2 sends later polls without it.
            string url = "http://www.gamestudio.example/spacexhunter/t2.php?t=" + Random.value+"&db=1";
            www = new WWW(url);
            StartCoroutine(WaitForRequest2(www));
        }
        }
    }

    /// <summary>
    /// Each successful reply immediately starts the next request, so polling runs for as long as
    /// this object lives and requests succeed. An error reply ends the chain.
    /// </summary>
    IEnumerator WaitForRequest2(WWW www)
    {
        yield return www;

        // check for errors
        if (www.error == null)
        {
            string data = www.text;
            float t = Time.time - envoi;
            if (data == "ok")
            {


            }
            else
            {
                // Any reply other than "ok" must be integer text; a value such as "3" becomes the
                // count shown on bt8.
                nbp = int.Parse(data);


            }
            // For example, nbp = 3 and t = 0.42 display "3 P\n0.42 S".
            GameObject.Find("/bt8/tt").GetComponent<TextMesh>().text = "" + nbp + " P\n" + t + " S";
            envoi = Time.time;
            string url = "http://www.gamestudio.example/spacexhunter/t2.php?t=" + Random.value;
            www = new WWW(url);
            StartCoroutine(WaitForRequest2(www));
        }
    }
    void Update()
{cpt2 = cpt2 + 10f * Time.deltaTime;
    // a is the end of the 41-character window and goo is its start. For example, a = 50 shows
    // characters 9 to 49, and any a up to 41 shows the first 41 characters.
    int a = (int)cpt2;
    if (a < 1) { a = 1; }
    int goo=a - 41;
    if (goo < 0) { goo = 0; }
    // Once the window end passes the text length, the position resets to 0, so the start holds for
    // about 4.1 seconds before scrolling again.
    if (a <= taf.Length)
    {
        
            ifyou.GetComponent<TextMesh>().text =
                taf.Substring(goo, 41);
        }
    else
    { cpt2 = 0; }

// The second ticker uses the same windowing at 7 characters per second; starting at -20, it begins
// moving after about 8.7 seconds.
cpt2b = cpt2b + 7f * Time.deltaTime;
int ab = (int)cpt2b;
if (ab < 1) { ab = 1; }
int goob = ab - 41;
if (goob < 0) { goob = 0; }
if (ab <= taf2.Length)
{

ifyou2.GetComponent<TextMesh>().text =
        taf2.Substring(goob, 41);
}
else
{ cpt2b = 0; }

if (Input.GetMouseButtonDown(0))
    {

        // The click is cast from the centre camera, and the name of the collider hit picks the
        // action.
        Ray ray = GameObject.Find("/camera_groupe/VRCamera/CCamera").GetComponent<Camera>().ScreenPointToRay(Input.mousePosition); RaycastHit hit;
        if (Physics.Raycast(ray, out hit))
        {
            print(hit.collider.name);

            if (hit.collider.name == "bt1") { SceneManager.LoadScene("options"); }
            // bt2 toggles VR mode and saves it.
            if (hit.collider.name == "bt2")
            {
                if (VR == 1)
                {
                    // Leaving VR hides the countdown items and the side cameras and brings back
                    // bt5. cpt keeps falling, but the scene load at the end of Update needs VR ==
                    // 1, so nothing happens at zero.
                    VR = 0; btover2.SetActive(false);
                    PlayerPrefs.SetInt("VR", 0); pleaseput.SetActive(false);
                    counter.SetActive(false);
                    plane.SetActive(false);
                    bt5.SetActive(true);
                    cpt1 = 0;
                    lcam.SetActive(false);
                    rcam.SetActive(false);
                }
                else
                {
                    VR = 1; btover2.SetActive(true);
                    PlayerPrefs.SetInt("VR", 1); pleaseput.SetActive(true);
                    counter.SetActive(true);
                    plane.SetActive(true);
                    bt5.SetActive(false);
                    // Entering VR restarts the countdown at 11 seconds with cptd = 14. The stereo
                    // cameras come on when cpt drops below 6, after about 5 seconds, and sc1 loads
                    // after about 11 seconds.
                    cptd = 14;
                    cpt = 11;
                    cpt1 = 0;
                }
            }
            if (hit.collider.name == "bt3") { SceneManager.LoadScene("help"); }
            if (hit.collider.name == "bt4") { Application.OpenURL("http://www.gamestudio.example/space-x-hunter-free-android-game/"); }

            if (hit.collider.name == "bt5")
            {

                SceneManager.LoadScene("sc1");
            }
            if (hit.collider.name == "bt6") { Application.Quit(); }
            // bt7 toggles the multiplayer flag and saves it right away. bt7 is visible only after
            // a fast startup reply.
            if (hit.collider.name == "bt7")
            {


                if (multi == 1)
                { multi = 0; btover7.SetActive(false);
                    PlayerPrefs.SetInt("multi", 0);
                }
                else
                { multi = 1; btover7.SetActive(true);
                    PlayerPrefs.SetInt("multi", 1); }
            }
        }
    }

    // Zoom window: with cptd = 14 and cpt starting at 14, it opens after 4 seconds and lasts until
    // the countdown reaches 0.
    if ((cpt > 0) & (cpt < cptd - 4))
    {
        if (dp == 0) { dp = 1; GameObject.Find("/bloct").transform.localScale = new Vector3(55f, 55f, 55f); }
        // Lerp with t = deltaTime / 8 moves the scale a small fraction of the way from 55 toward
        // 50 each frame, easing in without overshooting.
        GameObject.Find("/bloct").transform.localScale = Vector3.Lerp(GameObject.Find("/bloct").transform.localScale, new Vector3(50f, 50f, 50f), Time.deltaTime / 8);

    }
    cpt -= Time.deltaTime;


    // GameObject.Find returns null for an inactive object, so the counter text is updated only
    // while the counter is shown, that is, in VR.
    if (GameObject.Find("/bloct/counter") != null)  {  GameObject.Find("/bloct/counter").GetComponent<TextMesh>().text = "" + (int)(cpt); }

    // In VR from the start, cpt begins at 19, so the side cameras turn on after about 13 seconds.
    if ((cpt < 6) & (VR == 1) & (cpt1 == 0))
    {
        cpt1 = 1;
        lcam.SetActive(true);
        rcam.SetActive(true);
    }
    // Loading sc1 destroys this object, which also stops any running request coroutines.
    if ((cpt < 0) & (VR == 1)) { SceneManager.LoadScene("sc1");  }
   
}


}
