using UnityEngine;

public class haloss : MonoBehaviour {

	public	GameObject cam;
	// Use this for initialization
	void Start () { cam = GameObject.Find("/camera_groupe/VR_Camera/VRCamera"); 
		
	}
	
	// Update is called once per frame
	void Update () {
		// This turns the local up axis toward the camera every frame.
		transform.up = cam.transform.position-transform.position;	
	}
	
}
