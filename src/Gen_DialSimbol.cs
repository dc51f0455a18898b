/*
 * Turns one of three symbol dials when E is pressed inside its trigger. The object's name picks
 * which GameMaster counter advances, cycling 0, 1, 2, 0, and every press also rotates the dial and
 * rechecks the combination.
 */
using UnityEngine;

public class Gen_DialSimbol : MonoBehaviour {
	private float angles;
	private Quaternion initialQuat;
	// Use this for initialization
	void Start () {
		initialQuat = transform.rotation;
		angles = 0;
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnTriggerStay(Collider other){
		if(Input.GetKeyDown(KeyCode.E)){
			angles+=40;
			switch (name)
			{
			case "Gen_DialSimbol01":
				GameMaster.instance.Gen_DialSimbol01+=1;
				GameMaster.instance.Gen_DialSimbol01%= 3;
				Debug.Log(GameMaster.instance.Gen_DialSimbol01);
				break;
			case "Gen_DialSimbol02":
				GameMaster.instance.Gen_DialSimbol02+=1;
				GameMaster.instance.Gen_DialSimbol02%= 3;
				Debug.Log(GameMaster.instance.Gen_DialSimbol02);
				break;
			case "Gen_DialSimbol03":
				GameMaster.instance.Gen_DialSimbol03+=1;
				GameMaster.instance.Gen_DialSimbol03%= 3;
				Debug.Log(GameMaster.instance.Gen_DialSimbol03);
				break;				
			default:
				break;
			}
			SoundManager.instance.PlayDialSymbol();
			// The rotation is rebuilt from the starting rotation and the running angle rather than
			// added to the current one, so it cannot drift.
			transform.rotation = Quaternion.AngleAxis(angles, -Vector3.forward)  * initialQuat ;
			// Combination 1, 2, 0 plays the final door animation.
			if(GameMaster.instance.Gen_DialSimbol01 == 1 && GameMaster.instance.Gen_DialSimbol02 == 2 && GameMaster.instance.Gen_DialSimbol03 == 0)
			{
				GameMaster.instance.TNT_DoorFinal.animation.Play();

			}
		}
	}
}
