/*
 * Pressing E inside this trigger takes player slot 0 out of play once, shows a message and adds
 * one to the shared Win_count; the fourth counted removal loads the credits scene.
 */
using UnityEngine;

public class Ele_Suicide_Script : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	void OnTriggerStay(Collider other){
		if(Input.GetKeyDown(KeyCode.E) && GameMaster.instance.playersActive[0]){
			GameMaster.instance.playersActive[0] = false;
			GameMaster.instance.Gen_Info.text = "Murio Moly";
			Debug.Log("Murio Moly");
			GameMaster.instance.Win_count+=1;
			if(GameMaster.instance.Win_count == 4)
			{
				Debug.Log("Ganaste el juego");
				Application.LoadLevel("pla_Credits");
			}
		}
		
	}
}
