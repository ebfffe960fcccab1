/*
 * Runs an options menu made of 3D scene objects. Start finds the buttons by scene path, reads each
 * setting from PlayerPrefs with a default, and sets text labels and "over" highlight objects to
 * match the stored values. The PlayerPrefs "VR" flag decides which buttons stay visible and what
 * the shared bt3, bt4b and bt5b controls adjust. Update casts a ray on each left click, matches
 * the hit collider's name, toggles or steps the matching setting, saves it to PlayerPrefs at once
 * and rewrites the label. It also counts cpt down and, after about four seconds, grows "/bloct"
 * toward scale 50.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class optionscript : MonoBehaviour
{
	
	/// <summary>
	/// Start copies cptd into cpt, and Update then subtracts frame time from it, so the gap between
	/// the two is the time elapsed since the scene started.
	/// </summary>
	public float cpt;
	/// <summary>
	/// Stays 0 until the first frame of the /bloct animation, then becomes 1, so the jump to scale
	/// 55 happens only once.
	/// </summary>
	public int dp;
	public float cptd;
	/// <summary>
	/// Each "over" child is a highlight under its button. Start hides all of them, and a highlight
	/// is shown again only while its toggle is stored as 1.
	/// </summary>
	public GameObject btover1;
	public GameObject btover2;
	public GameObject btover3;
	public GameObject btover4;
	public GameObject btover5;
	public GameObject btover6;
	public GameObject btover16;
	public GameObject btover7;
	public GameObject btover8;
	public GameObject btover9;
	/// <summary>
	/// bt4b and bt5b are the labels between the minus (…bm) and plus (…bp) buttons. Clicks are
	/// matched by collider name, so these references are used only to hide the second row when sa
	/// is 1.
	/// </summary>
	public GameObject bt3;
	public GameObject bt4b;
	public GameObject bt5b;
	public GameObject bt4bp;
	public GameObject bt5bp;
	public GameObject bt4bm;
	public GameObject bt5bm;
	public GameObject bt14b;
	public GameObject bt15b;
	public GameObject bt14bp;
	public GameObject bt15bp;
	public GameObject bt14bm;
	public GameObject bt15bm;
	
	/// <summary>
	/// hudy and hudz start at 4 and 1 by default. Like the other stepper values, they stay within
	/// 1–9.
	/// </summary>
	public int hudy;
	public int hudz;
	/// <summary>
	/// An index from 0 to 4. 0 uses the stored native size, and 1 to 4 are fixed fullscreen sizes
	/// from 2560x1440 down to 960x540. bt16 steps through 0→1→2→3→4→0.
	/// </summary>
	public int maxres;
	public int sensx;
	/// <summary>
	/// Start resets this to 0. When it is 1 and VR is 0, the Y row and bt3–bt5 are hidden, and the
	/// X label reads "MOUSE".
	/// </summary>
	public int sa;
	public GameObject bt4;
	public GameObject bt5;
	public GameObject bt16;
	public int sensy;
	/// <summary>
	/// 0 selects the flat-screen layout and any other value selects the VR layout. One block in
	/// Start tests for exactly 1.
	/// </summary>
	public int VR;
	

	
	public int is1st;
	public string[] t1 = new string[300];
	public string[] t2 = new string[300];
	

	public string nomjoueur;
	public int viewtips;
	public int invertx;
	public int inverty;
	public int uion;
	public int fisheye;
	/// <summary>
	/// sensi and focale default to 5 and are stepped within 1–9 by the bt14 and bt15 buttons.
	/// </summary>
	public int sensi;
	public int focale;
	public int gamepadfl;
	public int isgamepad;
	public int forcecompass;
	public int fisheyex;
	public int fisheyey;
	public int isinternet;
	
	
   	void Start () 
	{



		sa = 0;
		// GameObject.Find returns only active objects, so every lookup has to happen before the VR
		// branch below deactivates bt1, bt4 and bt5. If a path is missing, Find returns null and
		// the SetActive calls below throw.
		btover1 = GameObject.Find("/bt1/over");
		btover2 = GameObject.Find("/bt2/over");
		btover3 = GameObject.Find("/bt3/over");
		btover4 = GameObject.Find("/bt4/over");
		btover5 = GameObject.Find("/bt5/over");
		btover6 = GameObject.Find("/bt6/over");
		btover7 = GameObject.Find("/bt7/over");
		btover8 = GameObject.Find("/bt8/over");
		btover9 = GameObject.Find("/bt9/over");
		btover16 = GameObject.Find("/bt16/over");
		bt3 = GameObject.Find("/bt3");
		bt4 = GameObject.Find("/bt4");
		bt5 = GameObject.Find("/bt5");
		bt4b = GameObject.Find("/bt4b");
		bt4bm = GameObject.Find("/bt4bm");
		bt4bp = GameObject.Find("/bt4bp");
		bt5b = GameObject.Find("/bt5b");
		bt5bp = GameObject.Find("/bt5bp");
		bt5bm = GameObject.Find("/bt5bm");
		bt14b = GameObject.Find("/bt14b");
		bt14bm = GameObject.Find("/bt14bm");
		bt14bp = GameObject.Find("/bt14bp");
		bt15b = GameObject.Find("/bt15b");
		bt15bp = GameObject.Find("/bt15bp");
		bt15bm = GameObject.Find("/bt15bm");
		bt16 = GameObject.Find("/bt16");
		// All highlights start hidden. The code below turns back on only those whose option is
		// stored as 1.
		btover1.SetActive(false);
		btover2.SetActive(false);
		btover3.SetActive(false);
		btover4.SetActive(false);
		btover5.SetActive(false);
		btover6.SetActive(false);
		btover7.SetActive(false);
		btover8.SetActive(false);
		btover9.SetActive(false);
		btover16.SetActive(false);
		VR = PlayerPrefs.GetInt("VR",0);
		
		// Flat mode hides the fish eye toggle bt2. VR hides bt1, bt4 and bt5 instead, and relabels
		// bt3 as the force compass toggle with its background removed.
		if(VR==0)
		{
			GameObject.Find("/bt2").SetActive(false);


		}else{
			GameObject.Find("/bt1").SetActive(false);
			GameObject.Find("/bt4").SetActive(false);
			GameObject.Find("/bt5").SetActive(false);
			GameObject.Find("/bt3/tt").GetComponent<TextMesh> ().text = "FORCE\nCOMPASS";
			GameObject.Find("/bt3/fond2").SetActive(false);
		}


		
		// Resets the timer so Update's four-second delay counts from scene start. Until then,
		// /bloct stays shrunk to 0.1.
		cpt = cptd;
		dp=0;
		GameObject.Find("/bloct").transform.localScale = new Vector3(0.1f,0.1f,0.1f);
		
		FibrumController.Init();
		// Resets "newscore" so that sendinfos, which reads this key with default 0, starts from 0.
		PlayerPrefs.SetInt("newscore",0);
		
		sensi = PlayerPrefs.GetInt("sensi",5);
		focale = PlayerPrefs.GetInt("focale",5);
		GameObject.Find("/bt14b/tt").GetComponent<TextMesh>().text = "SMOOTHING\n"+sensi;
		GameObject.Find("/bt15b/tt").GetComponent<TextMesh>().text = "FOCALE\n"+focale;

		is1st = PlayerPrefs.GetInt("is1st",1);
		isgamepad = PlayerPrefs.GetInt("isgamepad",0);
		invertx = PlayerPrefs.GetInt("invertx",0);
		inverty = PlayerPrefs.GetInt("inverty",0);
		uion = PlayerPrefs.GetInt("uion",0);
		viewtips = PlayerPrefs.GetInt("viewtips",1);
		gamepadfl = PlayerPrefs.GetInt("gamepadfl",0);
		fisheye = PlayerPrefs.GetInt("fisheye",0);	
		hudy = PlayerPrefs.GetInt("hudy",4);
		hudz = PlayerPrefs.GetInt("hudz",1);
		sensx = PlayerPrefs.GetInt("sensx",5);
		sensy = PlayerPrefs.GetInt("sensy",5);
		maxres = PlayerPrefs.GetInt("maxres",0);
		forcecompass = PlayerPrefs.GetInt("forcecompass",0);
		fisheyex = PlayerPrefs.GetInt("fisheyex",5);
		fisheyey = PlayerPrefs.GetInt("fisheyey",5);


		// Shows the stored resolution choice. A value outside 0–4 leaves the label as it is in the
		// scene.
		if(maxres==0)
		{
			GameObject.Find("/bt16/tt").GetComponent<TextMesh> ().text = "RESOLUTION\nDEFAULT";		
		}else if(maxres==1)
		{
			GameObject.Find("/bt16/tt").GetComponent<TextMesh> ().text = "RESOLUTION\n2560x1440";		
		}else if(maxres==2)
		{
			GameObject.Find("/bt16/tt").GetComponent<TextMesh> ().text = "RESOLUTION\n1920x1080";		
		}else if(maxres==3)
		{
			GameObject.Find("/bt16/tt").GetComponent<TextMesh> ().text = "RESOLUTION\n1280x720";		
		}else if(maxres==4)
		{
			GameObject.Find("/bt16/tt").GetComponent<TextMesh> ().text = "RESOLUTION\n960x540";		
		}


		// Only for VR exactly 1. The VR branch further down writes the same two labels for any
		// non-zero VR.
		if(VR==1)
		{
			if(fisheye==1)
			{
			
				GameObject.Find("/bt4b/tt").GetComponent<TextMesh> ().text = "FISH EYE X\n"+fisheyex;		
				GameObject.Find("/bt5b/tt").GetComponent<TextMesh> ().text = "FISH EYE Y\n"+fisheyey;						
			}else{
				GameObject.Find("/bt4b/tt").GetComponent<TextMesh> ().text = "HUD Y\n"+hudy;		
				GameObject.Find("/bt5b/tt").GetComponent<TextMesh> ().text = "HUD Z\n"+hudz;						
			}
		}
		if(is1st==1)
		{
			GameObject.Find("/bt6/tt").GetComponent<TextMesh> ().text = "VIEW\nSPACESHIP";				
		}else{
			GameObject.Find("/bt6/tt").GetComponent<TextMesh> ().text = "FIRST\nPERSON";							
		}
		
		
		// Reloads the gamepad and tips highlights, which appear in both layouts.
		if(isgamepad==1)
		{
			 btover9.SetActive(true);			
		}
		
		if(viewtips==1)
		{
			btover7.SetActive(true);			 
		}
		// In flat mode bt4b and bt5b show X and Y sensitivity. bt3 switches between UI flight and
		// accelerometer input.
		if(VR==0)
		{
			GameObject.Find("/bt4b/tt").GetComponent<TextMesh> ().text = "X SENSITIVITY\n"+sensx;		
			GameObject.Find("/bt5b/tt").GetComponent<TextMesh> ().text = "Y SENSITIVITY\n"+sensy;						
			if(invertx==1)
			{
				 btover4.SetActive(true);			
			}
			
			if(inverty==1)
			{
				 btover5.SetActive(true);			
			}	
			if(uion==1)
			{
				GameObject.Find("/bt3/tt").GetComponent<TextMesh> ().text = "UI FLIGHT";	
			}else{
				GameObject.Find("/bt3/tt").GetComponent<TextMesh> ().text = "ACCELERO\nMETER";				
			}
	
			// With gamepad flight on, bt3 is hidden, which matches what the bt1 handler in Update
			// does.
			if(gamepadfl==1)
			{
				 btover1.SetActive(true);		
				 bt3.SetActive(false);	
			}
			
		}else{
		
			// In VR, bt3's highlight shows force compass. With fish eye on, the steppers adjust
			// the fish eye values instead of the HUD position.
			if(forcecompass==1)
			{
				 btover3.SetActive(true);		
			}
		
			if(fisheye==1)
			{
				 btover2.SetActive(true);		
			
				GameObject.Find("/bt4b/tt").GetComponent<TextMesh> ().text = "FISH EYE X\n"+fisheyex;		
				GameObject.Find("/bt5b/tt").GetComponent<TextMesh> ().text = "FISH EYE Y\n"+fisheyey;						
			}else{
				GameObject.Find("/bt4b/tt").GetComponent<TextMesh> ().text = "HUD Y\n"+hudy;		
				GameObject.Find("/bt5b/tt").GetComponent<TextMesh> ().text = "HUD Z\n"+hudz;						
			}
		
		}
		
		
		
		// Hides the Y row and the bt3–bt5 toggles and relabels the X row. This uses the references
		// found at the top, since bt4 and bt5 cannot be found by name once they are inactive.
		if(sa==1 && VR==0)
		{
			bt5b.SetActive(false); 
			bt5bp.SetActive(false); 
			bt5bm.SetActive(false); 
			GameObject.Find("/bt4b/tt").GetComponent<TextMesh> ().text = "MOUSE\n"+sensx;	
			bt3.SetActive(false);
			bt4.SetActive(false);
			bt5.SetActive(false);
			GameObject.Find("/bt4b/tt").GetComponent<TextMesh> ().text = "MOUSE\n"+sensx;		
	
		}
				
	}

	void Update () 
	{
		// Only frames with a fresh left press are handled. The ray goes from the named camera
		// through the pointer, and the first collider it hits picks the action by its name.
		if (Input.GetMouseButtonDown(0))
		{
			
			Ray ray = GameObject.Find("/camera_groupe/VRCamera/CCamera").GetComponent<Camera> ().ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast (ray, out hit)) 
			{
				print (hit.collider.name);
				// Opens the game's web page in the platform browser.
				if(hit.collider.name=="btsite")
				{
					Application.OpenURL("http://www.studio.example/space-x-hunter-free-android-game/");
					
				}
				
				// Advances the resolution one step and applies it fullscreen, for example maxres 2
				// becomes 3 at 1280x720. From 4 it wraps to 0 and restores nativew × nativeh from
				// PlayerPrefs, or 960x540 if those keys were never saved.
				if(hit.collider.name == "bt16")
				{
					if(maxres==4)
					{
						maxres = 0;
						PlayerPrefs.SetInt("maxres",0);
						GameObject.Find("/bt16/tt").GetComponent<TextMesh> ().text = "RESOLUTION\nDEFAULT";	
						Screen.SetResolution(PlayerPrefs.GetInt("nativew",960),PlayerPrefs.GetInt("nativeh",540), true);	
					}else if(maxres==0)
					{
						maxres = 1;
						PlayerPrefs.SetInt("maxres",1);
						GameObject.Find("/bt16/tt").GetComponent<TextMesh> ().text = "RESOLUTION\n2560x1440";		
						Screen.SetResolution(2560,1440, true);	
					}else if(maxres==1)
					{
						maxres = 2;
						PlayerPrefs.SetInt("maxres",2);
						GameObject.Find("/bt16/tt").GetComponent<TextMesh> ().text = "RESOLUTION\n1920x1080";		
							
						Screen.SetResolution(1920,1080, true);
					}else if(maxres==2)
					{
						maxres = 3;
						PlayerPrefs.SetInt("maxres",3);
						GameObject.Find("/bt16/tt").GetComponent<TextMesh> ().text = "RESOLUTION\n1280x720";		
						Screen.SetResolution(1280,720, true);
					}else if(maxres==3)
					{
						maxres = 4;
						PlayerPrefs.SetInt("maxres",4);
						GameObject.Find("/bt16/tt").GetComponent<TextMesh> ().text = "RESOLUTION\n960x540";		
						Screen.SetResolution(960,540, true);
					}
				}
				
				
				
				// Toggles gamepad flight. bt3 stays visible only while it is off.
				if(hit.collider.name == "bt1")
				{
					
					if((gamepadfl==1))
					{
						gamepadfl = 0;
						btover1.SetActive(false);
						PlayerPrefs.SetInt("gamepadfl",0);
						bt3.SetActive(true);

					}else{
						gamepadfl = 1;
						btover1.SetActive(true);
						PlayerPrefs.SetInt("gamepadfl",1);
						bt3.SetActive(false);
					
					}
					
				}
				
				// Toggling fish eye also changes what the bt4b and bt5b steppers adjust in VR, so
				// both labels are rewritten to match.
				if(hit.collider.name == "bt2")
				{
					
					
					if((fisheye==1))
					{
						fisheye = 0;
						btover2.SetActive(false);
						PlayerPrefs.SetInt("fisheye",0);
						GameObject.Find("/bt4b/tt").GetComponent<TextMesh> ().text = "HUD Y\n"+hudy;		
						GameObject.Find("/bt5b/tt").GetComponent<TextMesh> ().text = "HUD Z\n"+hudz;						

					}else{
						fisheye = 1;
						btover2.SetActive(true);
						PlayerPrefs.SetInt("fisheye",1);
						GameObject.Find("/bt4b/tt").GetComponent<TextMesh> ().text = "FISH EYE X\n"+fisheyex;		
						GameObject.Find("/bt5b/tt").GetComponent<TextMesh> ().text = "FISH EYE Y\n"+fisheyey;						
					
					}
					
				}
				
				// bt3 does different things by mode: it switches the flight input in flat mode and
				// toggles force compass in VR.
				if(hit.collider.name == "bt3")
				{
					if(VR==0)
					{
						if(uion==1)
						{
							
							uion = 0;
							PlayerPrefs.SetInt("uion",0);
							GameObject.Find("/bt3/tt").GetComponent<TextMesh>().text = "ACCELERO\nMETER";		
						}else{
						
							uion = 1;
							PlayerPrefs.SetInt("uion",1);
							GameObject.Find("/bt3/tt").GetComponent<TextMesh>().text = "UI FLIGHT";	
						
						}
					}else{
					
						if((forcecompass==1))
						{
							forcecompass = 0;
							btover3.SetActive(false);
							PlayerPrefs.SetInt("forcecompass",0);
						}else{
							forcecompass = 1;
							btover3.SetActive(true);
							PlayerPrefs.SetInt("forcecompass",1);
						
						}
					
					}
				}
				
				
				
				
				
				
				if(hit.collider.name == "bt4")
				{
					if((invertx==1))
					{
						invertx = 0;
						btover4.SetActive(false);
						PlayerPrefs.SetInt("invertx",0);
					}else{
						invertx = 1;
						btover4.SetActive(true);
						PlayerPrefs.SetInt("invertx",1);
					
					}
					
				}
				if(hit.collider.name == "bt5")
				{
					
					if((inverty==1))
					{
						inverty = 0;
						btover5.SetActive(false);
						PlayerPrefs.SetInt("inverty",0);
					}else{
						inverty = 1;
						btover5.SetActive(true);
						PlayerPrefs.SetInt("inverty",1);
					
					}
				}
				
				// The label is swapped along with the stored flag, using the same pairing as
				// Start.
				if(hit.collider.name == "bt6")
				{
					if(is1st==1)
					{
						is1st = 0;
						PlayerPrefs.SetInt("is1st",0);
						GameObject.Find("/bt6/tt").GetComponent<TextMesh> ().text = "FIRST\nPERSON";				
					}else{
						is1st = 1;
						PlayerPrefs.SetInt("is1st",1);
						GameObject.Find("/bt6/tt").GetComponent<TextMesh> ().text = "VIEW\nSPACESHIP";				
					}
				}

				
				if(hit.collider.name == "bt7")
				{
					if((viewtips==1))
					{
						viewtips = 0;
						btover7.SetActive(false);
						PlayerPrefs.SetInt("viewtips",0);
					}else{
						viewtips = 1;
						btover7.SetActive(true);
						PlayerPrefs.SetInt("viewtips",1);
					
					}
				}
				
				// Returns to the "intro" scene. Every setting has already been saved at the moment
				// it was clicked.
				if(hit.collider.name == "bt8")
				{
					SceneManager.LoadScene("intro");
				}
				
				if(hit.collider.name == "bt9")
				{

					if((isgamepad==1))
					{
						isgamepad = 0;
						btover9.SetActive(false);
						PlayerPrefs.SetInt("isgamepad",0);

					}else{
						isgamepad = 1;
						btover9.SetActive(true);
						PlayerPrefs.SetInt("isgamepad",1);
					
					}
					
				}
				
				// The bound check keeps the value within 1–9: minus only acts above 1 and plus
				// only below 9, so a click on plus at 9 does nothing. `&` on two bools gives the
				// same result as `&&` here.
				if(hit.collider.name == "bt14bm" & sensi>1)
				{
					sensi--;
					PlayerPrefs.SetInt("sensi",sensi);
					GameObject.Find("/bt14b/tt").GetComponent<TextMesh>().text = "SMOOTHING\n"+sensi;
				}
				
				if(hit.collider.name == "bt14bp" & sensi<9)
				{
					sensi++;
					PlayerPrefs.SetInt("sensi",sensi);
					GameObject.Find("/bt14b/tt").GetComponent<TextMesh>().text = "SMOOTHING\n"+sensi;
				}
				
				
				
				if(hit.collider.name == "bt15bm" & focale>1)
				{
					focale--;
					PlayerPrefs.SetInt("focale",focale);
					GameObject.Find("/bt15b/tt").GetComponent<TextMesh>().text = "FOCALE\n"+focale;
				}
				
				if(hit.collider.name == "bt15bp" & focale<9)
				{
					focale++;
					PlayerPrefs.SetInt("focale",focale);
					GameObject.Find("/bt15b/tt").GetComponent<TextMesh>().text = "FOCALE\n"+focale;
				}
				
					// The same four stepper names drive different values: sensx/sensy in flat
					// mode, fisheyex/fisheyey in VR with fish eye on, and hudy/hudz otherwise.
					if(VR==0)
					{
						if(hit.collider.name == "bt4bm" && sensx>1)
						{
							sensx--;
							PlayerPrefs.SetInt("sensx",sensx);
							GameObject.Find("/bt4b/tt").GetComponent<TextMesh> ().text = "X SENSITIVITY\n"+sensx;		
							// This overwrites the label just written, so the X row keeps reading
							// "MOUSE" in that layout.
							if(sa==1 && VR==0)
							{
								GameObject.Find("/bt4b/tt").GetComponent<TextMesh> ().text = "MOUSE\n"+sensx;	
							}
						}
						
						if(hit.collider.name == "bt4bp" && sensx<9)
						{
							sensx++;
							PlayerPrefs.SetInt("sensx",sensx);
							GameObject.Find("/bt4b/tt").GetComponent<TextMesh> ().text = "X SENSITIVITY\n"+sensx;		
							if(sa==1 && VR==0)
							{
								GameObject.Find("/bt4b/tt").GetComponent<TextMesh> ().text = "MOUSE\n"+sensx;	
							}
						}
						
						if(hit.collider.name == "bt5bm" && sensy>1)
						{
							sensy--;
							PlayerPrefs.SetInt("sensy",sensy);
							GameObject.Find("/bt5b/tt").GetComponent<TextMesh> ().text = "Y SENSITIVITY\n"+sensy;		
						}
						
						if(hit.collider.name == "bt5bp" && sensy<9)
						{
							sensy++;
							PlayerPrefs.SetInt("sensy",sensy);
							GameObject.Find("/bt5b/tt").GetComponent<TextMesh> ().text = "Y SENSITIVITY\n"+sensy;		
						}
					}else{
						
						if(fisheye==1)
						{
							if(hit.collider.name == "bt4bm" && fisheyex>1)
							{
								fisheyex--;
								PlayerPrefs.SetInt("fisheyex",fisheyex);
								GameObject.Find("/bt4b/tt").GetComponent<TextMesh> ().text = "FISH EYE X\n"+fisheyex;		
							}
							
							if(hit.collider.name == "bt4bp" && fisheyex<9)
							{
								fisheyex++;
								PlayerPrefs.SetInt("fisheyex",fisheyex);
								GameObject.Find("/bt4b/tt").GetComponent<TextMesh> ().text = "FISH EYE X\n"+fisheyex;		
							}
							
							if(hit.collider.name == "bt5bm" && fisheyey>1)
							{
								fisheyey--;
								PlayerPrefs.SetInt("fisheyey",fisheyey);
								GameObject.Find("/bt5b/tt").GetComponent<TextMesh> ().text = "FISH EYE Y\n"+fisheyey;		
							}
							
							if(hit.collider.name == "bt5bp" && fisheyey<9)
							{
								fisheyey++;
								PlayerPrefs.SetInt("fisheyey",fisheyey);
								GameObject.Find("/bt5b/tt").GetComponent<TextMesh> ().text = "FISH EYE Y\n"+fisheyey;		
							}						
						}else{
							if(hit.collider.name == "bt4bm" && hudy>1)
							{
								hudy--;
								PlayerPrefs.SetInt("hudy",hudy);
								GameObject.Find("/bt4b/tt").GetComponent<TextMesh> ().text = "HUD Y\n"+hudy;		
							}
							
							if(hit.collider.name == "bt4bp" && hudy<9)
							{
								hudy++;
								PlayerPrefs.SetInt("hudy",hudy);
								GameObject.Find("/bt4b/tt").GetComponent<TextMesh> ().text = "HUD Y\n"+hudy;		
							}
							
							if(hit.collider.name == "bt5bm" && hudz>1)
							{
								hudz--;
								PlayerPrefs.SetInt("hudz",hudz);
								GameObject.Find("/bt5b/tt").GetComponent<TextMesh> ().text = "HUD Z\n"+hudz;		
							}
							
							if(hit.collider.name == "bt5bp" && hudz<9)
							{
								hudz++;
								PlayerPrefs.SetInt("hudz",hudz);
								GameObject.Find("/bt5b/tt").GetComponent<TextMesh> ().text = "HUD Z\n"+hudz;		
							}	
						}
					}			
			}

		}
		
		// True once more than four seconds have passed since Start. On the first such frame /bloct
		// jumps to 55. After that, each frame moves it deltaTime/8 of the way toward 50: at 60 fps
		// that is about 0.002 of the gap, roughly 0.01 units from 55.
		if (cpt<cptd-4) 
		{
			if(dp==0)
			{
				dp = 1;
				GameObject.Find("/bloct").transform.localScale = new Vector3 (55, 55, 55);
			}
			
			GameObject.Find ("/bloct").transform.localScale = Vector3.Lerp (GameObject.Find("/bloct").transform.localScale, new Vector3 (50, 50, 50), Time.deltaTime / 8f);

		} 
		
		// The decrement comes after the test and has no floor, so cpt keeps falling and the
		// condition stays true from then on.
		cpt -= Time.deltaTime; 


			
			
	}
}
