/*
 * Sinks a floor tile when something enters its trigger and raises it when that thing leaves, and
 * the tile's name decides what shared GameMaster state the step changes. Most entry effects are
 * reversed on exit: Col1 shows its renderer object again, and Col2, Col4, Col5 and Col6 set the
 * opposite velocity sign. Col3 has no exit case, so its wall object stays hidden.
 */
using UnityEngine;
using System.Collections;

public class Pin_Script_Bal_001 : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	void OnTriggerEnter(Collider collider){
		Debug.Log(name);
		StartCoroutine(BajarTile());
		switch (name) {
		case "Pin_Bal_Col1":
			GameMaster.instance.TNT_Cell_Render.SetActive(false);
			SoundManager.instance.PlayTiles();
			break;

		case "Pin_Bal_Col2":
			GameMaster.instance.Agu_Velocity = 0.005f;
			SoundManager.instance.PlayTiles();
			break;
			
		case "Pin_Bal_Col3":
			GameMaster.instance.Ele_Wall_Render.SetActive(false);
			SoundManager.instance.PlayTiles();
			break;
			
		case "Pin_Bal_Col4":
			GameMaster.instance.Pin_Velocity = 0.005f;
			SoundManager.instance.PlayTiles();
			break;
			
		case "Pin_Bal_Col5":
			GameMaster.instance.Pin_Velocity = -0.005f;
			SoundManager.instance.PlayTiles();
			break;
			
		case "Pin_Bal_Col6":
			GameMaster.instance.Agu_Velocity = -0.005f;
			SoundManager.instance.PlayTiles();
			break;
			
		default:
			break;
		}
	}



	IEnumerator BajarTile(){
		// Five steps of 1.1 move the tile down 5.5 units in total, one step per yield.
		for(int i = 0; i <5; i++){
			Vector3 pos = this.gameObject.transform.localPosition;
			pos.y -= 1.1f;
			this.gameObject.transform.localPosition = pos;
			// Waiting Time.deltaTime seconds spreads the steps out at roughly one frame each.
			yield return new WaitForSeconds(Time.deltaTime);
		}
	}
	/// <summary>
	/// Mirror of BajarTile: raises the tile by the same 5.5 units.
	/// </summary>
	IEnumerator SubirTile(){
		for(int i = 0;i <5; i++){
			Vector3 pos = this.gameObject.transform.localPosition;
			pos.y += 1.1f;
			this.gameObject.transform.localPosition = pos;
			yield return new WaitForSeconds(Time.deltaTime);
		}
	}
	/// <summary>
	/// If the trigger is left before BajarTile finishes, both coroutines run at once; because both
	/// move by equal steps, the tile still ends at its starting height.
	/// </summary>
	void OnTriggerExit(Collider collider){
		Debug.Log(name);
		StartCoroutine(SubirTile());

		switch (name) {
		case "Pin_Bal_Col1":
			GameMaster.instance.TNT_Cell_Render.SetActive(true);
			break;
		case "Pin_Bal_Col2":
			GameMaster.instance.Agu_Velocity = -0.005f;
			break;
		case "Pin_Bal_Col4":
			GameMaster.instance.Pin_Velocity = -0.005f;
			break;
		case "Pin_Bal_Col5":
			GameMaster.instance.Pin_Velocity =  0.005f;
			break;
		case "Pin_Bal_Col6":
			GameMaster.instance.Agu_Velocity = 0.005f;
			break;
		default:
			break;
		}
	}
}
