using UnityEngine;
using System.Collections;

[System.Serializable]
public class SoundController : MonoBehaviour {
	
	// The jeep's looping sound; not the jeep's own AudioSource, which plays the one-shot sounds.
	public AudioSource jeepSound;
	public bool isEnabled = true;
	
	// Plays while isEnabled holds; GameOver and YouWin clear it to silence the jeep.
	public void Update() {
		if (isEnabled && !jeepSound.isPlaying) jeepSound.Play();
		else if (!isEnabled && jeepSound.isPlaying) jeepSound.Stop();
	}
	
	// Fades the sound's volume to 1 (play) or 0 over fadeTime seconds.
	public IEnumerator ControlSound(bool play, float fadeTime) {
		float from = jeepSound.volume;
		float to = play ? 1.0f : 0.0f;
		for (float t = 0.0f; t < fadeTime; t += Time.deltaTime) {
			jeepSound.volume = Mathf.Lerp(from, to, t / fadeTime);
			yield return 0;
		}
		jeepSound.volume = to;
	}
}
