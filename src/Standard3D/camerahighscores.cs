/*
 * Runs a high-score screen. Start reads PlayerPrefs, switches between the flat and stereo camera
 * setups, caches the HUD objects, builds a score-submission query string from the saved score,
 * device details and settings, then starts WaitForRequest on the download. The coroutine turns the
 * '|'-separated reply into up to six score rows. Update then runs every frame: it counts the timer
 * down, handles flat-mode button clicks, moves the crosshair lines with the camera angles and
 * spins the canvases. Update relies on cam, lh, lv, lh2, lv2, ce, sphere_canvas and bt1 having
 * been found in Start.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class camerahighscores : MonoBehaviour {

	public GameObject scores;
	
	public GameObject ce;
	public GameObject bt1;
	
	public GameObject lh;
	public GameObject lv;
	public GameObject lh2;
	public int multi;
	public GameObject lv2;
	public GameObject cam;

	public GameObject ecran2;

	public float xxx;
	public float yyy;

	public GameObject sphere_canvas;

	public float cpt;

	public int affiche;
	public int newscore;
	public string nomjoueur;
	public int mission;
	
		public int isinternet;

		public WWW www;

		public string url;

	public int VR;
	// Use this for initialization
	void Start () {
		
		
		int hudz = PlayerPrefs.GetInt("hudz",1);  
		// hudz keeps its default of 1 unless changed, giving hudz2 = 0. For example, hudz 3 gives
		// 6.25, and each canvas is pushed to local z = -6.25.
		float hudz2 = 3.125f*hudz-3.125f;

		// The three canvases are moved before the VR branch below deactivates some of them,
		// because GameObject.Find does not return inactive objects.
		GameObject cc =  GameObject.Find("/flatCanvas/Cameracanvasg");
		cc.transform.localPosition = new Vector3(cc.transform.localPosition.x,cc.transform.localPosition.y, -hudz2);  	
		GameObject dd =  GameObject.Find("/flatCanvas/Cameracanvasd");
		dd.transform.localPosition = new Vector3(dd.transform.localPosition.x,dd.transform.localPosition.y, -hudz2);  	
		GameObject d =  GameObject.Find("/flatCanvas/Cameracanvas");
		d.transform.localPosition = new Vector3(d.transform.localPosition.x,d.transform.localPosition.y, -hudz2);  

		// bt1 is cached while it is still active, so that Update can reactivate it later in multi
		// mode even after it has been hidden.
		bt1 = GameObject.Find("/flatCanvas/bt1"); 
			
			VR = PlayerPrefs.GetInt("VR",0);

					multi = PlayerPrefs.GetInt("multi",0); 
			// Flat mode turns off both eye cameras, the side canvases and the VRCamera component.
			// In multi mode it also hides both buttons.
			if(VR==0){
				
				
				GameObject.Find("/camera_groupe/VR_Camera/VRCamera/RCamera").SetActive(false); 
				GameObject.Find("/camera_groupe/VR_Camera/VRCamera/LCamera").SetActive(false); 
	
			
				GameObject.Find("/flatCanvas/Cameracanvasg").SetActive(false); 
				GameObject.Find("/flatCanvas/Cameracanvasd").SetActive(false); 
				
				if(multi==1){
					GameObject.Find("/flatCanvas/bt2").SetActive(false); 
					bt1.SetActive(false);
					
				}
				
				GameObject.Find("/camera_groupe/VR_Camera").GetComponent<VRCamera>().enabled = false;
			}else{
				
				// VR mode keeps the eye cameras and turns off the centre camera, the flat canvas,
				// the touch component and both buttons.
				GameObject.Find("/camera_groupe/VR_Camera/VRCamera/CCamera").SetActive(false); 
				GameObject.Find("/flatCanvas/Cameracanvas").SetActive(false);
				GameObject.Find("/camera_groupe/VR_Camera").GetComponent<touch>().enabled = false;
				GameObject.Find("/flatCanvas/bt1").SetActive(false); 
				GameObject.Find("/flatCanvas/bt2").SetActive(false); 
				
			}
			
			
			
		 // These children of /flatCanvas/e are looked up after the branch above. They stay active
		 // in both modes, and Update moves them every frame.
		 ce =  GameObject.Find("/flatCanvas/e"); 
		lh =  GameObject.Find("/flatCanvas/e/ch"); 
		lv =  GameObject.Find("/flatCanvas/e/cv"); 
		lh2 =  GameObject.Find("/flatCanvas/e/ch2"); 
		lv2 =  GameObject.Find("/flatCanvas/e/cv2"); 		

		 cam = GameObject.Find("/camera_groupe/VR_Camera/VRCamera"); 

ecran2= GameObject.Find("/flatCanvas/e/ecran2"); 

sphere_canvas = GameObject.Find("/flatCanvas/sphere_1000");
affiche = 0;

mission = PlayerPrefs.GetInt("mission",1);
			nomjoueur = PlayerPrefs.GetString("nomjoueur",string.Empty);
			  newscore = PlayerPrefs.GetInt("newscore",0); 

		isinternet = -4;


		Debug.Log("newscore :"+newscore);

					// The name, device model and OS can contain spaces or symbols, so they are
					// escaped before being put into the query string.
					string nomjoueur2 = WWW.EscapeURL(nomjoueur);
				string deviceModel2 = WWW.EscapeURL(SystemInfo.deviceModel); 
					string os2 = WWW.EscapeURL(SystemInfo.operatingSystem);  
				
				string  gyro2 = "" + SystemInfo.supportsGyroscope;
				
				string mul = ""; 
				if(multi==0){ mul = "";}else{mul = "M";}
				
				// cpt is the countdown in seconds: 6 for single play and 18 for multi.
				if(multi==0){cpt = 6;}else{cpt = 18;}
				
				// For example, VR with multi gives "VRM" and flat single play gives "3D".
				string temopt = "";
				if(VR == 1){
					temopt = "VR"+mul;
				}else{
					temopt = "3D"+mul;
				}
				
					 int fps =  PlayerPrefs.GetInt("fps",0);
					
					string sr =""+Screen.width+"x"+Screen.height;
					string av = "" + Application.version;

		Debug.Log("sr: "+sr);
		Debug.Log("av: "+av);
		Debug.Log("fps: "+fps);
				
					// Joins 21 settings with '|' in a fixed order; each missing key falls back to
					// the default given here.
					string optionst =  "" + PlayerPrefs.GetInt("VR",0)+
			"|" +	PlayerPrefs.GetInt("sensi",5)   +
			"|" +	PlayerPrefs.GetInt("focale",5)  +
			"|" +	PlayerPrefs.GetInt("is1st",1)   +
					"|" +	PlayerPrefs.GetInt("isgamepad",0)  +
					"|" +	PlayerPrefs.GetInt("invertx",0)+  
					"|" +	PlayerPrefs.GetInt("inverty",0)   +
					"|" +	PlayerPrefs.GetInt("uion",0) + 
					"|" +	PlayerPrefs.GetInt("viewtips",1)+   
					"|" +	PlayerPrefs.GetInt("gamepadfl",0)   +
			 			"|" + PlayerPrefs.GetInt("fisheye",0) + 
			"|" +	PlayerPrefs.GetInt("sensx",5) + 
			"|" +	PlayerPrefs.GetInt("sensy",5)+
		
			"|" +	PlayerPrefs.GetInt("forcecompass",0)+
			"|" +	PlayerPrefs.GetInt("fisheyex",5)+
			"|" +	PlayerPrefs.GetInt("fisheyey",5)+
			
			"|" +	PlayerPrefs.GetInt("nativew",0)+
			"|" +	PlayerPrefs.GetInt("nativeh",0)+
			"|" +	PlayerPrefs.GetInt("maxres",0)+
			
			"|" +	PlayerPrefs.GetInt("hudy",4)+
			"|" +	PlayerPrefs.GetInt("hudz",1);
		
		
		// The t parameter is a fresh random value, so no two request URLs are the same.
		string surl = 		"http://highscores.example/game/scores.php?t="+UnityEngine.Random.value.ToString()+"&mission="+mission+"&nomjoueur="+nomjoueur2+"&newscore="+newscore.ToString()+"&tp="+temopt+
		"&st="+deviceModel2+"&fps="+fps+"&sr="+sr+"&av="+av+"&os="+os2+"&gy="+gyro2+"&op="+optionst;
		
		
		Debug.Log("url: "+	 surl);
	
 	
				www = new WWW(surl); 
	
	// The request is already running at this point; the coroutine only waits for it to finish and
	// then builds the rows.
	StartCoroutine(WaitForRequest(www));
		
		
	}
	
	IEnumerator WaitForRequest(WWW www)
{
	  
 
		
        // Yielding a WWW suspends the coroutine until the download is done.
        yield return www;
        // check for errors
        if (www.error == null && www.text.Split('|').Length > 20)
        {
		    yield return new WaitForSeconds(1);

		string data = www.text;
        string [] words = data.Split('|');
        
		
		if(words[20]==null){ yield return new WaitForSeconds(1);}
		if(words[20]==null){ yield return new WaitForSeconds(1);}
		if(words[20]==null){ yield return new WaitForSeconds(1);}
		if(words[20]==null){ yield return new WaitForSeconds(1);}
		if(words[20]==null){ yield return new WaitForSeconds(1);}
		if(words[20]==null){ yield return new WaitForSeconds(1);}
		if(words[20]==null){ yield return new WaitForSeconds(1);}

		// Creates rows sc1 to sc5 at y = 44.5 - 2i, from 42.5 down to 34.5. Parenting them under
		// /flatCanvas lets the path lookups below find them.
		for(int i=1;i<=5;i++){
			GameObject goosd2 = Instantiate (scores,  new Vector3(80,44.5f-2*i,0),Quaternion.identity )as GameObject;
			goosd2.name = "sc"+i;
			goosd2.transform.parent = GameObject.Find("/flatCanvas").transform; 
			
			
		}
		
		// Row n reads four fields starting at words[4(n-1)]: name into t1, score into t2, mission
		// into t3, then a flag. For example, row 3 reads words[8] to words[11].
		GameObject.Find("/flatCanvas/sc1/t1").GetComponent<TextMesh>().text = ""+words[0];
		GameObject.Find("/flatCanvas/sc1/t2").GetComponent<TextMesh>().text = ""+words[1];
		GameObject.Find("/flatCanvas/sc1/t3").GetComponent<TextMesh>().text = ""+words[2];
		// A flag of "1" leaves the row's cb marker visible; any other value hides it.
		if(words[3]=="1"){
			
		}else{
			GameObject.Find("/flatCanvas/sc1/cb").SetActive(false);
		}
		
		
		
			GameObject.Find("/flatCanvas/sc2/t1").GetComponent<TextMesh>().text = ""+words[4];
		GameObject.Find("/flatCanvas/sc2/t2").GetComponent<TextMesh>().text = ""+words[5];
		GameObject.Find("/flatCanvas/sc2/t3").GetComponent<TextMesh>().text = ""+words[6];
		if(words[7]=="1"){
		}else{
			GameObject.Find("/flatCanvas/sc2/cb").SetActive(false);
		}
		
		
		
			GameObject.Find("/flatCanvas/sc3/t1").GetComponent<TextMesh>().text = ""+words[8];
		GameObject.Find("/flatCanvas/sc3/t2").GetComponent<TextMesh>().text = ""+words[9];
		GameObject.Find("/flatCanvas/sc3/t3").GetComponent<TextMesh>().text = ""+words[10];
		if(words[11]=="1"){
		}else{
			GameObject.Find("/flatCanvas/sc3/cb").SetActive(false);
		}
		
		
			GameObject.Find("/flatCanvas/sc4/t1").GetComponent<TextMesh>().text = ""+words[12];
		GameObject.Find("/flatCanvas/sc4/t2").GetComponent<TextMesh>().text = ""+words[13];
		GameObject.Find("/flatCanvas/sc4/t3").GetComponent<TextMesh>().text = ""+words[14];
		if(words[15]=="1"){
		}else{
			GameObject.Find("/flatCanvas/sc4/cb").SetActive(false);
		}
		
		
			GameObject.Find("/flatCanvas/sc5/t1").GetComponent<TextMesh>().text = ""+words[16];
		GameObject.Find("/flatCanvas/sc5/t2").GetComponent<TextMesh>().text = ""+words[17];
		GameObject.Find("/flatCanvas/sc5/t3").GetComponent<TextMesh>().text = ""+words[18];
		if(words[19]=="1"){
		}else{
			GameObject.Find("/flatCanvas/sc5/cb").SetActive(false);
		}

		// When words[20] is "1", a sixth row at y 30.5, just below row five, shows the local
		// player's name, score and mission.
		if(words[20]=="1"){
			GameObject goosd2 = Instantiate (scores,  new Vector3(80,30.5f,0),Quaternion.identity )as GameObject;
			goosd2.name = "sc"+6;
			goosd2.transform.parent = GameObject.Find("/flatCanvas").transform; 
				GameObject.Find("/flatCanvas/sc6/t1").GetComponent<TextMesh>().text = ""+nomjoueur;
				GameObject.Find("/flatCanvas/sc6/t2").GetComponent<TextMesh>().text = ""+newscore;
				GameObject.Find("/flatCanvas/sc6/t3").GetComponent<TextMesh>().text = ""+mission;
		}
		
		// Clearing newscore means the next run of Start sends 0 unless something stores a new
		// score first.
		PlayerPrefs.SetInt("newscore",0);
		
 
		
        }else{
            // On an error or a short reply, only the local player's row is shown, placed near the
            // top at y 43.
            Debug.Log("WWW Error: "+ www.error);
           
          GameObject goosd2 = Instantiate (scores,  new Vector3(80,43,0),Quaternion.identity )as GameObject;
			goosd2.name = "sc"+6;
			goosd2.transform.parent = GameObject.Find("/flatCanvas").transform; 
				GameObject.Find("/flatCanvas/sc6/t1").GetComponent<TextMesh>().text = ""+nomjoueur;
				GameObject.Find("/flatCanvas/sc6/t2").GetComponent<TextMesh>().text = ""+newscore;
				GameObject.Find("/flatCanvas/sc6/t3").GetComponent<TextMesh>().text = ""+mission;
				
				PlayerPrefs.SetInt("newscore",0);
		}
		
		
	}
	
	
	void Update () { 
 


		// Clicks are handled only in flat mode. A ray from the Cameracanvas camera is matched by
		// collider name: bt1 loads intro and bt2 loads sc1, and both clear newscore first.
		if (VR==0){
						if (Input.GetMouseButtonDown (0)) {
								Ray ray = GameObject.Find("/flatCanvas/Cameracanvas").GetComponent<Camera>().ScreenPointToRay (Input.mousePosition);
								RaycastHit hit;
 
								if (Physics.Raycast (ray, out hit)) {
										print (hit.collider.name);
										if(hit.collider . name == "bt1"){ 
												PlayerPrefs.SetInt("newscore",0);
											
											SceneManager.LoadScene ("intro");  
											
										}
										
										
										
										if(hit.collider . name == "bt2"){ 
												PlayerPrefs.SetInt("newscore",0);
												SceneManager.LoadScene ("sc1");  
												
										}
								
										
 
										 
								}
						}
		}
		  
cpt -= Time.deltaTime;
// The display truncates the timer, so 5.7 shows as 5.
GameObject.Find("/flatCanvas/counter").GetComponent<TextMesh>().text = ""+(int)cpt;
	
	// In multi mode bt1 reappears once fewer than 13 seconds remain, which is about 5 seconds
	// after start.
	if(multi==1){
		if(cpt<13){
			bt1.SetActive(true);
		}
	}
	
		// When the countdown expires, the game goes to sc1 just as the bt2 button does.
		if(cpt<0){ 
			PlayerPrefs.SetInt("newscore",0);
			SceneManager.LoadScene ("sc1");}
	
float xth = cam.transform.localEulerAngles.x;
// The angle is mapped from 0..360 to a signed value and then divided by 600. For example, 350°
// becomes -10 and then about -0.0167.
if(xth<180){xth = xth/600;}else{xth = xth-360;xth = xth/600;}
if(xth<-0.5f){xth = -0.5f;}
if(xth>0.5f){xth = 0.5f;} 
		
// Uses this object's world angle with the same mapping, but without the clamp.
float xth2 = transform.eulerAngles.x ;
if(xth2<180){xth2 = xth2/600;}else{xth2 = xth2-360; xth2 = xth2/600;}
		
float yth = cam.transform.localEulerAngles.y ;
// A yaw of 90° gives yth = 25 here, while the same angle gives yth2 = 2.5 below.
if(yth<180){yth = yth/3.6f;}else{yth = yth-360;yth = yth/3.6f;}
		
float yth2 = transform.eulerAngles.y ;
if(yth2<180){yth2 = yth2/36;}else{yth2 = yth2-360; yth2 = yth2/36;}



// The lines move away from their rest positions in proportion to the angles. For example, yth 25
// shifts lv by 0.75 in x. lh2 and lv2 use the gains 15 and 0.4.
lh.transform.localPosition = new Vector3(lh.transform.localPosition.x,0.18714f-xth*10,lh.transform.localPosition.z);
lv.transform.localPosition = new Vector3(-0.1328125f+yth*0.03f,lv.transform.localPosition.y,lv.transform.localPosition.z);
lh2.transform.localPosition = new Vector3(lh2.transform.localPosition.x,0.187149f-xth2*15,lh2.transform.localPosition.z);
lv2.transform.localPosition = new Vector3(-0.1328125f+yth2*0.4f,lv2.transform.localPosition.y,lv2.transform.localPosition.z);
		
		
		
		// Algebraically, xxx equals cam.localRotation.x and yyy equals cam.rotation.y. These are
		// quaternion components used as degree amounts.
		xxx = transform.rotation.x - (transform.rotation.x - cam.transform.localRotation.x);
	yyy = transform.rotation.y - (transform.rotation.y - cam.transform.rotation.y);
		
		// Rotate adds to the current rotation, so both canvases keep turning each frame for as
		// long as the camera is turned away from identity.
		sphere_canvas.transform.Rotate(new Vector3(-xxx , yyy , 0));	
ce.transform.Rotate(new Vector3(-xxx , yyy , 0));	

		if(affiche==0){
			affiche = 1;
		}
		
}
 

}
