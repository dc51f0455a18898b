/*
 * A one-time switch: the first E press inside its trigger brightens every point light, plays
 * sounds, and sets the GameMaster flags and objects that start the water, the falling block and
 * the spark. After that, botonActivo blocks further presses.
 */
using UnityEngine;

public class ele_script_1 : MonoBehaviour {
	private bool botonActivo;
	public pla_script cameraScript;
	public float followerSpeed = 5f;
	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
		if(botonActivo)
		{
		}
	}
	void OnTriggerStay(Collider other){
		if(!botonActivo)
			if(Input.GetKeyDown(KeyCode.E))
			{
			Light[] lights = FindObjectsOfType<Light>();
			foreach (Light l in lights)
			{
				if(l.type == LightType.Point)
				{
				l.range = 12;
				l.intensity = 2;
				}
			}
				
				SoundManager.instance.PlayButton();
				SoundManager.instance.PlayWater();
				SoundManager.instance.PlayElectricity();

				GameMaster.instance.Lighting.SetActive(true);
				GameMaster.instance.Agu_waterUp = true;
				GameMaster.instance.Pin_BlockDown = true;
				GameMaster.instance.Pin_Bal_Holder.SetActive(true);
				GameMaster.instance.Ele_Button.GetComponent<Animator>().SetTrigger("press");
				GameMaster.instance.TNT_Spark.animation.Play();
				
				// This is set last, so any later OnTriggerStay finds it true and skips the whole
				// block.
				botonActivo = true;
				Debug.Log("lel mataste a todos");
			}
	}
}
