using UnityEngine;

public class TNT_StrongBox_Script : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Opening the strongbox hides it and shows the lever that TNT_Stick_Script uses.
	/// </summary>
	void OnTriggerStay(Collider collider){
		if(Input.GetKeyDown(KeyCode.E)){
			GameMaster.instance.TNT_Strongox.SetActive(false);
			SoundManager.instance.PlayButton();
			GameMaster.instance.TNT_Palanca.SetActive(true);
		}
	}
}
