/*
 * Runs the end-of-game sequence once the car's CollisionManager reports game over. It halts the
 * wheels, driving, sound, particles and minimap, and switches to an orbiting game-over camera with
 * its own audio listener. After a delay it fades to the main menu. The field aux orders the two
 * phases, and only Wait changes it.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GameOver : MonoBehaviour {
	public Transform              car;
	public Camera                 cameraGameOver;
	public Camera                 cameraJeep;
	public Camera                 cameraMap;
	public Transform              wheel1;
	public Transform              wheel2;
	public Transform              wheel3;
	public Transform              wheel4;
	public GUIText                gameOverText;
	/// <summary>
	/// Phase flag: 0 while orbiting the car, 1 once Wait has elapsed; nothing resets it.
	/// </summary>
	private int                   aux               = 0;
	public ParticleEmitter        poeiraParticule;
	public ParticleEmitter        aguaParticule;
	
	
	public void Start() {
		gameOverText.enabled = false;
		gameOverText.material.color = Color.white;
	}
	
	public void Update() {
		if(car.GetComponent<CollisionManager>().gameOver == true && aux == 0){
			cameraMap.GetComponent<MiniMap>().disableCamera = true;
			cameraMap.enabled = false;
			poeiraParticule.emit = false;
			aguaParticule.emit   = false;
			wheel1.GetComponent<Wheel>().enabled = false;
			wheel2.GetComponent<Wheel>().enabled = false;
			wheel3.GetComponent<Wheel>().enabled = false;
			wheel4.GetComponent<Wheel>().enabled = false;
			car.GetComponent<Car>().enabled = false;
			car.GetComponent<CollisionManager>().enabled = false;
			car.GetComponent<SoundController>().isEnabled = false;
			car.GetComponent<AudioSource>().enabled = false;
			gameOverText.material.color = Color.white;
			gameOverText.enabled = true;
			cameraGameOver.enabled = true;
			cameraGameOver.GetComponent<AudioListener>().enabled = true;
			cameraJeep.enabled = false;
			cameraJeep.GetComponent<AudioListener>().enabled = false;
			cameraJeep.GetComponent<SmoothFollow2>().enabled = false;
			// This runs on every frame of the first phase, so the camera circles the car's up axis
			// at 5 * 8 = 40 degrees per second of game time.
			cameraGameOver.transform.RotateAround(car.position, car.up, 5 * (Time.deltaTime * 8));
			// A new Wait starts on each frame until aux changes, so several run at once; the
			// earliest, 9.5 seconds after game over, switches the phase.
			StartCoroutine(Wait());
			
		}else if(car.GetComponent<CollisionManager>().gameOver == true && aux == 1){
			poeiraParticule.emit = false;
			aguaParticule.emit   = false;
			cameraJeep.GetComponent<Radar>().enabled = false;
			LevelLoadFade.FadeAndLoadLevel("mainMenu", Color.black, 1.0f);
			// Disabling this component stops Update, so the fade and menu load are requested only
			// once.
			enabled = false;
		}
		
		
	}
	
	public IEnumerator Wait(){
		yield return new WaitForSeconds(9.5f);
		aux = 1;
		yield break;
	}
}
