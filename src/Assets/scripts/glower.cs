using UnityEngine;

// Classe non utilisée
public class glower : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {

	}
}
