using UnityEngine;

public class Agu_Script_001 : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		// Raises the water once the Ele button has set Agu_waterUp; tiles 2 and 6 change the speed
		// through Agu_Velocity.
		if(GameMaster.instance.Agu_waterUp){
			Vector3 pos = transform.position;
			pos.y += ( 0.01f + GameMaster.instance.Agu_Velocity ) * Time.deltaTime;
			transform.position = pos;
		}
	}

}
