/*
 * Controls the player's ship in a Unity scene: it tints ambient light by nearby planets, reacts to
 * collisions, and runs the timed ending of a game. Start finds the interface objects by hierarchy
 * path and caches the position and world radius of planets 1 to 23, which Update then uses to
 * choose a target ambient colour. OnCollisionEnter handles pickups and mission completion at the
 * mother ship; any other collision calls detruitjoueur. detruitjoueur, gagne4/5/6 and the
 * completion branches all set cpta to 1 and load cptb, and Update counts cptb down before loading
 * the next scene. Game-wide state is read and written through static fields on space and uit.
 */
using UnityEngine; 
using UnityEngine.SceneManagement;
 
/// <summary>
/// vaisexplose is the explosion prefab instantiated for both large ships and the player.
/// </summary>
public class monvaisseau : MonoBehaviour { public GameObject vaisexplose; public GameObject gott; public int tuepar; 
  /// <summary>
  /// Only indices 1 to 23 are used; Start reallocates planete and rplanete to 200 entries, while
  /// pplanete and lp stay at 24.
  /// </summary>
  public GameObject[] planete = new GameObject[24];
  public float[] rplanete = new float[24];
  public Vector3[] pplanete = new Vector3[24];
  public Color[] lp = new Color[24];
  /// <summary>
  /// li is the ambient intensity last applied and li2 the intensity Update is easing toward.
  /// </summary>
  public float li, li2;
  /// <summary>
  /// lc is the ambient colour last applied and ld the target colour chosen every 11th frame.
  /// </summary>
  public Color lc, ld;
  /// <summary>
  /// cpt is a frame counter that Update resets at 11, and cpta is 1 while the end countdown runs.
  /// </summary>
  public int cpt, cpta; 
  public float cptb; public float sqrLen; 
  /// <summary>
  /// perdu set to 1 means the game was lost, so the countdown ends on the "scores" scene instead of
  /// "sc1".
  /// </summary>
  public int perdu; public float dis;
  public GameObject omission, omission2, ointerieur, go;
  public TextMesh got;
  public GameObject tearth, mi1, mi2, uii, flecheretour;
  private void Start()
  {  tuepar=0;
    // GameObject.Find only returns active objects, so each object is looked up here while still
    // active and only hidden afterwards.
    uii=GameObject.Find("/flatCanvas/uii");
    tearth=GameObject.Find("/flatCanvas/Earth2");
	omission = GameObject.Find("/flatCanvas/mission");
	omission2 = GameObject.Find("/flatCanvas/mission2");
	ointerieur = GameObject.Find("/gros_vaisseaux/vaisseaumere_interieur");
  perdu=0;
   cpta=0;   
   go = GameObject.Find("/flatCanvas/gameovercontent"); 
   got = GameObject.Find("/flatCanvas/gameovercontent/got").GetComponent<TextMesh>();
   gott=GameObject.Find("/flatCanvas/gameovercontent/Plane"); 
   // gott holds the countdown digits and stays hidden until cptb falls below 60.
   gott.SetActive(false);
   go.SetActive(false); 
   flecheretour=GameObject.Find("/gros_vaisseaux/vaisseau_mere2/fleche"); 
   flecheretour.SetActive(false); 
   // Index 0 of these arrays and everything past 23 stay empty.
   planete=new GameObject[200];
   rplanete=new float[200];
   pplanete=new Vector3[24];
   lp=new Color[24];
   // lp[0] stays default; each colour is the ambient tint used near the planet with the same
   // index.
   lp[1]=new Color32(8,35,80,255);
   lp[2]=new Color32(8,85,57,255);
   lp[3]=new Color32(30,36,53,255);
   lp[4]=new Color32(63,63,63,255);
   lp[5]=new Color32(85,37,8,255);
   lp[6]=new Color32(80,8,51,255);
   lp[7]=new Color32(79,54,69,255);
   lp[8]=new Color32(63,63,63,255);
   lp[9]=new Color32(79,54,69,255);
   lp[10]=new Color32(85,37,8,255);
   lp[11]=new Color32(30,36,53,255);
   lp[12]=new Color32(80,8,51,255);
   lp[13]=new Color32(79,54,69,255);
   lp[14]=new Color32(8,85,57,255);
   lp[15]=new Color32(30,36,53,255);
   lp[16]=new Color32(85,37,8,255);
   lp[17]=new Color32(79,54,69,255);
   lp[18]=new Color32(63,63,63,255);
   lp[19]=new Color32(38,42,49,255);
   lp[20]=new Color32(80,8,51,255);
   lp[21]=new Color32(85,37,8,255);
   lp[22]=new Color32(30,36,53,255);
   lp[23]=new Color32(8,85,57,255);
   // These starting targets last only until Update recomputes them on its first 11th frame.
   ld=new Color32(255,164,0,255);
   li2=2.56f;
   
   // rplanete is the world-space radius, lossyScale.x times the SphereCollider radius, so a
   // collider radius of 0.5 on a sphere scaled 40 gives 20.
   for (int i=1;i<=23;i++)
   { planete[i]=GameObject.Find("/planetes/planete"+i);pplanete[i]=planete[i].transform.position;rplanete[i]=planete[i].transform.lossyScale.x*planete[i].GetComponent<SphereCollider>().radius;}
 
cpt=0;
}

/// <summary>
/// Finds the large ship whose name ends in num and spawns two explosions of random size 0.5 to 1.5,
/// the second turned by (180, 90, 0). It then destroys the ship's children and the ship itself.
/// </summary>
public void detruitgrosvaisseau(string num) { Debug.Log("******* tue vaisseau "+num);GameObject grosvaisseau = GameObject.Find("/gros_vaisseaux/petits_vaisseauxmere" + num);  GameObject explosion1 = Instantiate(vaisexplose, grosvaisseau.transform.position , grosvaisseau.transform.rotation) as GameObject;explosion1.transform.localScale = Vector3.one * Random.Range(0.5f, 1.5f); GameObject explosion2 = Instantiate(vaisexplose, grosvaisseau.transform.position , grosvaisseau.transform.rotation * Quaternion.Euler(180, 90, 0)) as GameObject;explosion2.transform.localScale = Vector3.one * Random.Range(0.5f, 1.5f); foreach (Transform child in grosvaisseau.transform) { Destroy(child.gameObject); }Destroy(grosvaisseau);  }

/// <summary>
/// Ends the game as a loss: it hides the target label, and also the uit panel unless space.multi is
/// 1.
/// </summary>
public void detruitjoueur() 
    { if(GameObject.Find("/flatCanvas/Earth2")!=null){GameObject.Find("/flatCanvas/Earth2").SetActive(false); } if (space.multi != 1) { GameObject.Find("/flatCanvas/uit").SetActive(false); }


    // Ten explosions of random scale 1 to 3 and random rotation are named ve1 to ve10.
    for (int i=1;i<=10;i++)
    { GameObject obj = Instantiate(vaisexplose, transform.position , Random.rotation) as GameObject;obj.transform.localScale = Vector3.one * Random.Range(1.0f, 3.0f); obj.name="ve"+i; }
    foreach (Transform child in transform) { Destroy(child.gameObject); }
    go.SetActive(true);
    got.text=string.Empty;
    // The average frame rate since start is saved, for example 3000 frames over 60 seconds stores
    // 50.
    int fps=(int) (Time.frameCount / Time.time);
    PlayerPrefs.SetInt("fps",fps);
    space.finencours=1;
    perdu=1;
    cpta=1;
    // Update removes 16 from cptb each second, so 150 gives about 9.4 seconds before the scores
    // scene loads.
    cptb=150.0f;
    }
	
