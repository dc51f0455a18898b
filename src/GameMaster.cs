using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds what the level's scripts share: who is still playing, the puzzle values and the objects
/// that the rooms act on.
/// </summary>
public class GameMaster : MonoBehaviour {
	// Slots: 0 Moly, 1 Kojima, 2 Iwata, 3 Shigeru.
	public bool[] playersActive = {true, true, true, true};
	public Vector3[] players = new Vector3[4];
	public int playerface;
	public int Win_count;
	public Text Gen_Info;
	public GameObject Lighting;

	// Moly's room
	public GameObject Ele_Button;
	public GameObject Ele_Chain;
	public GameObject Ele_DoorFinal;
	public GameObject Ele_Wall_Render;

	// Kojima's room
	public GameObject Pin_Pincho;
	public GameObject Pin_Chain;
	public GameObject Pin_Bal_Holder;
	public bool Pin_BlockDown;
	public float Pin_Velocity;

	// Iwata's room
	public GameObject TNT_Explosive;
	public GameObject TNT_Spark;
	public GameObject TNT_DoorFinal;
	public GameObject TNT_Cell_Render;
	public GameObject TNT_Strongox;
	public GameObject TNT_Palanca;
	public GameObject TNT_Stick02;
	public bool TNT_Save;
	public int TNT_Dial01;
	public int TNT_Dial02;
	public int TNT_Dial03;
	public int TNT_Dial04;
	public int Gen_DialSimbol01;
	public int Gen_DialSimbol02;
	public int Gen_DialSimbol03;

	// Shigeru's room
	public GameObject Agu_Water;
	public GameObject Agu_Floor;
	public GameObject Agu_Rejilla;
	public bool Agu_waterUp;
	public float Agu_Velocity;

	private static GameMaster _instance = null;
	public static GameMaster instance{
		// Looked up lazily, as SoundManager's is.
		get{
			if(_instance == null){
				_instance = FindObjectOfType<GameMaster>();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Reads each character's start position, slot order 0..3, from the start point named after it.
	/// </summary>
	public void playerspos(){
		string[] names = {"Moly", "Kojima", "Iwata", "Shigeru"};
		foreach(Transform t in FindObjectsOfType<Transform>()){
			for(int i = 0; i < 4; i++){
				if(t.name == names[i])
					players[i] = t.position;
			}
		}
	}

	public void LoseGame(){
		Debug.Log("Perdiste el juego");
		Application.LoadLevel("pla_Inicio");
	}
}
