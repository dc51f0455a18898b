using UnityEngine;

public class TNT_Stick_Script : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Pulling the lever swaps it for the second stick and switches Lighting off.
	/// </summary>
	void OnTriggerStay(Collider collider){
		if(Input.GetKeyDown(KeyCode.E)){
			SoundManager.instance.PlayPalanca();
			GameMaster.instance.TNT_Stick02.SetActive(true);
			GameMaster.instance.TNT_Palanca.SetActive(false);
			GameMaster.instance.Lighting.SetActive(false);
		}
	}
}