    /// <summary>
    /// Shows the Mission 4 complete screen and stores 5 as the next mission; 300 gives about 18.75
    /// seconds of countdown before "sc1" loads.
    /// </summary>
    public void gagne4()	
    {    cpta=1;
         cptb=300.0f;
         omission.SetActive(true);
		 omission2.SetActive(true);
		 uii.SetActive(true);
		 ointerieur.SetActive(true);
    // Only z changes, which pushes the label to depth 2200 while x and y stay put.
    GameObject.Find("/flatCanvas/mission").transform.position=new Vector3(GameObject.Find("/flatCanvas/mission").transform.position.x,GameObject.Find("/flatCanvas/mission").transform.position.y,2.2f*1000.0f);
    GameObject.Find("/flatCanvas/mission2").transform.position=new Vector3(GameObject.Find("/flatCanvas/mission2").transform.position.x,GameObject.Find("/flatCanvas/mission2").transform.position.y,2.239f*1000.0f);
    GameObject.Find("/flatCanvas/uii").transform.position=new Vector3(GameObject.Find("/flatCanvas/uii").transform.position.x,GameObject.Find("/flatCanvas/uii").transform.position.y,2.203697f*1000.0f);
    // The text carries rich-text material and size tags, 16 here and 8 on the second label.
    GameObject.Find("/flatCanvas/mission").GetComponent<TextMesh>().text="Mission 4"+"\n"+"\n"+"<material=1><size=16>complete</size></material>";
    GameObject.Find("/flatCanvas/mission2").GetComponent<TextMesh>().text="Mission 4"+"\n"+"\n"+"<material=1><size=8>complete</size></material>";
	GameObject.Find("/flatCanvas/mission").GetComponent<Renderer>().materials[0].color=new Color32(255,255,255,255);
	if (GameObject.Find("/flatCanvas/uit")!=null)	{GameObject.Find("/flatCanvas/uit").SetActive(false);}
    space.finencours=1;
    PlayerPrefs.SetInt("mission",5);
    }

