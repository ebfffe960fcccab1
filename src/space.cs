/*
 * Runs one level of a space flight game in Unity. Start reads player settings from PlayerPrefs: VR
 * mode, input mode, sensitivity, focal setting, HUD offsets, mission and multiplayer flag. From
 * these it sets up cameras, input components, mission texts and tuning values, and it spawns
 * rocks, bonuses and power bricks. Update turns input into firing flags, scales speed from camera
 * yaw, refreshes the HUD every fourth frame, runs the intro sequence until cpt11 becomes 1, then
 * fires shots and spawns enemies. LateUpdate moves this object and counts down timed missions, and
 * FixedUpdate turns the ship model toward the camera. Many public static fields carry game state
 * such as score, planets, finencours and the bonus flags.
 */
using UnityEngine;
using System;
using System.Globalization;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class space : MonoBehaviour {

	/// <summary>
	/// Set from the "multi" preference; 1 selects multiplayer, which enables the multiplay
	/// component for shots, skips bonus3 spawns and disables enemy spawning and mission timers
	/// here.
	/// </summary>
	public static int multi;
	public static int tuepar;
	/// <summary>
	/// When 1, a mouse click or gamepad button press loads the "intro" scene; Start clears it to 0.
	/// </summary>
	public static int onerr;

	/// <summary>
	/// When nonzero, shots use the arme2 prefab instead of arme.
	/// </summary>
	public static int bbonus1;
	/// <summary>
	/// When nonzero, Update raises the speed cap from vitessemaxv to 32.
	/// </summary>
	public static int bbonus2;
	public static int bbonus3;
	public static int allexplose;
	public static int nbvaisseaux;
	/// <summary>
	/// 0 while the game runs; any other value stops speed handling, firing, mission timers and
	/// forward motion, and LateUpdate then drifts this object backward along -z.
	/// </summary>
	public static int finencours;
	public static int powerb;
	public int inita;
	/// <summary>
	/// While 1, enemy spawning continues even after cpt2 has passed generev; the spawn code clears
	/// it after more than 10 spawns since the last reset.
	/// </summary>
	public static int oknvvaisseau;
	public static int mission;
	public static int missionok;
	public static int score;
	public static int hitbymoi;
	public static int timetom;
	public  GameObject cam,cam2,hud;
	public int cptt;
	/// <summary>
	/// Static array that outlives scene loads; Start reallocates it and nulls slots 1 to 23,
	/// leaving slot 0 unused here.
	/// </summary>
	public static GameObject[] planetesr=new GameObject[24];
	/// <summary>
	/// Yaw limit compared with the camera yaw divided by 3.6; derived from sensi in Start.
	/// </summary>
	public float anglemax;
	public GameObject lh,powerr;
	public GameObject vais,lv;
	public int sensi;
	public float interpv;
	public GameObject lh2,lv2;
	public GameObject r1,r2,r3,r4;
	public GameObject emetteur;
	public static GameObject entree;
	public GameObject ecran2,vaisseau2,ce;
	public GameObject Cameracanvasg,Cameracanvasd;
	public GameObject sphere_inversee,sphere_canvas;
	public GameObject roche1,roche2,roche3,roche4;
	public GameObject mcam;
	public GameObject bonus1,bonus2,bonus3,trophaut,tropgauche,tropbas,tropdroite;
	/// <summary>
	/// vitesse is the current speed factor, kept between 2 and vitessemax by Update; vitessemax is
	/// the cap for the current frame.
	/// </summary>
	public float vitesse,vitessemax;
	public TextMesh text1,text2,text3,text4;
	public int effets;
	public TextMesh tt10,tt11;

	/// <summary>
	/// Fire-held flag: set by the left mouse button when uion is 0, and set to 1 at start in VR
	/// without a gamepad.
	/// </summary>
	public static int appuie;
	/// <summary>
	/// Gamepad fire flag, set while any of joystick buttons 0 to 4 goes down and cleared when any
	/// of them goes up.
	/// </summary>
	public static int appuie2;
	public float vitessemaxv;

	public TextMesh tt12,tt14;
	/// <summary>
	/// xxx and yyy hold the camera rotation terms that LateUpdate applies to the HUD sphere; tl is
	/// the countdown in seconds for missions 2 and 6.
	/// </summary>
	public float xxx,tl;
	/// <summary>
	/// det is the minimum time in seconds between two shots, checked against tmd.
	/// </summary>
	public float yyy,det;

	public int cpt1;
	public int cpt2;
	/// <summary>
	/// Spawn interval setting; Update waits intv1/15 seconds between enemy spawns, using integer
	/// division.
	/// </summary>
	public int intv1;
	public int cpt3;
	/// <summary>
	/// Time.time of the last shot, used with det and cptt to limit the firing rate.
	/// </summary>
	public float tmd;

	/// <summary>
	/// Frames since the last enemy spawn.
	/// </summary>
	public int cpt4;
	public static int hits;
	public static int planets;
	public int cpt8;
	public int cpt9;
	public int cpt10;
	/// <summary>
	/// Phase flag: 0 during the intro flight out of the mother ship, 1 once play has started.
	/// </summary>
	public static int cpt11;
	public GameObject arme;
	public GameObject arme2;
	public GameObject armeennemi;
	public GameObject tearth,tearth2;
	public GameObject cc;

	/// <summary>
	/// Slots 1 to 6 are set to 60 in Start; slot 0 is unused here.
	/// </summary>
	public static int[] genem=new int[7];
	public Quaternion oldRot;

	public AudioSource audio1;
	public AudioClip audioClip1;
	/// <summary>
	/// Frame count after which enemy spawning stops unless oknvvaisseau is 1; also the threshold
	/// for the mission 4 win check.
	/// </summary>
	public int generev;

	public float oldrx;
	public float oldry;
	public float oldrz;
	public Font MyFont;

	/// <summary>
	/// Counts frames while the game runs; the HUD refresh runs when it reaches 4 and then resets it
	/// to 0.
	/// </summary>
	public int cptac;
	public int focale;
	public float focalef;
	public GUIStyle myStyle;
	public int gux;
	public Quaternion oldcrot;
	public GameObject pc1,pc2;

	/// <summary>
	/// When 1, the cockpit models stay visible and pc1/pc2 signal top speed; when 0, Start hides
	/// them.
	/// </summary>
	public int is1st;
	public int isgamepad;
	public int VR;
	public int uion;
	public int viewtips;
	public int gamepadfl;
	public int vrscriptactif;

	// Use this for initialization
	void Start () {
		// Start must run before Update, because Update reads cam, ecran2, the text meshes and the
		// other references found here.
		vrscriptactif=1;
		VR=PlayerPrefs.GetInt("VR",0);
		 tuepar=0;
		tmd=0;
		multi=PlayerPrefs.GetInt("multi",0);
		sensi=PlayerPrefs.GetInt("sensi",5);
		focale=PlayerPrefs.GetInt("focale",5);

		// In VR sensitivity is divided by 4 with integer division and floored at 1, so a stored 5
		// becomes 1 and a stored 10 becomes 2.
		if (VR==1){
			sensi=Mathf.Max(1,sensi/4);
		}
		// Lerp factor for turning this object toward the camera; sensi 5 gives 0.1225*5-0.1025 =
		// 0.51, and sensi 1 gives 0.02.
		interpv=0.1225f*sensi-0.1025f;
		// Smaller for higher sensitivity: sensi 5 gives 4/5^1.5 ≈ 0.358, so a yaw of about 1.29
		// degrees already slows the ship, while sensi 1 gives 4.
		anglemax=4/Mathf.Pow(sensi,1.5f);
		inita =0;
		int hudpos=PlayerPrefs.GetInt("hudy",4);
		int hudposz=PlayerPrefs.GetInt("hudz",1);
		// Default hudy 4 gives a HUD height of 1.5*4-5.5 = 0.5; default hudz 1 gives a depth of 0.
		float huddpos=1.5f*hudpos-5.5f;
		float huddposz=3.125f*hudposz-3.125f;

		GameObject.Find("/flatCanvas/a").transform.localPosition=new Vector3(0f,huddpos,huddposz);
		onerr=0;
		effets=1;
		uion=PlayerPrefs.GetInt("uion",0);
		viewtips=PlayerPrefs.GetInt("viewtips",1);
		gamepadfl=PlayerPrefs.GetInt("gamepadfl",0);

		if (VR==0){
			// The default focale 5 gives a field of view of 60 in flat mode and 9+5*11 = 64 in VR.
			focalef=(10+focale*10);
		}else{
			focalef=9+focale*11;
		}

		GameObject.Find("/camera_groupe/VR_Camera/VRCamera/RCamera").GetComponent<Camera>().fieldOfView=focalef;
		GameObject.Find("/camera_groupe/VR_Camera/VRCamera/LCamera").GetComponent<Camera>().fieldOfView=focalef;
		GameObject.Find("/camera_groupe/VR_Camera/VRCamera/CCamera").GetComponent<Camera>().fieldOfView=focalef;

		// Flat mode hides both eye cameras and their canvases, then picks a control scheme: Touch3
		// for gamepad, Touch2 for the on-screen UI, otherwise only VRCamera is disabled.
		if (VR==0){
			GameObject.Find("/camera_groupe/VR_Camera/VRCamera/RCamera").SetActive(false);
			GameObject.Find("/camera_groupe/VR_Camera/VRCamera/LCamera").SetActive(false);
			GameObject.Find("/flatCanvas/Cameracanvasg").SetActive(false);
			GameObject.Find("/flatCanvas/Cameracanvasd").SetActive(false);
			if (gamepadfl==1){
				GameObject.Find("/camera_groupe/VR_Camera").GetComponent<VRCamera>().enabled=false;
				GameObject.Find("/camera_groupe/VR_Camera").GetComponent<touch>().enabled=false;
				GameObject.Find("/camera_groupe/VR_Camera").GetComponent<Touch2>().enabled=false;
				GameObject.Find("/camera_groupe/VR_Camera").GetComponent<Touch3>().enabled=true;
				GameObject.Find("/flatCanvas/uid").SetActive(false);
				GameObject.Find("/flatCanvas/uig").SetActive(false);
				vrscriptactif=0;

			}else if (uion==1){
				GameObject.Find("/camera_groupe/VR_Camera").GetComponent<VRCamera>().enabled=false;
				GameObject.Find("/camera_groupe/VR_Camera").GetComponent<touch>().enabled=false;
				GameObject.Find("/camera_groupe/VR_Camera").GetComponent<Touch2>().enabled=true;
				GameObject.Find("/camera_groupe/VR_Camera").GetComponent<Touch3>().enabled=false;
				vrscriptactif=0;
			}else{
				GameObject.Find("/camera_groupe/VR_Camera").GetComponent<VRCamera>().enabled=false;
				vrscriptactif=0;
				GameObject.Find("/flatCanvas/uid").SetActive(false);
				GameObject.Find("/flatCanvas/uig").SetActive(false);
			}
		}else{
			GameObject.Find("/camera_groupe/VR_Camera/VRCamera/CCamera").SetActive(false);
			GameObject.Find("/flatCanvas/Cameracanvas").SetActive(false);
			GameObject.Find("/camera_groupe/VR_Camera").GetComponent<VRCamera>().enabled=true;
			vrscriptactif=1;
			GameObject.Find("/camera_groupe/VR_Camera").GetComponent<touch>().enabled=false;
			GameObject.Find("/camera_groupe/VR_Camera").GetComponent<Touch2>().enabled=false;
			GameObject.Find("/camera_groupe/VR_Camera").GetComponent<Touch3>().enabled=false;
			GameObject.Find("/flatCanvas/uid").SetActive(false);
			GameObject.Find("/flatCanvas/uig").SetActive(false);
		}

		entree=GameObject.Find("/gros_vaisseaux/vaisseau_mere2/entree");
		pc1=GameObject.Find("/camera_groupe/VR_Camera/vaisseau2/pc1");
		pc2=GameObject.Find("/camera_groupe/VR_Camera/vaisseau2/pc2");
		pc1.SetActive(false);
		pc2.SetActive(false);

		oldcrot=Quaternion.identity;
		oldrx=0;
		oldry=0;
		oldrz=0;



		allexplose=0;

		vitessemaxv=8;

		trophaut=GameObject.Find("/flatCanvas/trophaut");
		tropbas=GameObject.Find("/flatCanvas/tropbas");
		tropgauche=GameObject.Find("/flatCanvas/tropgauche");
		tropdroite=GameObject.Find("/flatCanvas/tropdroite");
		tropgauche.SetActive(false);
		tropdroite.SetActive(false);
		cptac=0;

		tearth=GameObject.Find("/flatCanvas/Earth2");
		GameObject ui=GameObject.Find("/flatCanvas/Earth2/ui");
		is1st=PlayerPrefs.GetInt("is1st",1);
		isgamepad=PlayerPrefs.GetInt("isgamepad",0);
		focale=PlayerPrefs.GetInt("focale",5);
		int fisheye=PlayerPrefs.GetInt("fisheye",0);
		int fishex=PlayerPrefs.GetInt("fisheyex",5);
		Debug.Log("fisheye"+fisheye);
		Debug.Log("fisheyex"+fishex);


		// Scale of the ship model: focale 5 gives 1.75*5+5.25 = 14, or 9 with fisheye on and the
		// default fisheyex of 5.
		float ssx=1.75f*focale+5.25f;
		if (fisheye==1){
			ssx-=fishex;
		}

		Debug.Log("ssx"+ssx);
		// Depth of the ship model: focale 4 gives 326.75, focale 5 gives exactly 269, and focale 6
		// would give 211.25, which the floor raises to 269.
		float ssy=-57.75f*focale+557.75f;
		if (ssy<269){
			ssy=269;
		}
		GameObject.Find("/camera_groupe/VR_Camera/vaisseau2").transform.localScale=new Vector3(ssx,ssx,ssx);
		GameObject.Find("/camera_groupe/VR_Camera/vaisseau2").transform.localPosition=new Vector3(-1.3454f,-41.901f,ssy);



		// Every width threshold assigns the same value, so the font size ends up 14 in VR and 18
		// in flat mode whatever the width.
		int fontsize=14;
		int yy=0;
		if (VR==1){

		yy=GameObject.Find("/camera_groupe/VR_Camera/VRCamera/RCamera").GetComponent<Camera>().pixelWidth;
		// In VR the right eye camera's pixel width is doubled before the thresholds are tested.
		yy=yy*2;
			fontsize=14;

			if (yy<=1920){
				fontsize=14;
			}
			if (yy<=1280){
				fontsize=14;
			}
			if (yy<=1024){
				fontsize=14;
			}
			if (yy<=960){
				fontsize=14;
			}
			tearth.GetComponent<TextMesh>().fontSize=fontsize;
		// With hudz 1 the label character size is 100 and the UI scale is (172, 86, 86).
		tearth.GetComponent<TextMesh>().characterSize=100-huddposz;

		ui.transform.localScale=new Vector3(180-8*hudposz,90-4*hudposz,90-4*hudposz);
		ui.transform.localPosition=new Vector3(0,150,0);
			// Without a gamepad in VR firing starts on; a left mouse button release clears it when
			// uion is 0.
			if (isgamepad==0){
				appuie=1;

			}else{
				appuie=0;
			}

		}else{
			yy=GameObject.Find("/camera_groupe/VR_Camera/VRCamera/CCamera").GetComponent<Camera>().pixelWidth;

			fontsize=18;

			if (yy<=1920){
				fontsize=18;
			}
			if (yy<=1280){
				fontsize=18;
			}
			if (yy<=1024){
				fontsize=18;
			}
			if (yy<=960){
				fontsize=18;
			}
			tearth.GetComponent<TextMesh>().fontSize=fontsize;
			tearth.GetComponent<TextMesh>().characterSize=100-huddposz;

			// In flat mode with hudz 1 the UI scale is (197, 99, 99).
			ui.transform.localScale=new Vector3(205-8*hudposz,103-4*hudposz,103-4*hudposz);

			appuie=0;
		}


		genem[1]=60;
		genem[2]=60;
		genem[3]=60;
		genem[4]=60;
		genem[5]=60;
		genem[6]=60;
		appuie2=0;

		// A stored is1st of 0 hides the cockpit model, the r1 to r4 parts and the speed markers
		// pc1 and pc2.
		if (is1st==0){

			GameObject.Find("/camera_groupe/VR_Camera/vaisseau2/vaisseau2").SetActive(false);
			GameObject.Find("/camera_groupe/VR_Camera/vaisseau2/r1").SetActive(false);
			GameObject.Find("/camera_groupe/VR_Camera/vaisseau2/r2").SetActive(false);
			GameObject.Find("/camera_groupe/VR_Camera/vaisseau2/r3").SetActive(false);
			GameObject.Find("/camera_groupe/VR_Camera/vaisseau2/r4").SetActive(false);

			GameObject.Find("/camera_groupe/VR_Camera/vaisseau2/pc1").SetActive(false);
			GameObject.Find("/camera_groupe/VR_Camera/vaisseau2/pc2").SetActive(false);


		}


		tt14=GameObject.Find("/flatCanvas/a/tt14").GetComponent<TextMesh>();
		missionok=0;


		// Default spawn interval; each mission branch below may override it, together with
		// generev, vitessemaxv and tl.
		intv1=60;
		mission=PlayerPrefs.GetInt("mission",1);
		if (multi==0){
			// Single-player: the multiplay component is turned off and the mission number picks
			// the texts, tips, targets and tuning.
			GameObject.Find("/camera_groupe").GetComponent<multiplay>().enabled=false;
			if (mission==1){
				GameObject.Find("/flatCanvas/mission").GetComponent<TextMesh>().text="Mission 1 \n<material=1><size=16>Find\n3 power bricks\nand then return\nto the mother ship</size></material>";
				GameObject.Find("/flatCanvas/mission2").GetComponent<TextMesh>().text="Mission 1 \n<material=1><size=8>Find\n3 power bricks\nand then return\nto the mother ship</size></material>";
				GameObject.Find("/flatCanvas/a/time_left").SetActive(false);
				GameObject.Find("/flatCanvas/a/tt14").SetActive(false);
				GameObject.Find("/flatCanvas/a/Cube8").SetActive(false);
				GameObject.Find("/satellite").SetActive(false);

				generev=3000;
				uit.tp[9]="WATCH\nOUT FOR METEORITES";
				uit.tp[10]="DO NOT APPROACH\nTOO CLOSE\nOF THE BIG SPACESHIPS";
				uit.tp[11]="POWER BRICKS\nARE IN ORBIT\nOF THE PLANETS";
				uit.tp[12]="RECOVER THE BONUS\nFOR IMPROVING\nYOUR POWER";

				uit.texteaafficher="Mission 1 \nFind\n3 power bricks\nand then return\nto the mother ship";
				uit.texteglobalaafficher=uit.texteaafficher;

				// Places 16 power bricks named pow1 to pow16, each around a random planet from 1
				// to 23, at 1.2 times its world radius in the horizontal plane and at the planet's
				// height. The Min keeps a Random.value of 1.0, which would give 24, on planet 23.
				for (int i=1;i<=16;i++){
					int rr=Mathf.Min((int)(UnityEngine.Random.value*23)+1,23);//1-23
					GameObject glob=GameObject.Find("/planetes/planete"+rr);
					float rayon=glob.transform.lossyScale.x*glob.GetComponent<SphereCollider>().radius;
					float angle=(UnityEngine.Random.value*6.26f);
					float rru=UnityEngine.Random.value*6.26f;
					float posx=glob.transform.position.x+Mathf.Cos(angle)*(rayon*1.2f);
					float posz=glob.transform.position.z+Mathf.Sin(angle)*(rayon*1.2f);
					GameObject g=Instantiate(powerr,new Vector3(posx,glob.transform.position.y,posz),UnityEngine.Random.rotation)as GameObject;
					g.name="pow"+i;
				}
				tearth.GetComponent<TextMesh>().text="POWER BRICK\n ";
				// The 3D label points at pow1 only.
				GameObject.Find("/flatCanvas/Earth2").GetComponent<ObjectLabel3d>().target=GameObject.Find ("/pow1").transform;
				vitessemaxv=10;
			}
			else if (mission==2){
				GameObject.Find("/satellite").SetActive(false);
				GameObject.Find("/flatCanvas/mission").GetComponent<TextMesh>().text="Mission 2 \n<material=1><size=16>Destroy 20 enemies\nand then return\nto the mother ship\nin 5 minutes</size></material>";
				GameObject.Find("/flatCanvas/mission2").GetComponent<TextMesh>().text="Mission 2 \n<material=1><size=8>Destroy 20 enemies\nand then return\nto the mother ship\nin 5 minutes</size></material>";

				uit.texteaafficher="Mission 2 \nDestroy 20 enemies\nand then return\nto the mother ship\nin 5 minutes";
				uit.texteglobalaafficher=uit.texteaafficher;

				uit.tp[9]="IDENTIFY THE \nWHITE BALLS OF ENERGY\nPRODUCED BY ENEMIES\nSPACESHIPS WHEN\nTHEY ATTACK PLANETS";
				uit.tp[10]="DESTROY SPACESHIPS\nHOOKED TO PLANETS FOR\nGIVING THEM\nLIFE TIME";
				uit.tp[11]="FIND A\nRED BONUS\nWILL GIVE YOU SPEED";
				uit.tp[12]="ENEMIES SPACESHIPS\nMORE OFTEN APPEAR\nIN THE CENTER\nOF THE SOLAR SYSTEM";


				vitessemaxv=11;
				// Mission 2 counts 300 seconds down in LateUpdate and destroys the player when the
				// timer drops below 0; intv1 20 gives one spawn per second.
				tl=300;
				intv1=20;
				generev=3000;
				GameObject.Find("/flatCanvas/Earth2").SetActive(false);

			}
			else if (mission==3){
				GameObject.Find("/flatCanvas/mission").GetComponent<TextMesh>().text="Mission 3 \n<material=1><size=16>Find the satellite,\nturn its face\ntoward the sun\nand return to the mother ship</size></material>";
				GameObject.Find("/flatCanvas/mission2").GetComponent<TextMesh>().text="Mission 3 \n<material=1><size=8>Find the satellite,\nturn its face\ntoward the sun\nand return to the mother ship</size></material>";
				GameObject.Find("/flatCanvas/a/time_left").SetActive(false);
				GameObject.Find("/flatCanvas/a/tt14").SetActive(false);
				GameObject.Find("/flatCanvas/a/Cube8").SetActive(false);

				uit.texteaafficher="Mission 3 \nFind the satellite,\nturn its face\ntoward the sun\nand return to the mother ship";
				uit.texteglobalaafficher=uit.texteaafficher;

				uit.tp[9]="THE SATALLITE\nIS IN ORBIT\nOF A PLANET";
				uit.tp[10]="WHEN THE SATELLITE\nWILL BE\nIN THE RIGHT DIRECTION\nIT WILL GIVE LIGHT\nTO SPACE";
				uit.tp[11]="TAKE A RED BONUS\nFOR BROWSE SPACE\nFASTER";
				uit.tp[12]="SHOOT SATELLITE\nNOT TOO CLOSE\nFOR TURNING IT";
				int poss;
				// Picks 1 to 5; a Random.value of exactly 1.0 gives 6, which falls through to the
				// last position.
				poss=(int)(UnityEngine.Random.value*5+1);

				if (poss==1){
					GameObject.Find("/satellite").transform.position=new Vector3(7216,-1690,-4403);
				}else if (poss==2){
					GameObject.Find("/satellite").transform.position=new Vector3(-5911,-1552,-3618);
				}else
				if (poss==3){
					GameObject.Find("/satellite").transform.position=new Vector3(-7053,2246,-7684);
				}else if (poss==4){
					GameObject.Find("/satellite").transform.position=new Vector3(-4044,-1224,10012);

				}else {
					GameObject.Find("/satellite").transform.position=new Vector3(8055,2818,-1041);
				}

				tearth.GetComponent<TextMesh>().text="SATELLITE\n ";
				GameObject.Find("/flatCanvas/Earth2").GetComponent<ObjectLabel3d>().target=GameObject.Find ("/satellite").transform;

				vitessemaxv=12;
				intv1=60;
				generev=3000;
			}
			else if (mission==4){
				GameObject.Find("/flatCanvas/mission").GetComponent<TextMesh>().text="Mission 4 \n\n<material=1><size=16>Protect\nthe earth</size></material>";
				GameObject.Find("/flatCanvas/mission2").GetComponent<TextMesh>().text="Mission 4 \n\n<material=1><size=8>Protect\nthe earth</size></material>";
				GameObject.Find("/flatCanvas/a/time_left").SetActive(false);
				GameObject.Find("/flatCanvas/a/tt14").SetActive(false);
				GameObject.Find("/flatCanvas/a/Cube8").SetActive(false);
				GameObject.Find("/satellite").SetActive(false);
				uit.tp[9]="KEEP YOU \nFROM THE EARTH\nTO SEE WHERE ARE\nENEMIES SPACESHIPS";
				uit.tp[10]="ENEMIES ARE MOVING\nTOWARDS THE EARTH\nHURRY UP";
				uit.tp[11]="MAKE\nHEDGEHOPPING FLIGHTS";
				uit.tp[12]="TIME IS SHORT\nFOR THE EARTH";
				uit.texteaafficher="Mission 4 \nProtect\nthe earth";
				uit.texteglobalaafficher=uit.texteaafficher;
				GameObject.Find("/flatCanvas/Earth2").GetComponent<ObjectLabel3d>().target=GameObject.Find ("/planetes/planete1").transform;
				vitessemaxv=16;
				intv1=30;
				// Mission 4 runs spawning for 7000 frames; Update then calls gagne4 once fewer
				// than 5 enemies remain.
				generev=7000;
			}
			else if (mission==5){
				// Mission 5 makes the six cruiser cannons fire at the player from Update.
				GameObject.Find("/flatCanvas/mission").GetComponent<TextMesh>().text="Mission 5 \n<material=1><size=16>Destroy\nthe enemy cruisers 6\nand return\nto the mother ship</size></material>";
				GameObject.Find("/flatCanvas/mission2").GetComponent<TextMesh>().text="Mission 5 \n<material=1><size=8>Destroy\nthe enemy cruisers 6\nand return\nto the mother ship</size></material>";
				GameObject.Find("/flatCanvas/a/time_left").SetActive(false);
				GameObject.Find("/flatCanvas/a/tt14").SetActive(false);
				GameObject.Find("/flatCanvas/a/Cube8").SetActive(false);
				GameObject.Find("/satellite").SetActive(false);

				uit.texteaafficher="Mission 5 \nDestroy\nthe enemy cruisers 6\nand return\nto the mother ship";
				uit.texteglobalaafficher=uit.texteaafficher;

				uit.tp[9]="LOCATE CRUISERS\nWITH THE POWER BALL\nOF THEIR REACTOR";
				uit.tp[10]="BEWARE OF\nENEMIES SHOTS";
				uit.tp[11]="DO NOT\nSLOW DOWN\nAPPROACH OF CRUISERS";
				uit.tp[12]="CRUISERS\nFLYING BY 3";

				vitessemaxv=16;
				intv1=30;
				generev=7000;

				GameObject.Find("/flatCanvas/Earth2").SetActive(false);

			}else if (mission==6){
				GameObject.Find("/satellite").SetActive(false);
				GameObject.Find("/flatCanvas/mission").GetComponent<TextMesh>().text="Mission 6 \n\n<material=1><size=16>Protect all planets\nfor 10 minutes</size></material>";
				GameObject.Find("/flatCanvas/mission2").GetComponent<TextMesh>().text="Mission 6 \n\n<material=1><size=8>Protect all planets\nfor 10 minutes</size></material>";

				uit.texteaafficher="Mission 6 \nProtect all planets\nfor 10 minutes";
				uit.texteglobalaafficher=uit.texteaafficher;

				uit.tp[9]="USE THE BONUS\nFOR WINNING\nTHIS MISSION";
				uit.tp[10]="BEWARE OF\nENEMIES SHOTS";
				uit.tp[11]="DYING PLANETS\nCOVERING OF LAVA";
				uit.tp[12]="YOUR SPEED\nIS YOUR\nMAIN ASSET";
				// Mission 6 counts 600 seconds down, and gagne6 is called when the timer drops
				// below 0.
				tl=600;
				intv1=30;
				generev=3000;
				vitessemaxv=32;

				GameObject.Find("/flatCanvas/Earth2").SetActive(false);

			}

		}else{
			// Multiplayer hides the satellite, the label, the timer and the power brick counters.
			GameObject.Find("/satellite").SetActive(false);
			GameObject.Find("/flatCanvas/mission").GetComponent<TextMesh>().text="Multimode\n<material=1><size=16>BETA VERSION\nPLEASE CONTACT\nsupport@game.example\nif you find some bug</size></material>";
			GameObject.Find("/flatCanvas/mission2").GetComponent<TextMesh>().text="Multimode\n<material=1><size=8>BETA VERSION\nPLEASE CONTACT\nsupport@game.example\nif you find some bug</size></material>";
			uit.texteaafficher="Multimode\nBETA VERSION\nPLEASE CONTACT\nsupport@game.example\nif you find some bug";
			uit.texteglobalaafficher=uit.texteaafficher;
			uit.tp[9]="";
			uit.tp[10]="BEWARE OF\nENEMIES SHOTS";
			uit.tp[11]="";
			uit.tp[12]="YOUR SPEED\nIS YOUR\nMAIN ASSET";
			tl=600;
			intv1=30;
			generev=3000;

			vitessemaxv=16;
			GameObject.Find("/flatCanvas/Earth2").SetActive(false);
			GameObject.Find("/flatCanvas/a/time_left").SetActive(false);
			GameObject.Find("/flatCanvas/a/tt14").SetActive(false);
			GameObject.Find("/flatCanvas/a/Cube8").SetActive(false);
			GameObject.Find("/flatCanvas/a/tt13").SetActive(false);
			GameObject.Find("/flatCanvas/a/power_bricks").SetActive(false);

		}
		cptt=0;
		powerb=0;
		hitbymoi=0;
		// ne pas se mettre en economie d'energie
		Screen.sleepTimeout=SleepTimeout.NeverSleep;

		bbonus1=0;
		bbonus2=0;
		bbonus3=0;
		audio1 = GameObject.Find("/camera_groupe").GetComponent<AudioSource>();
		hits =0;
		// LateUpdate destroys the player when this count falls below 1.
		planets =23;
		nbvaisseaux=0;
		finencours=0;
		// Fresh array each run, so planet references from a previous scene are not kept.
		planetesr=new GameObject[24];
		for (int rr=1;rr<=23;rr++){
			planetesr[rr]=null;
		}
		vitessemax=400;
		timetom=30000;
		oknvvaisseau=1;
		// Starts from the score saved under "newscore".
		score=PlayerPrefs.GetInt("newscore",0);
		cpt11=0;
		sphere_inversee=GameObject.Find("/sphere_inversee");
		cam=GameObject.Find("/camera_groupe/VR_Camera/VRCamera");
		cam2=GameObject.Find("/camera_groupe/VR_Camera/VRCamera/RCamera");

		// RCamera is active only in VR, so the 3D labels then project through the left eye camera,
		// and otherwise through the centre camera.
		if (cam2!=null && cam2.activeInHierarchy){
			print("VR !");
			ObjectLabel3d.cameraToUse=GameObject.Find("/camera_groupe/VR_Camera/VRCamera/LCamera").GetComponent<Camera>();
			ObjectLabel3d.cam=GameObject.Find("/camera_groupe/VR_Camera/VRCamera/LCamera").GetComponent<Camera>();
			ObjectLabel3d.camTransform=GameObject.Find("/camera_groupe/VR_Camera/VRCamera/LCamera").GetComponent<Camera>().transform;
		}else{
			mcam=GameObject.Find("/camera_groupe/VR_Camera/VRCamera/CCamera");
			ObjectLabel3d.cameraToUse=GameObject.Find("/camera_groupe/VR_Camera/VRCamera/CCamera").GetComponent<Camera>();
			ObjectLabel3d.cam=GameObject.Find("/camera_groupe/VR_Camera/VRCamera/CCamera").GetComponent<Camera>();
			ObjectLabel3d.camTransform=GameObject.Find("/camera_groupe/VR_Camera/VRCamera/CCamera").GetComponent<Camera>().transform;
		}

		ecran2=GameObject.Find("/flatCanvas/a/e/ecran2");
		ce=GameObject.Find("/flatCanvas/a/e");
		Cameracanvasg=GameObject.Find("/flatCanvas/Cameracanvasg");
		Cameracanvasd=GameObject.Find("/flatCanvas/Cameracanvasd");
		lh=GameObject.Find("/flatCanvas/a/e/ch");
		lv=GameObject.Find("/flatCanvas/a/e/cv");
		lh2=GameObject.Find("/flatCanvas/a/e/ch2");
		lv2=GameObject.Find("/flatCanvas/a/e/cv2");
		emetteur=GameObject.Find("/emetteur");
		vaisseau2=GameObject.Find("/camera_groupe/VR_Camera/vaisseau2");
		r1=GameObject.Find("/camera_groupe/VR_Camera/vaisseau2/r1");
		r2=GameObject.Find("/camera_groupe/VR_Camera/vaisseau2/r2");
		r3=GameObject.Find("/camera_groupe/VR_Camera/vaisseau2/r3");
		r4=GameObject.Find("/camera_groupe/VR_Camera/vaisseau2/r4");
		cc=GameObject.Find("/camera_groupe/VR_Camera/vaisseau2/cc");
		sphere_canvas=GameObject.Find("/flatCanvas/a/sphere_1000");
		text1=GameObject.Find("/flatCanvas/a/text1").GetComponent<TextMesh>();
		text2=GameObject.Find("/flatCanvas/a/text2").GetComponent<TextMesh>();
		text3=GameObject.Find("/flatCanvas/a/text3").GetComponent<TextMesh>();
		text4=GameObject.Find("/flatCanvas/a/text4").GetComponent<TextMesh>();
		tt10=GameObject.Find("/flatCanvas/a/tt10").GetComponent<TextMesh>();
		// Below the floor of 2 that Update applies, so the first frame raises it to 2.
		vitesse=0.5f;
		cpt1=0;
		cpt2=0;
		cpt4=0;
		cpt8=0;
		cpt9=0;
		cpt10=0;

		// Spawns 300 rocks, 100 of each of three prefabs, in a cube of side 6000 centred at (6000,
		// 0, 6000). The integer Range(10,50) gives uniform scales from 10 to 49.
		for (int i=1;i<=100;i++){
			//créé les roches
			GameObject g=Instantiate(roche1,new Vector3(6000+UnityEngine.Random.value*6000-3000,UnityEngine.Random.value*6000-3000,6000+UnityEngine.Random.value*6000-3000),UnityEngine.Random.rotation)as GameObject;
			g.transform.localScale=Vector3.one*UnityEngine.Random.Range(10,50);
			g.name="roa"+i;

			GameObject g2=Instantiate(roche2,new Vector3(6000+UnityEngine.Random.value*6000-3000,UnityEngine.Random.value*6000-3000,6000+UnityEngine.Random.value*6000-3000),UnityEngine.Random.rotation)as GameObject;
			g2.transform.localScale=Vector3.one*UnityEngine.Random.Range(10,50);
			g2.name="rob"+i;
			GameObject g3=Instantiate(roche3,new Vector3(6000+UnityEngine.Random.value*6000-3000,UnityEngine.Random.value*6000-3000,6000+UnityEngine.Random.value*6000-3000),UnityEngine.Random.rotation)as GameObject;
			g3.transform.localScale=Vector3.one*UnityEngine.Random.Range(10,50);
			g3.name="roc"+i;
		}
		// Ten rocks of the fourth kind go in a cube of side 6000 around the origin, with a
		// separate scale from 0.4 to 2 on each axis.
		for (int i=1;i<=10;i++){
			//créé les roches
			GameObject g4=Instantiate(roche4,new Vector3(UnityEngine.Random.value*6000-3000,UnityEngine.Random.value*6000-3000,UnityEngine.Random.value*6000-3000),UnityEngine.Random.rotation)as GameObject;
			g4.transform.localScale=new Vector3(UnityEngine.Random.Range(0.4f,2f),UnityEngine.Random.Range(0.4f,2f),UnityEngine.Random.Range(0.4f,2f));
			g4.name="rod"+i;

		}
		// Eight of each bonus in a cube of side 20000 around the origin; bonus3 is left out in
		// multiplayer.
		for (int i=1;i<=8;i++){
			GameObject g=Instantiate(bonus1,new Vector3(UnityEngine.Random.value*20000-10000,UnityEngine.Random.value*20000-10000,UnityEngine.Random.value*20000-10000),Quaternion.identity)as GameObject;
			g.name="bonus1-"+i;
			GameObject g2=Instantiate(bonus2,new Vector3(UnityEngine.Random.value*20000-10000,UnityEngine.Random.value*20000-10000,UnityEngine.Random.value*20000-10000),Quaternion.identity)as GameObject;
			g2.name="bonus2-"+i;
			if (multi!=1){
				GameObject g3=Instantiate(bonus3,new Vector3(UnityEngine.Random.value*20000-10000,UnityEngine.Random.value*20000-10000,UnityEngine.Random.value*20000-10000),Quaternion.identity)as GameObject;
				g3.name="bonus3-"+i;
			}
		}

		// Shot cooldown: 0.03 s only in flat single-player mode, 0.3 s otherwise. Update checks it
		// every fourth frame, so the effective gap can be longer.
		if (VR==0 && multi==0){
			det=0.03f;
		}else{
			det=0.3f;
		}

	}

	// Update is called once per frame
	void Update () {

			// Buttons 0 to 4 share one flag, so releasing any of them stops fire even if another
			// is still held.
			if (isgamepad==1){
				for (int iii=0;iii<5;iii++){


					if (Input.GetKeyDown("joystick 1 button "+iii)) {
						appuie2=1;
						if (onerr==1){
							SceneManager.LoadScene("intro");
						}
					}
					if (Input.GetKeyUp("joystick 1 button "+iii)) {
						appuie2=0;

					}
				}
			}

		// Escape always returns to the intro scene.
		if (Input.GetKeyDown(KeyCode.Escape)) {

			SceneManager.LoadScene("intro");


						}

		if (uion==0){
			if (Input.GetMouseButtonDown(0)){
				if (onerr==1){
					SceneManager.LoadScene("intro");
				}
				appuie=1;
			}
		}

		if (uion==0){
		if (Input.GetMouseButtonUp(0)){
				appuie=0;
		}}



		// Speed and HUD handling run only while the game is not over.
		if (finencours==0){

		float ycam=cam.transform.localEulerAngles.y;
		float yth;
		float xcam=cam.transform.localEulerAngles.x;

		// Euler angles come in 0 to 360, so values above 180 are shifted to negative first: a yaw
		// of 350 becomes -10 and then -2.78, beyond -0.358 for sensi 5, so the ship slows.
		if (ycam<180){
			yth=ycam/3.6f;
		}else{
			yth=ycam-360;
			yth/=3.6f;
		}


		// Each frame out of the yaw range divides speed by 1.1, and each frame inside multiplies
		// it by 1.1; from the floor of 2, reaching 10 takes 17 frames because 1.1^17 ≈ 5.05.
		if (yth<-anglemax){
			vitesse/=1.1f;
			tropgauche.SetActive(true);
			if (is1st==1){
				pc1.SetActive(false);
				pc2.SetActive(false);
			}
		}else if (yth>anglemax){
			vitesse/=1.1f;
			tropdroite.SetActive(true);
			if (is1st==1){
				pc1.SetActive(false);
				pc2.SetActive(false);
			}
		}else {
			tropgauche.SetActive(false);
			tropdroite.SetActive(false);
			vitesse *=1.1f;

		}
		if (vitesse<2){
			vitesse=2;
		}

		if (bbonus2==0){
			vitessemax=vitessemaxv;
		}else{
			vitessemax=32;
		}

		// At the cap the cockpit speed markers appear; leaving the yaw range hides them again.
		if (vitesse>vitessemax){
			vitesse=vitessemax;
			if (is1st==1){
				pc1.SetActive(true);
				pc2.SetActive(true);
			}
		}




		cptac++;
		if (cptac==4){
			// Re-arms firing once det seconds have passed since the last shot; cptt is 1 between a
			// shot and this reset.
			if (cptt==1 && Time.time-tmd>det){//temps entre deux tirs
				cptt=0;
			}
			text1.text=""+score;



			float xth;
			// Pitch is brought into -180 to 180 and divided by 600, so a pitch of 30 degrees gives
			// 0.05 and moves the horizontal line by 0.5.
			if (xcam<180){
				xth=xcam/600;
			}else{
				xth=xcam-360;
				xth/=600;
			}

			if (xth<-0.5){
				xth=-0.5f;}
			if (xth>0.5){
				xth=0.5f;}
			float xvais=transform.eulerAngles.x;
			float xth2;
			if (xvais<180){
				xth2=xvais/600;
			}else{
				xth2=xvais-360;
				xth2/=600;
			}

			// The screen tint's alpha grows with speed, vitesse/60, and stops at 0.25 from speed
			// 15 upward.
			ecran2.GetComponent<Renderer>().materials[0].color=new Color(255,0,0,Mathf.Min(vitesse/60,0.25f));


			cptac=0;
			float yvais=transform.eulerAngles.y;
			float yth2;
			if (yvais<180){
				yth2=yvais/36;
			}else{
				yth2=yvais-360;
				yth2/=36;
			}
			// The lines lh and lv track the camera's pitch and yaw; lh2 and lv2 track this
			// object's own angles, with yaw divided by 36 and scaled by 0.4.
			lh.transform.localPosition=new Vector3(lh.transform.localPosition.x,0.18714f-xth*10,lh.transform.localPosition.z);
			lv.transform.localPosition=new Vector3(-0.1328125f+yth*0.03f,lv.transform.localPosition.y,lv.transform.localPosition.z);
			lh2.transform.localPosition=new Vector3(lh2.transform.localPosition.x,0.187149f-xth2*15,lh2.transform.localPosition.z);
			lv2.transform.localPosition=new Vector3(-0.1328125f+yth2*0.4f,lv2.transform.localPosition.y,lv2.transform.localPosition.z);

			sphere_inversee.transform.position=transform.position;



			// Speed shown times 100, so the floor of 2 reads 200.
			tt10.text=""+(int)(vitesse*100);
			allexplose=0;
		}
		}

		// The emitter is kept ahead of this object along the camera's view, further ahead at
		// higher speed.
		emetteur.transform.position=transform.position+cam.transform.forward*50*vitesse*Time.deltaTime;
		// a-(a-b) reduces to b, so xxx and yyy hold the quaternion x component of the camera's
		// local rotation and the y component of its world rotation; LateUpdate applies them to the
		// HUD sphere as Euler degrees.
		xxx=this.transform.rotation.x-(this.transform.rotation.x-cam.transform.localRotation.x);
		yyy=this.transform.rotation.y-(this.transform.rotation.y-cam.transform.rotation.y);

		// Intro phase, driven by the ship model's world z. Past 600 the mission text fades; past
		// 1000 the intro texts move back 80 units each frame; past 1380 the intro UI and the
		// shadow are hidden; past 1400 play starts. inita advances 0, 1, 2, 3 so that each of the
		// first three touch reinit calls runs once.
		if (cpt11==0){
			//grace au bug de WMR on est obligé de vérifier si, au départ, la réorientation est fini
			//avant de lancer le jeu
			float rndhud=(UnityEngine.Random.value*0.6f)-0.3f;
			// The random change in scale adds up frame after frame, so the mission text scale
			// wanders while the intro lasts.
			GameObject.Find("/flatCanvas/mission").transform.localScale+=new Vector3(rndhud,rndhud,rndhud);
			GameObject.Find("/flatCanvas/mission2").transform.localScale+=new Vector3(rndhud,rndhud,rndhud);

			float newZ=vaisseau2.transform.position.z;
			if (newZ>1000){
				if (GameObject.Find("/flatCanvas/uii")!= null) { GameObject.Find("/flatCanvas/uii").transform.position+=new Vector3(0,0,-80);
					GameObject.Find("/flatCanvas/mission").transform.position+=new Vector3(0,0,-80);GameObject.Find("/flatCanvas/mission2").transform.position+=new Vector3(0,0,-80);}

				if (inita==1){
					inita=2; GameObject.Find("/camera_groupe/VR_Camera/").GetComponent<touch>().reinit();
				}

			}
			if (newZ>1380){

				if (GameObject.Find("/flatCanvas/uii")!= null) { GameObject.Find("/flatCanvas/uii").SetActive(false);}
				if (GameObject.Find("/camera_groupe/VR_Camera/vaisseau2/vaisseau2/ombre")!= null) {GameObject.Find("/camera_groupe/VR_Camera/vaisseau2/vaisseau2/ombre").SetActive(false);}
				if (inita==2){
					inita=3; GameObject.Find("/camera_groupe/VR_Camera/").GetComponent<touch>().reinit();
				}
			}
			if (newZ>1400){
				// The 1400 test comes before the 600 test in this if/else chain, so the fade stops
				// in the frame that hides the texts and sets cpt11 to 1.
				uit.taf=1;
				entree.SetActive(false);

				GameObject.Find("/gros_vaisseaux/vaisseaumere_interieur").SetActive(false);

				GameObject.Find("/flatCanvas/mission").SetActive(false);GameObject.Find("/flatCanvas/mission2").SetActive(false);
					cpt11=1;
					GameObject.Find("/camera_groupe/VR_Camera/").GetComponent<touch>().reinit();
					if (trophaut!=null) {trophaut.SetActive(false);}
					if (tropbas!=null){tropbas.SetActive(false);}

			}

			else if (newZ>600){//enleve  le message de mission
				//fin de l'anim intro
				if (inita==0){
					inita=1;
					GameObject.Find("/camera_groupe/VR_Camera/").GetComponent<touch>().reinit();
				}


				// The lerp factor Time.deltaTime/0.5 is about 0.033 per frame at 60 fps, so the
				// text alpha shrinks toward 0 by that share each frame.
				GameObject.Find("/flatCanvas/mission").GetComponent<Renderer>().materials[0].color=Color.Lerp(GameObject.Find("/flatCanvas/mission").GetComponent<Renderer>().materials[0].color,new Color32(255,255,255,0),Time.deltaTime/0.5f);
				GameObject.Find("/flatCanvas/mission2").GetComponent<Renderer>().materials[0].color=Color.Lerp(GameObject.Find("/flatCanvas/mission2").GetComponent<Renderer>().materials[0].color,new Color32(255,255,255,0),Time.deltaTime/0.5f);

			}



		}else if(cc!=null){
			// Action code runs only after the intro and only while cc exists.
			if (cpt11==1 && finencours==0){
				cpt8++;
			// The block runs once cpt8 exceeds 0.05 seconds' worth of frames; at 60 fps that is 3,
			// so it runs every fourth frame.
			if (cpt8>0.05f/Time.deltaTime){


					if (multi==0 && mission==5){
						// Picks cruiser 1 to 6; a Random.value of 1.0 gives 7, which matches no
						// object, and the null check then skips the shot.
						int gene=(int)(UnityEngine.Random.value*6+1);
						GameObject gg=GameObject.Find("/gros_vaisseaux/petits_vaisseauxmere"+(gene)+"/canon");

						if (gg!=null){
							// The enemy shot starts up to 5 units from the cannon, is aimed at the
							// ship model and pushed along its local y axis.
							GameObject g=Instantiate(armeennemi,gg.transform.position+new Vector3(UnityEngine.Random.Range(-5,5),UnityEngine.Random.Range(-5,5),UnityEngine.Random.Range(-5,5)),Quaternion.identity)as GameObject;
							g.name="enar"+cpt2;
							g.transform.LookAt(vaisseau2.transform.position);
							g.transform.Rotate(90,0,0);
							g.GetComponent<Rigidbody>().AddRelativeForce(0,25000,0);
						}
						// Each remaining cruiser moves along its negative right axis.
						gg=GameObject.Find("/gros_vaisseaux/petits_vaisseauxmere1");
						if (gg!=null){
							gg.transform.position+=gg.transform.right*-10*Time.deltaTime;
						}
						gg=GameObject.Find("/gros_vaisseaux/petits_vaisseauxmere2");
						if (gg!=null){
							gg.transform.position+=gg.transform.right*-10*Time.deltaTime;
						}
						gg=GameObject.Find("/gros_vaisseaux/petits_vaisseauxmere3");
						if (gg!=null){
							gg.transform.position+=gg.transform.right*-10*Time.deltaTime;
						}
						gg=GameObject.Find("/gros_vaisseaux/petits_vaisseauxmere4");
						if (gg!=null){
							gg.transform.position+=gg.transform.right*-10*Time.deltaTime;
						}
						gg=GameObject.Find("/gros_vaisseaux/petits_vaisseauxmere5");
						if (gg!=null){
							gg.transform.position+=gg.transform.right*-10*Time.deltaTime;
						}
						gg=GameObject.Find("/gros_vaisseaux/petits_vaisseauxmere6");
						if (gg!=null){
							gg.transform.position+=gg.transform.right*-10*Time.deltaTime;
						}

					}
					// Fires on mouse or VR fire, or on a gamepad button when isgamepad is 1,
					// provided the cooldown flag cptt is clear.
					if (appuie==1|| (isgamepad==1 && appuie2==1)){

						if (cptt==0){
							if (bbonus1==0){
								// The standard shot starts at cc, faces the camera, is tipped 90
								// degrees and pushed along its negative local y axis.
								GameObject g=Instantiate(arme,cc.transform.position,Quaternion.identity)as GameObject;
								g.name="ar"+cpt2;
								g.transform.LookAt(cam.transform);
								g.transform.Rotate(90,0,0);
								g.GetComponent<Rigidbody>().AddRelativeForce(0,-45000,0);
								if (multi==1){
									// Shot position and rotation go to the multiplay component as
									// "x|y|z|w|x|y|z"; invariant culture keeps the decimal point a
									// dot in every locale.
									this.GetComponent<multiplay>().tir(g.transform.position.x.ToString(CultureInfo.InvariantCulture)+"|"+g.transform.position.y.ToString(CultureInfo.InvariantCulture)+"|"+g.transform.position.z.ToString(CultureInfo.InvariantCulture)+"|"+g.transform.rotation.w.ToString(CultureInfo.InvariantCulture)+"|"+g.transform.rotation.x.ToString(CultureInfo.InvariantCulture)+"|"+g.transform.rotation.y.ToString(CultureInfo.InvariantCulture)+"|"+g.transform.rotation.z.ToString(CultureInfo.InvariantCulture));
								}
								cptt=1;
								tmd=Time.time;
							}else{
								// With bonus1 the shot starts 150 units ahead of cc along the
								// view, gets a random roll and is pushed along its negative local
								// z axis.
								GameObject g=Instantiate(arme2,cc.transform.position+cam.transform.forward*150,Quaternion.identity)as GameObject;
								g.name="ar"+cpt2;
								g.transform.LookAt(cam.transform);
								g.transform.Rotate(0,0,UnityEngine.Random.Range(0,360));
								g.GetComponent<Rigidbody>().AddRelativeForce(0,0,-45000);
								if (multi==1){
									this.GetComponent<multiplay>().tir2(g.transform.position.x.ToString(CultureInfo.InvariantCulture)+"|"+g.transform.position.y.ToString(CultureInfo.InvariantCulture)+"|"+g.transform.position.z.ToString(CultureInfo.InvariantCulture)+"|"+g.transform.rotation.w.ToString(CultureInfo.InvariantCulture)+"|"+g.transform.rotation.x.ToString(CultureInfo.InvariantCulture)+"|"+g.transform.rotation.y.ToString(CultureInfo.InvariantCulture)+"|"+g.transform.rotation.z.ToString(CultureInfo.InvariantCulture));
								}
								cptt=1;
								tmd=Time.time;
							}
						}
					}
					cpt8=0;
			}
			}
		}

		if (multi==0){
		// Spawning runs in single-player while fewer than generev frames have passed, or while
		// oknvvaisseau is 1.
		if (cpt2<generev|| oknvvaisseau==1){
		cpt4++;
		// intv1/15 is integer division: 60 gives 4 s (240 frames at 60 fps), 30 gives 2 s, 20
		// gives 1 s and 120 gives 8 s. Spawning stops when no planets remain.
		if (cpt4>=(intv1/15/Time.deltaTime)&& planets>0){


			cpt9++;
			cpt10++;
			// After more than 30 spawns the interval goes to 120, one enemy every 8 seconds.
			if (cpt10>30){
				intv1=120;
			}
			cpt4=0;
			// Each enemy appears in a cube of side 3000 around the origin and is named db with the
			// spawn count.
			UnityEngine.Object b=Instantiate(vais,new Vector3(UnityEngine.Random.value*3000-1500,UnityEngine.Random.value*3000-1500,UnityEngine.Random.value*3000-1500),Quaternion.identity);
			b.name="db"+cpt10;
			nbvaisseaux++;
			text4.text=""+nbvaisseaux;
			// After the 11th spawn since the last reset the flag is cleared, so once cpt2 reaches
			// generev spawning stops.
			if (cpt9>10){
				cpt9=0;
				oknvvaisseau=0;
			}


			// Each spawn also throws a rock with random force and torque of up to 150 per axis.
			GameObject g4=Instantiate(roche4,new Vector3(UnityEngine.Random.value*6000-3000,UnityEngine.Random.value*6000-3000,UnityEngine.Random.value*6000-3000),UnityEngine.Random.rotation)as GameObject;
			g4.transform.localScale=new Vector3(UnityEngine.Random.Range(0.4f,2f),UnityEngine.Random.Range(0.4f,2f),UnityEngine.Random.Range(0.4f,2f));
			g4.GetComponent<Rigidbody>().AddRelativeForce(UnityEngine.Random.value*300-150,UnityEngine.Random.value*300-150,UnityEngine.Random.value*300-150);
			g4.GetComponent<Rigidbody>().AddRelativeTorque(UnityEngine.Random.value*300-150,UnityEngine.Random.value*300-150,UnityEngine.Random.value*300-150);
				g4.name="rod-"+cpt10;

			}
			}
			// Mission 4 is won once the spawn window has passed and fewer than 5 enemies remain.
			if (mission==4 && cpt2>generev && nbvaisseaux<5 && finencours==0) {
				GameObject.Find("/camera_groupe/VR_Camera/vaisseau2").GetComponent<monvaisseau>().gagne4();
			}
		}

	// Counts every frame, intro included; at 60 fps a generev of 3000 is about 50 seconds.
	cpt2++;

	}

	/// <summary>
	/// Slerp clamps its t to 1, so once Time.time reaches 1 the ship model takes the camera's local
	/// rotation, turned 90 degrees about y, outright each physics step.
	/// </summary>
	void FixedUpdate(){
		if (cpt11==1){
			vaisseau2.transform.localRotation = Quaternion.Slerp(vaisseau2.transform.localRotation, cam.transform.localRotation*Quaternion.Euler(0,90,0), Time.time * 1.0f);

		}
	}



	void LateUpdate(){
		//gere les affichages
		if (finencours==0){//si le jeu n'est pas fini
		// Timed missions run only in single-player; the countdown is shown when cptac is 3, once
		// in each four-frame HUD cycle.
		if (multi==0){
			if (mission==2){//mission 2
				tl-=Time.deltaTime;
				if (cptac==3){
					tt14.text=""+(int)tl;
				}
				if (tl<0){
					GameObject.Find("/camera_groupe/VR_Camera/vaisseau2").GetComponent<monvaisseau>().detruitjoueur();
				}

			}else if(mission==6){//mission 6
				tl-=Time.deltaTime;
				if (cptac==3){
					tt14.text=""+(int)tl;
				}
				if (tl<0){
					GameObject.Find("/camera_groupe/VR_Camera/vaisseau2").GetComponent<monvaisseau>().gagne6();
				}
			}
			// With every planet lost the player is destroyed.
			if (planets<1){
				//pas d'etoiles/planetes
				GameObject.Find("/camera_groupe/VR_Camera/vaisseau2").GetComponent<monvaisseau>().detruitjoueur();
			}
		}

		if (cpt11==1){
			if (VR==0){
				// Play moves this object along the camera's view at 15 times the speed per second,
				// so speed 10 gives 150 units per second.
				transform.position+=cam.transform.forward*15*vitesse*Time.deltaTime;

			transform.rotation=Quaternion.Lerp(transform.rotation,cam.transform.rotation,interpv);
			}else{

				transform.position+=cam.transform.forward*15*vitesse*Time.deltaTime;
				// In VR the turn factor is ten times larger: a stored sensi of 5 becomes 1 there,
				// interpv is 0.02 and the factor is 0.2.
				transform.rotation=Quaternion.Lerp(transform.rotation,cam.transform.rotation,interpv*10);

			}

            sphere_canvas.transform.Rotate(new Vector3(-xxx,yyy,0));
            ce.transform.Rotate(new Vector3(-xxx,yyy,0));
            // Score grows by 6 each frame, 360 per second at 60 fps.
            score+=6;
			}else{
				// During the intro the object flies straight along +z at 45 times the speed per
				// second, which carries the ship model past the z thresholds tested in Update.
				transform.position=transform.position+new Vector3(0,0,3)*15*vitesse*Time.deltaTime;

			}
		}else{
			// After the game ends the object drifts back along -z at 30 units per second.
			transform.position=transform.position+new Vector3(0,0,-2)*15*Time.deltaTime;
		}
	}

	void OnTriggerEnter(Collider col) {
		// Hits play the sound only after the intro and only for objects whose name is longer than
		// 2 characters and does not start with "ar" or "en", the prefixes given to player and
		// enemy shots.
		if (col.gameObject.name.Length>2 && cpt11==1){
			if (col.gameObject.name.Substring(0,2)!="ar" && col.gameObject.name.Substring(0,2)!="en"){
				audio1.PlayOneShot(audioClip1,1f);
			}
		}

	}

}
