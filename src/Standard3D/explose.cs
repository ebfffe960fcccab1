/*
 * Plays a frame-counted explosion; cpt counts frames, so timing depends on frame rate. While
 * space.hitbymoi is 1, the cameras zoom in and then back out. Two planes grow and face the camera,
 * then are destroyed at frames 25 and 40. At frame 100 hitbymoi is cleared and the halo is
 * enabled; at frame 800 space.oknvvaisseau is set and the object destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class explose : MonoBehaviour {

	public static int timetom;

	public GameObject multit;
		public AudioSource audio1;
	public int cpt;
	public	GameObject Camerag;
	public 	GameObject cam;
	
	public int focale;
 

	public float focalef;
	public float focalef2;
	public GameObject ge;
	public GameObject ge2;

	public	GameObject Camerad;
	public	GameObject Camerac;
	// Use this for initialization 
	void Start () {
		cpt = 0;
		
int VR = PlayerPrefs.GetInt("VR",0);
focale = PlayerPrefs.GetInt("focale",5);
// With the default focale of 5, flat mode gives 60 and VR gives 64. focalef2 is 15 lower: 45 or
// 49.
if(VR==0){
focalef =  10+focale*10;}else{
focalef =  9+focale*11;}

		focalef2=  focalef-15;
		
		timetom = 30000;
		
		 // Inactive cameras are not returned by Find, which is why each camera is null-checked in
		 // Update.
		 Camerag =  GameObject.Find("/camera_groupe/VR_Camera/VRCamera/RCamera"); 
			 Camerad =  GameObject.Find("/camera_groupe/VR_Camera/VRCamera/LCamera"); 
					 Camerac =  GameObject.Find("/camera_groupe/VR_Camera/VRCamera/CCamera"); 
		         cam = GameObject.Find("/camera_groupe/VR_Camera/VRCamera"); 
				ge = 	transform.Find("Plane").gameObject;
				ge2= 	transform.Find("Plane2").gameObject;

	}
	
	// Update is called once per frame
	void Update () {
		cpt++;
		
		
		
		
		
		
		if(space.hitbymoi ==1){
				
	
			
			if(Camerac!= null){	
				// Before frame 30 the field of view moves toward focalef2; from frame 31 to 69 it
				// moves back to focalef. The centre camera eases at 0.02 per frame and the eye
				// cameras at 0.1.
				if(cpt<30){
				Camerac.GetComponent<Camera>().fieldOfView =Mathf.Lerp( Camerac.GetComponent<Camera>().fieldOfView,focalef2,0.02F);
				}else if((cpt>30)&&(cpt<70)) {Camerac.GetComponent<Camera>().fieldOfView = Mathf.Lerp( Camerac.GetComponent<Camera>().fieldOfView,focalef,0.02F);}
			}
				if(Camerag!= null){	
						if(cpt<30){
				Camerag.GetComponent<Camera>().fieldOfView =Mathf.Lerp( Camerag.GetComponent<Camera>().fieldOfView,focalef2,0.1F);
				}else if((cpt>30)&&(cpt<70)) {Camerag.GetComponent<Camera>().fieldOfView = Mathf.Lerp( Camerag.GetComponent<Camera>().fieldOfView,focalef,0.1F);}
			
				}
			if(Camerad!= null){	
					if(cpt<30){
				Camerad.GetComponent<Camera>().fieldOfView =Mathf.Lerp( Camerad.GetComponent<Camera>().fieldOfView,focalef2,0.1F);
				}else if((cpt>30)&&(cpt<70)) {Camerad.GetComponent<Camera>().fieldOfView = Mathf.Lerp( Camerad.GetComponent<Camera>().fieldOfView,focalef,0.1F);}
			
			}
			
		}
		
		
		
		
		
		
	// Up to frame 14, ge's scale is 10+cpt. ge2's scale is cpt-10, which runs from -10 through 0
	// at frame 10 up to 4. Both are turned toward the camera from ge's position.
	if(cpt<15){
		
		ge.transform.up = cam.transform.position-ge.transform.position ;
		ge.transform.localScale =  new  Vector3(10+cpt,10+cpt,10+cpt ) ;
		
		ge2.transform.right = cam.transform.position-ge.transform.position;   
		ge2.transform.localScale =  new  Vector3(cpt-10,cpt-10,cpt-10 ) ;
		
	}else if ((cpt>15) && (cpt<25)){
		// Integer division is used here: at cpt 16, ge's scale is 15 and ge2's is 11.
		ge.transform.localScale = new  Vector3(10+cpt/3,10+cpt/3,10+cpt/3 )  ;		
		ge.transform.up = cam.transform.position-ge.transform.position;   
		
		ge2.transform.right = cam.transform.position-ge.transform.position;
		ge2.transform.localScale =  new  Vector3(3+cpt/2,3+cpt/2,3+cpt/2 ) ;
		
	}else if (cpt==25){Destroy(ge2);}else if (cpt==40) {Destroy(ge);}else if (cpt==100) {space.hitbymoi = 0;
((Behaviour) transform.Find("h").GetComponent("Halo")).enabled = true;
if(space.multi==1){Debug.Log("destroy texte");Destroy(multit);}
}
	else if(cpt==800){
		space.oknvvaisseau=1; Destroy(gameObject);}
	}
}
