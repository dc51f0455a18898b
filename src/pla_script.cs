using UnityEngine;
using UnityEngine.UI;
public class pla_script : MonoBehaviour {
	public Image str_stripe;
	public Sprite[] sprites;
	public GameObject Pin_Cube;
	// Use this for initialization
	void Start () {
		GameMaster.instance.playerspos();
	}
	
	/// <summary>
	/// Counts finished characters, dead or escaped, across the four slots.
	/// </summary>
	private int cuantosDeath(){
		//retorna cuantos muertes hay
		int count = 0;
		for(int i = 0; i < 4 ;i++){
			if(!GameMaster.instance.playersActive[i])
				count++;
		}
		return count;
	}
	// Update is called once per frame
	void Update ()
	{
		if( Input.GetKeyDown( KeyCode.Escape )){
			Application.LoadLevel("pla_Inicio");
		}
		// Once all four are finished, switching stops; Escape still works because it is checked
		// first.
		if(cuantosDeath() == 4)
			return;
		//Aqui sera para cambiar de jugador el cual el cambiado si miesto entonces cambia a el sigueinte
		// Para cambiar de prsonaje presionar tabulador
		if (Input.GetKeyDown(KeyCode.Tab) || !GameMaster.instance.playersActive[GameMaster.instance.playerface]) {	
			Debug.Log("Cambiazo");
			int nextPlayer = (GameMaster.instance.playerface +1) % 4;
			int count = 0;
			// Skips finished slots; e.g. from slot 1 with slot 2 done it lands on 3. count
			// reaching 4 means nobody is left.
			for( ;!GameMaster.instance.playersActive[nextPlayer] && count < 4; nextPlayer = (nextPlayer + 1)  % 4,count++);
			if( count >= 4 ){
				//todos han muerto xd
				GameMaster.instance.LoseGame();
				return;
			}
			// Saves where the leaving character stood so it returns there later.
			GameMaster.instance.players[GameMaster.instance.playerface] =  this.transform.position;

			// if running in pinchos
			if( GameMaster.instance.playerface == 0  ){
				// Moves Pin_Cube 300 units above the player after leaving slot 0, but only 5 units
				// above after leaving slot 1.
				Vector3 posi = this.transform.position;
				posi.y += 300.0f;
				Pin_Cube.transform.position = posi;
			}

			if( GameMaster.instance.playerface == 1  ){
				Vector3 posi = this.transform.position;
				posi.y += 5.0f;
				Pin_Cube.transform.position = posi;
			}

			GameMaster.instance.playerface = nextPlayer;

			//gif update
			str_stripe.sprite = sprites[GameMaster.instance.playerface];
			//positions update
			this.transform.position = GameMaster.instance.players[GameMaster.instance.playerface];

			//gif update
			str_stripe.sprite = sprites[GameMaster.instance.playerface];
			//positions update
			Debug.Log(GameMaster.instance.players[GameMaster.instance.playerface]);
			// Assigns the saved position a second time, after the log line.
			this.transform.position = GameMaster.instance.players[GameMaster.instance.playerface];
			if( GameMaster.instance.playerface == 3 && GameMaster.instance.Agu_Floor != null){
				Vector3 positionF = this.transform.position;
				// Shigeru is placed 1 unit above the water floor, so the rising water does not cover
				// the character.
				positionF.y = 1.0f + GameMaster.instance.Agu_Floor.transform.position.y;
				this.transform.position = positionF;
			}
		}
	}

}
