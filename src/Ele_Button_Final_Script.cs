using UnityEngine;

public class Ele_Button_Final_Script : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	/// <summary>
	/// Acts only while something stays in the trigger and E goes down that frame.
	/// </summary>
	void OnTriggerStay(Collider collider){
		if(Input.GetKeyDown(KeyCode.E)){
			Debug.Log("Esto Esta pasadndo");
			GameMaster.instance.Ele_DoorFinal.animation.Play();
		}
	}



}
