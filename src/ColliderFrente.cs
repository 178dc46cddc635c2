/*
 * Logs the tag of anything this collider hits and plays a sound only for "Jeep".
 */
using UnityEngine;

[System.Serializable]
public class ColliderFrente : MonoBehaviour {
	
	public AudioClip audioCollision;
	
	public void OnCollisionEnter(Collision hit ) {
			print(hit.collider.tag);
			if(hit.collider.tag =="Jeep"){
			audio.PlayOneShot(audioCollision);	
			}
	}

	public void Main() {
	}
}
