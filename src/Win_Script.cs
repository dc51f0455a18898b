/*
 * When anything enters this trigger, the currently controlled player slot counts as finished. It
 * is marked inactive, Win_count rises, that slot's hazard object is destroyed (slot 0 has none),
 * and the fourth count loads the credits scene.
 */
using UnityEngine;

public class Win_Script : MonoBehaviour {
	
	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {	
	}

	void OnTriggerEnter(Collider other){
		GameMaster.instance.playersActive[GameMaster.instance.playerface] = false;
		GameMaster.instance.Win_count+=1;
		switch (GameMaster.instance.playerface) {
		case 1:
			Destroy(GameMaster.instance.Pin_Pincho);
			break;

		case 3:
			Destroy(GameMaster.instance.Agu_Water);
			break;
			
		case 2:
			Destroy(GameMaster.instance.TNT_Explosive);
			break;
			
		default:
			break;
		}
		if(GameMaster.instance.Win_count == 4)
		{
			Debug.Log("Ganaste el juego");
			Application.LoadLevel("pla_Credits");

		}
	}
}
