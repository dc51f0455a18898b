using UnityEngine;

public class Load_Tutoria : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Return leaves the tutorial and loads the main level.
		if(Input.GetKeyDown(KeyCode.Return)){
			Application.LoadLevel("pla_level");
		}

	}
}
