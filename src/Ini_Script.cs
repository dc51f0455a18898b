using UnityEngine;

public class Ini_Script : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Return starts the game by way of the loading scene, Escape quits, and Backspace goes
		// straight to the credits.
		if(Input.GetKeyDown(KeyCode.Return)){
			Application.LoadLevel("pla_Loading");
		}
		if(Input.GetKeyDown(KeyCode.Escape)){
			Application.Quit();
		}
		if(Input.GetKeyDown(KeyCode.Backspace)){
			Application.LoadLevel("pla_Credits");
		}
	}
}
