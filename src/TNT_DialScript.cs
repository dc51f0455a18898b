/*
 * Works like a combination lock. Pressing E inside a dial's trigger advances that dial's
 * GameMaster counter through 0 to 9, turns the dial and checks all four counters.
 */
using UnityEngine;

public class TNT_DialScript : MonoBehaviour {
	private float angles;
	private Quaternion initialQuat;

	// Use this for initialization
	void Start () {
		angles = 0;
		initialQuat = transform.rotation;
	}
	void OnTriggerStay(Collider other){
		if(Input.GetKeyDown(KeyCode.E)){
			// At 36 degrees per press, ten presses make a full turn, matching the ten counter
			// values.
			angles+=36;
			switch (name)
			{
			case "TNT_Dial01":
				GameMaster.instance.TNT_Dial01+=1;
				// Modulo 10 wraps 9 back to 0: 9 + 1 = 10 becomes 0.
				GameMaster.instance.TNT_Dial01%=10;
				Debug.Log(GameMaster.instance.TNT_Dial01);
				break;
				
			case "TNT_Dial02":
				GameMaster.instance.TNT_Dial02+=1;
				GameMaster.instance.TNT_Dial02%=10;
				Debug.Log(GameMaster.instance.TNT_Dial02);
				break;
			case "TNT_Dial03":
				GameMaster.instance.TNT_Dial03+=1;
				GameMaster.instance.TNT_Dial03%=10;
				Debug.Log(GameMaster.instance.TNT_Dial03);
				break;
			case "TNT_Dial04":
				GameMaster.instance.TNT_Dial04+=1;
				GameMaster.instance.TNT_Dial04%=10;
				Debug.Log(GameMaster.instance.TNT_Dial04);
				break;
			default:
				break;
			}
			SoundManager.instance.PlayDialNumber();
			// The rotation is taken from the start rotation plus the total angle, so after ten
			// presses (360°) the dial looks as it did at the start.
			transform.rotation = Quaternion.AngleAxis(angles, -Vector3.forward)  * initialQuat ;
			// Combination 3, 1, 7, 2 opens the grate.
			if(GameMaster.instance.TNT_Dial01 == 3 && GameMaster.instance.TNT_Dial02 == 1 && GameMaster.instance.TNT_Dial03 == 7 && GameMaster.instance.TNT_Dial04 == 2)
			{
				Debug.Log("ALguno se salvo");
				GameMaster.instance.Agu_Rejilla.animation.Play();
			}
		}
	}
}
