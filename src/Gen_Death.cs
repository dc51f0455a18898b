/*
 * Reacts when a collider tagged Killer enters one of the named death triggers. The GameObject's
 * own name picks which player slot (1, 3 or 2) is taken out, which hazard object is destroyed and
 * which message is shown. A slot counts toward Win_count only while it is still active, and the
 * fourth counted removal loads the credits scene.
 */
using UnityEngine;

public class Gen_Death : MonoBehaviour {
	// Use this for initialization
	void Start (){

	}
	
	// Update is called once per frame
	void Update (){
		
	}

	void OnTriggerEnter (Collider other){
		Debug.Log("testing");
		if(other.tag == "Killer"){
			switch (name)
			{
			case "Pin_Death":
				if(GameMaster.instance.playersActive[1]){
					GameMaster.instance.playersActive[1] = false;
					Destroy(GameMaster.instance.Pin_Pincho);
					// Only this case also hides the killer object itself.
					other.gameObject.SetActive(false);
					GameMaster.instance.Gen_Info.text = "Kojima is dead";
					GameMaster.instance.Win_count +=1;
					if(GameMaster.instance.Win_count == 4)
					{
						Debug.Log("Ganaste el juego");
						Application.LoadLevel("pla_Credits");
						
					}
				}
				break;
				
			case "Agu_Death":
				if(GameMaster.instance.playersActive[3]){
					GameMaster.instance.playersActive[3] = false;
					Destroy(GameMaster.instance.Agu_Water);
					GameMaster.instance.Gen_Info.text = "Shigeru is dead";
					Debug.Log("Murio Shigeru");
					GameMaster.instance.Win_count +=1;
					if(GameMaster.instance.Win_count == 4)
					{
						Debug.Log("Ganaste el juego");
						Application.LoadLevel("pla_Credits");
						
					}
				}
				break;

			case "TNT_Death":
				// Slot 2 also survives while TNT_Save is set, so the explosion plays only when
				// that flag is false.
				if(GameMaster.instance.playersActive[2] && !GameMaster.instance.TNT_Save){
					SoundManager.instance.PlayExplosion();
					GameMaster.instance.playersActive[2] = false;
					Destroy(GameMaster.instance.TNT_Explosive);
					GameMaster.instance.Gen_Info.text = "Iwata is dead";
					Debug.Log("Murio Iwata");
					GameMaster.instance.Win_count += 1;
					if(GameMaster.instance.Win_count == 4)
					{
						Debug.Log("Ganaste el juego");
						Application.LoadLevel("pla_Credits");
						
					}
				}
				break;
				
			default:
				break;
			}
		}
	}
}
