using UnityEngine;

public class Ele_Script_Chai : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// E inside this trigger plays both chain animations together with the chain sound.
	/// </summary>
	void OnTriggerStay(Collider collider){
		if(Input.GetKeyDown(KeyCode.E)){
			GameMaster.instance.Ele_Chain.animation.Play();
			GameMaster.instance.Pin_Chain.animation.Play();
			SoundManager.instance.PlayChain();
		}
	}
}