    /// <summary>
    /// Same sequence as gagne4 for Mission 5; it stores 6 as the next mission.
    /// </summary>
    public void gagne5()	
    {    cpta=1;
         cptb=300.0f;
         omission.SetActive(true);
		 omission2.SetActive(true);
		 uii.SetActive(true);
		 ointerieur.SetActive(true);
    GameObject.Find("/flatCanvas/mission").transform.position=new Vector3(GameObject.Find("/flatCanvas/mission").transform.position.x,GameObject.Find("/flatCanvas/mission").transform.position.y,2.2f*1000.0f);
    GameObject.Find("/flatCanvas/mission2").transform.position=new Vector3(GameObject.Find("/flatCanvas/mission2").transform.position.x,GameObject.Find("/flatCanvas/mission2").transform.position.y,2.239f*1000.0f);
    GameObject.Find("/flatCanvas/uii").transform.position=new Vector3(GameObject.Find("/flatCanvas/uii").transform.position.x,GameObject.Find("/flatCanvas/uii").transform.position.y,2.203697f*1000.0f);
    GameObject.Find("/flatCanvas/mission").GetComponent<TextMesh>().text="Mission 5"+"\n"+"\n"+"<material=1><size=16>complete</size></material>";
    GameObject.Find("/flatCanvas/mission2").GetComponent<TextMesh>().text="Mission 5"+"\n"+"\n"+"<material=1><size=8>complete</size></material>";
	GameObject.Find("/flatCanvas/mission").GetComponent<Renderer>().materials[0].color=new Color32(255,255,255,255);
	if (GameObject.Find("/flatCanvas/uit")!=null)	{GameObject.Find("/flatCanvas/uit").SetActive(false);}
    space.finencours=1;
    PlayerPrefs.SetInt("mission",6);
    }

	    /// <summary>
	    /// Same sequence for Mission 6; it also stores 6 as the mission value.
	    /// </summary>
	    public void gagne6()	
    {    cpta=1;
         cptb=300.0f;
         omission.SetActive(true);
		 omission2.SetActive(true);
		 uii.SetActive(true);
		 ointerieur.SetActive(true);
    GameObject.Find("/flatCanvas/mission").transform.position=new Vector3(GameObject.Find("/flatCanvas/mission").transform.position.x,GameObject.Find("/flatCanvas/mission").transform.position.y,2.2f*1000.0f);
    GameObject.Find("/flatCanvas/mission2").transform.position=new Vector3(GameObject.Find("/flatCanvas/mission2").transform.position.x,GameObject.Find("/flatCanvas/mission2").transform.position.y,2.239f*1000.0f);
    GameObject.Find("/flatCanvas/uii").transform.position=new Vector3(GameObject.Find("/flatCanvas/uii").transform.position.x,GameObject.Find("/flatCanvas/uii").transform.position.y,2.203697f*1000.0f);
    GameObject.Find("/flatCanvas/mission").GetComponent<TextMesh>().text="Mission 6"+"\n"+"\n"+"<material=1><size=16>complete</size></material>";
    GameObject.Find("/flatCanvas/mission2").GetComponent<TextMesh>().text="Mission 6"+"\n"+"\n"+"<material=1><size=8>complete</size></material>";
	GameObject.Find("/flatCanvas/mission").GetComponent<Renderer>().materials[0].color=new Color32(255,255,255,255);
	if (GameObject.Find("/flatCanvas/uit")!=null)	{GameObject.Find("/flatCanvas/uit").SetActive(false);}
    space.finencours=1;
    PlayerPrefs.SetInt("mission",6);
    }
	
