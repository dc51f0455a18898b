/*
 * Gives other scripts one place to play sound effects. Most Play methods swap the clip on this
 * object's single AudioSource and play it, so a new call cuts off whatever that source was
 * playing. Water, electricity and explosion instead play the AudioSource on their own GameObject,
 * so they can overlap.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	// all audio clips directly
	public AudioClip palancaClip;
	public AudioClip buttonClip;
	public AudioClip dialSymbolClip;
	public AudioClip dialNumberClip;
	public AudioClip waterTearsClip;
	public AudioClip tileClip;
	public AudioClip chainClip;
	public GameObject waterClip;
	public GameObject electricityClip;
	public GameObject explosionClip;
	private static SoundManager _instance = null;
	//  for accessing for other scripts
	public static SoundManager instance{
		get{
			if(_instance == null){
				// The manager is looked up on first use and cached; if the scene has none, it
				// stays null and the search repeats on each access.
				_instance = FindObjectOfType<SoundManager>();
			}
			return _instance;
		}
	}

	void Update () {
	}

	public void PlayPalanca(){
			audio.clip = palancaClip;
			audio.Play();
	}
	public void PlayButton(){
			audio.clip = buttonClip;
			audio.Play();
	}
	public void PlayDialSymbol(){
			audio.clip = dialSymbolClip;
			audio.Play();
	}
	public void PlayDialNumber(){
			audio.clip = dialNumberClip;
			audio.Play();
	}
	public void PlayWater(){
		waterClip.audio.Play();
	}
	public void PlayWaterTears(){
			audio.clip = waterTearsClip;
			audio.Play();
	}
	public void PlayElectricity(){
		electricityClip.audio.Play();
	}
	public void PlayExplosion(){
		explosionClip.audio.Play();
	}
	public void PlayTiles(){
		audio.clip = tileClip;
		audio.Play();
	}
	public void PlayChain() {
		audio.clip = chainClip;
		audio.Play ();
	}
}
