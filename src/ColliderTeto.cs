/*
 * Logs the tag of every collision and plays the sound whatever the tag.
 */
using UnityEngine;

[System.Serializable]
public class ColliderTeto : MonoBehaviour {
	public AudioClip audioCollision;
	
		
	public void OnCollisionEnter(Collision hit ) {
			print(hit.collider.tag);
			audio.PlayOneShot(audioCollision);	
	}

	public void Main() {
	}
}