  /// <summary>
  /// Each frame advances cpt, eases the ambient light, and, while cpta is 1, runs the countdown
  /// that ends the scene.
  /// </summary>
  private void Update()  
  { cpt++;  
   // On every 11th frame the target is reset, bright white at 6.5 once mission 3 is done and a
   // dark tone at 2.56 otherwise, and then a nearby planet can override the colour.
   if (cpt==11) { if (space.mission==3 && space.missionok==1) {ld=new Color32(255,255,255,255);li2=6.5f; } else {ld=new Color32(24,23,21,255);li2=2.56f; }
   for (int i=1;i<=23;i++) {
    // dis is the distance from the planet's surface. With radius 30, the planet tints the light
    // within 30/3 + 10 = 20 units of it. When several planets qualify, the highest index wins.
    dis=(pplanete[i]-transform.position).magnitude-rplanete[i];
   if (dis<rplanete[i]/3.0f+10.0F) {ld=lp[i];}   }   cpt=0; }
   
   
   if (cpt==5 || cpt==10 || cpt==15 || cpt==20) {
   // Each step closes 20% of the remaining gap, for example intensity 2.56 toward 6.5 becomes 2.56
   // + 0.2 × 3.94 = 3.348.
   lc=Color.Lerp(RenderSettings.ambientLight,ld,0.2f);RenderSettings.ambientLight=lc; li=Mathf.Lerp(RenderSettings.ambientIntensity,li2,0.2f);RenderSettings.ambientIntensity=li; }
   
   if (cpta==1) { cptb-=Time.deltaTime*16.0f;
  // A random change in [-0.01, 0.01) is added to the label scale each frame, so the labels wobble.
  float val=Random.value*0.02f-0.01f;
  if (GameObject.Find("/flatCanvas/mission")!=null)
  {
  GameObject.Find("/flatCanvas/mission").transform.localScale+=new Vector3(val,val,val);
  GameObject.Find("/flatCanvas/mission2").transform.localScale+=new Vector3(val,val,val);
  }
  
  // a2 is the whole part of cptb/10, so the digits show 5 down to 0 once cptb is under 60.
  int a2=(int) (cptb/10.0f);
  if (cptb<60.0f)  {got.text=string.Empty+a2;  gott.SetActive(true); }
  // Once the countdown passes zero, the score is saved, the scene is chosen from perdu, and the
  // ship's object is destroyed.
  if (cptb<0.0f) 
  {   cpta=0;
        PlayerPrefs.SetInt("newscore",space.score);
         if (perdu==1)
         {
          SceneManager.LoadScene("scores"); 
      }
      else
      {
          SceneManager.LoadScene("sc1"); 
          
      }
      Destroy(this.gameObject);
  } } }
 
 
  /// <summary>
  /// Collisions are ignored while the end countdown runs and unless space.cpt11 is 1.
  /// </summary>
  private void OnCollisionEnter(Collision col)
  { if ((cpta!=1 ) && space.cpt11==1 )   {  int okk=0;
  // Pickups are matched by a seven-character name prefix; each pickup is destroyed and flashes the
  // ambient light at intensity 8, which Update then eases back.
  if (col.gameObject.name.Length>7){if (col.gameObject.name.Substring(0,7)=="bonus1-")  {space.bbonus1=1;okk=1;Destroy(col.gameObject);lc=new Color32(255,255,0,255);RenderSettings.ambientLight=lc;RenderSettings.ambientIntensity=8.0f;}
  else if (col.gameObject.name.Substring(0,7)=="bonus2-")  {space.bbonus2=1;okk=1;Destroy(col.gameObject);lc=new Color32(255,0,0,255);RenderSettings.ambientLight=lc;RenderSettings.ambientIntensity=8.0f;}
  else if (col.gameObject.name.Substring(0,7)=="bonus3-")  {okk=1;Destroy(col.gameObject);lc=new Color32(0,255,255,255);RenderSettings.ambientLight=lc;RenderSettings.ambientIntensity=8.0f;
      // Destroys any objects named db1 to db200 and sets space.allexplose when at least one was
      // found.
      for (int i=1;i<=200;i++) {    GameObject ob=GameObject.Find("db"+i);if (ob!=null) {space.allexplose=1; Destroy(ob);}   }
      space.oknvvaisseau=1;space.hitbymoi=0;
  }
  }
  
  
  
   // A "pow" pickup adds one power brick and flashes yellow.
   if (okk==0 && col.gameObject.name.Substring(0,3)=="pow")  
    {okk=1;Destroy(col.gameObject);lc=new Color32(255,255,0,255);RenderSettings.ambientLight=lc;RenderSettings.ambientIntensity=8.0f;
   space.powerb++;
 if (space.mission==1) 
    {   
      // In mission 1 the third brick reveals the return arrow, points the label at it and shows
      // the entrance; before that the message asks for the remaining bricks.
      if (space.powerb>=3) 
        {uit.texteaafficher="CONGRATULATIONS !\nNOW RETURN TO THE MOTHER SHIP";uit.texteglobalaafficher=uit.texteaafficher;uit.taf=1;
         flecheretour.SetActive(true);
         tearth.SetActive(true);
        tearth.GetComponent<TextMesh>().text="MOTHER SHIP\n ";
        GameObject.Find("/flatCanvas/Earth2").GetComponent<ObjectLabel3d>().target=GameObject.Find("/gros_vaisseaux/vaisseau_mere2/fleche").transform;
        space.entree.SetActive(true);
      }   else   { uit.texteaafficher="CONGRATULATIONS !\nNOW FIND THE OTHER POWER BRICKS\nTHEY ARE IN ORBIT NEAR PLANETS";uit.texteglobalaafficher=uit.texteaafficher;uit.taf=1; if (GameObject.Find("/flatCanvas/Earth2")!=null){tearth.SetActive(false);} }
    }
    // The brick counter text is refreshed on every pow pickup, whatever the mission.
    GameObject.Find("/flatCanvas/a/tt13").GetComponent<TextMesh>().text=string.Empty+space.powerb;
    }
      // Touching "retour" completes mission 1, 2 or 3 when its condition holds. If no condition
      // holds, okk stays 0 and the final check below destroys the player.
      if (okk==0 && col.gameObject.name=="retour") {
        if (space.mission==1) 
        {
           if (space.powerb>=3) { okk=1;
       cpta=1;
         cptb=300.0f;
         omission.SetActive(true);
		 omission2.SetActive(true);
		 uii.SetActive(true);
		 ointerieur.SetActive(true);
    GameObject.Find("/flatCanvas/mission").transform.position=new Vector3(GameObject.Find("/flatCanvas/mission").transform.position.x,GameObject.Find("/flatCanvas/mission").transform.position.y,2.2f*1000.0f);
    GameObject.Find("/flatCanvas/mission2").transform.position=new Vector3(GameObject.Find("/flatCanvas/mission2").transform.position.x,GameObject.Find("/flatCanvas/mission2").transform.position.y,2.239f*1000.0f);
    GameObject.Find("/flatCanvas/uii").transform.position=new Vector3(GameObject.Find("/flatCanvas/uii").transform.position.x,GameObject.Find("/flatCanvas/uii").transform.position.y,2.203697f*1000.0f);
    GameObject.Find("/flatCanvas/mission").GetComponent<TextMesh>().text="Mission 1"+"\n"+"\n"+"<material=1><size=16>complete</size></material>";
    GameObject.Find("/flatCanvas/mission2").GetComponent<TextMesh>().text="Mission 1"+"\n"+"\n"+"<material=1><size=8>complete</size></material>";
	GameObject.Find("/flatCanvas/mission").GetComponent<Renderer>().materials[0].color=new Color32(255,255,255,255);
	        // The camera group is set to height 1.7 for the completion view.
	        GameObject.Find("camera_groupe").transform.position=new Vector3(GameObject.Find("camera_groupe").transform.position.x,1.7f,GameObject.Find("camera_groupe").transform.position.z);

	if (GameObject.Find("/flatCanvas/uit")!=null) {GameObject.Find("/flatCanvas/uit").SetActive(false);}
    space.finencours=1;
    // The next mission number is stored so the following scene load starts mission 2.
    PlayerPrefs.SetInt("mission",2);
    }}
    else if  (space.mission==2) 
    { if (space.hits>=20) { okk=1;
       cpta=1;
         cptb=300.0f;
         omission.SetActive(true);
		 omission2.SetActive(true);
		 uii.SetActive(true);
		 ointerieur.SetActive(true);
    GameObject.Find("/flatCanvas/mission").transform.position=new Vector3(GameObject.Find("/flatCanvas/mission").transform.position.x,GameObject.Find("/flatCanvas/mission").transform.position.y,2.2f*1000.0f);
    GameObject.Find("/flatCanvas/mission2").transform.position=new Vector3(GameObject.Find("/flatCanvas/mission2").transform.position.x,GameObject.Find("/flatCanvas/mission2").transform.position.y,2.239f*1000.0f);
    GameObject.Find("/flatCanvas/uii").transform.position=new Vector3(GameObject.Find("/flatCanvas/uii").transform.position.x,GameObject.Find("/flatCanvas/uii").transform.position.y,2.203697f*1000.0f);
    GameObject.Find("/flatCanvas/mission").GetComponent<TextMesh>().text="Mission 2"+"\n"+"\n"+"<material=1><size=16>complete</size></material>";
    GameObject.Find("/flatCanvas/mission2").GetComponent<TextMesh>().text="Mission 2"+"\n"+"\n"+"<material=1><size=8>complete</size></material>";
	GameObject.Find("/flatCanvas/mission").GetComponent<Renderer>().materials[0].color=new Color32(255,255,255,255);
	        GameObject.Find("camera_groupe").transform.position=new Vector3(GameObject.Find("camera_groupe").transform.position.x,1.7f,GameObject.Find("camera_groupe").transform.position.z);

	if (GameObject.Find("/flatCanvas/uit")!=null) {GameObject.Find("/flatCanvas/uit").SetActive(false);}
    space.finencours=1;
    PlayerPrefs.SetInt("mission",3);
    }}
     else if (space.mission==3 && space.missionok==1) {okk=1;
       cpta=1;
         cptb=300.0f;
         omission.SetActive(true);
		 omission2.SetActive(true);
		 uii.SetActive(true);
		 ointerieur.SetActive(true);
    GameObject.Find("/flatCanvas/mission").transform.position=new Vector3(GameObject.Find("/flatCanvas/mission").transform.position.x,GameObject.Find("/flatCanvas/mission").transform.position.y,2.2f*1000.0f);
    GameObject.Find("/flatCanvas/mission2").transform.position=new Vector3(GameObject.Find("/flatCanvas/mission2").transform.position.x,GameObject.Find("/flatCanvas/mission2").transform.position.y,2.239f*1000.0f);
    GameObject.Find("/flatCanvas/uii").transform.position=new Vector3(GameObject.Find("/flatCanvas/uii").transform.position.x,GameObject.Find("/flatCanvas/uii").transform.position.y,2.203697f*1000.0f);
    GameObject.Find("/flatCanvas/mission").GetComponent<TextMesh>().text="Mission 3"+"\n"+"\n"+"<material=1><size=16>complete</size></material>";
    GameObject.Find("/flatCanvas/mission2").GetComponent<TextMesh>().text="Mission 3"+"\n"+"\n"+"<material=1><size=8>complete</size></material>";
	GameObject.Find("/flatCanvas/mission").GetComponent<Renderer>().materials[0].color=new Color32(255,255,255,255);
	        GameObject.Find("camera_groupe").transform.position=new Vector3(GameObject.Find("camera_groupe").transform.position.x,1.7f,GameObject.Find("camera_groupe").transform.position.z);

	if (GameObject.Find("/flatCanvas/uit")!=null) {GameObject.Find("/flatCanvas/uit").SetActive(false);}
    space.finencours=1;
    PlayerPrefs.SetInt("mission",4);
    }
    }
 // Any collision not handled above and not prefixed "ar" kills the player. A "ta" or "tb" object
 // first copies its tuepar from balles or balles2 into space.tuepar.
 if (okk==0 && col.gameObject.name.Substring(0,2)!="ar") {  if (col.gameObject.name.Substring(0,2)=="ta") {space.tuepar=col.gameObject.GetComponent<balles>().tuepar;}
 else if (col.gameObject.name.Substring(0,2)=="tb") {space.tuepar=col.gameObject.GetComponent<balles2>().tuepar;}
 detruitjoueur();}
  
  
      }
  }
 
}
