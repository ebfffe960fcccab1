/*
 * Pulses the arrow's tint alpha. cpt rises 30 per second, so alpha climbs to 0.3 over one second,
 * falls to 0 over the next, then wraps at 60.
 */
using UnityEngine;

public class fleche : MonoBehaviour {
	
	
	public float cpt;  
	public byte reste;
	
	public GameObject flechee;
public Color colo;
public float r;
	public float g;
	public float b;
	// Use this for initialization
	void Start () {
		 flechee = GameObject.Find("/gros_vaisseaux/vaisseau_mere2/fleche/fleche");
		cpt = 0;  	
		colo =new Color(0, 1, 1, 0.5f); 
	}
	
	// Update is called once per frame
	void Update () { cpt += 30*Time.deltaTime;
		
		if(cpt<30){colo.a = cpt/100;}if(cpt>30){colo.a = (60-cpt)/100;}
flechee.GetComponent<MeshRenderer>().materials[0].SetColor("_TintColor",colo);
 
if(cpt>60){
cpt=0;
}
  
	}
}
