/*
 * Jitters the assigned camera's local position for a set time whenever anything enters this
 * trigger, and on that entry also takes player slot 0 out of play in the shared GameMaster state.
 * Shake arms the timer, and Update then applies a shrinking random offset each frame until the
 * timer runs out.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour {
	public pla_script cameraScript;
	public float durationConfig = 1.0f;
	public float magnitudeConfig = 0.1f;
	
	private bool isShaking = false;
	private float duration = 0.0f;
	/// <summary>
	/// Seconds since the last Shake call; it is clamped to duration when the shake ends.
	/// </summary>
	private float shakeTimer = 0.0f;
	private float shakeMagnitude;
	private Vector3 shakeOffset;
	// Use this for initialization
	void Start () {
		isShaking = false;
		shakeTimer = 0.0f;
		duration = 0;
	}
	void OnTriggerEnter(Collider other){
		Shake(magnitudeConfig,durationConfig);
		if(GameMaster.instance.playersActive[0]){
			GameMaster.instance.playersActive[0] = false;
			Debug.Log("Murio Moly");
			GameMaster.instance.Gen_Info.text = "Moly is Dead";
			GameMaster.instance.Win_count+=1;
			if(GameMaster.instance.Win_count == 4)
			{
				Debug.Log("Ganaste el juego");
				Application.LoadLevel("pla_Credits");
			}
		}

	}

	public void Shake(float magnitude, float duration) {
		isShaking = true;
		this.shakeMagnitude = magnitude;
		this.duration = duration;
		this.shakeTimer = 0.0f;
	}
	
	void Update () {
		
		if (isShaking) {
			shakeTimer += Time.deltaTime;
			if (shakeTimer >= duration) {
				isShaking = false;
				shakeTimer = duration;
			}

			float t = shakeTimer / duration;
			// Magnitude falls off as 1 - t², so magnitude 0.1 at t = 0.5 gives 0.075, and t = 1
			// gives 0, which makes the final offset zero.
			float currentMagnitude = shakeMagnitude * (1 - t * t);
			Vector3 lastOffset = shakeOffset;
			shakeOffset = (new Vector3 (Random.value * 2 - 1, Random.value * 2 - 1, Random.value * 2 - 1)) * currentMagnitude;
			// The last frame's offset is taken back before the new one is added, so the jitter does
			// not accumulate and ends where it began.
			Vector3 pos = cameraScript.transform.localPosition;
			pos += shakeOffset - lastOffset;
			cameraScript.transform.localPosition = pos;
		}
		
	}
}
