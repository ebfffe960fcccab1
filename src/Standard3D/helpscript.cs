/*
 * On a mouse click, casts a ray from CCamera through the cursor and loads the intro scene when the
 * collider hit is named bt6.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class helpscript : MonoBehaviour {
public GameObject btover6;
	// Use this for initialization
	void Start () { btover6 = GameObject.Find("/bt6/over");   
	
	}
	
	// Update is called once per frame
	void Update () {
  






		if (Input.GetMouseButtonDown (0)) {
			Ray ray = GameObject.Find("/camera_groupe/VRCamera/CCamera").GetComponent<Camera>().ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;

			if (Physics.Raycast (ray, out hit)) {
				print (hit.collider.name);
				 if(hit.collider . name == "bt6"){ 
					SceneManager.LoadScene ("intro");
				} 
			}
		}	
	}
}
