using UnityEngine;

public class Pin_Script_001 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Lowers the block only while it is above y = 14. A negative Pin_Velocity below -0.01
		// makes the speed negative, so it rises instead.
		if(GameMaster.instance.Pin_BlockDown){
			if( transform.position.y > 14.0f){
				Vector3 pos = transform.position;
				pos.y -= ( 0.01f + GameMaster.instance.Pin_Velocity ) * Time.deltaTime;
				transform.position = pos;
			}
		}

		// Below 13.5 it only writes a log line; nothing else happens.
		if( transform.position.y < 13.5f ){
			Debug.Log("You are Death");
		}
	}

}
