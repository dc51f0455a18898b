using UnityEngine;

public class UI_Inicio : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// E is read here but does nothing.
		if(Input.GetKeyDown(KeyCode.E)){
		}
	}
}
