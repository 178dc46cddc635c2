using UnityEngine;

[System.Serializable]
public class PlaySoundAtInterval : MonoBehaviour {
	
	public float interval = 10.0f;
	private float nextPlay = 0.0f;
	
	// Plays at once when first enabled, then again every interval seconds.
	public void Update() {
		if (Time.time >= nextPlay) {
			audio.Play();
			nextPlay = Time.time + interval;
		}
	}
}
