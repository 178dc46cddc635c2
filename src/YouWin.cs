/*
 * Runs the win sequence once the car's CollisionManager reports youWin. It freezes the car,
 * wheels, particles and sound, and shows the win text. It then swaps from the jeep camera to a win
 * camera that orbits the car, and after a delay fades to the main menu. The aux field links Update
 * to the Wait coroutine and picks which stage runs.
 */
using System;
using UnityEngine;
using System.Collections;
using Boo.Lang.Runtime;

[Serializable]
public class YouWin : MonoBehaviour
{
	public Transform car;
	public Camera  camerayouWin;
	public Camera cameraJeep;
	public Transform wheel1;
	public Transform wheel2;
	public Transform wheel3;
	public Transform wheel4;
	public GUIText youWinText;
	/// <summary>
	/// Stage marker: 0 while the win display runs. Wait sets it to 1 after its delay, which moves
	/// Update on to the menu fade.
	/// </summary>
	private int aux;

	public ParticleEmitter poeiraParticule;
	public ParticleEmitter aguaParticule;

	public Camera cameraMap;

	public YouWin ( ) 
	{
		aux = 0;
	}

	public void Start ( ) 
	{
		youWinText.enabled = false;
		youWinText.material.color = Color.white;
	}

	public void Update ( ) 
	{
		// While youWin is true and aux is still 0, this branch runs every frame, so the rotation
		// below adds up into an orbit until Wait changes aux.
		if ((RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(car.GetComponent("CollisionManager"), "youWin"), true)) && aux == 0) {
			RuntimeServices.SetProperty(cameraMap.GetComponent("MiniMap"), "disableCamera", true);
			cameraMap.enabled = false;

			RuntimeServices.SetProperty(car.GetComponent("Car"), "enabled", false);
			poeiraParticule.emit = false;
			aguaParticule.emit = false;
			RuntimeServices.SetProperty(wheel1.GetComponent("Wheel"), "enabled", false);
			RuntimeServices.SetProperty(wheel2.GetComponent("Wheel"), "enabled", false);
			RuntimeServices.SetProperty(wheel3.GetComponent("Wheel"), "enabled", false);
			RuntimeServices.SetProperty(wheel4.GetComponent("Wheel"), "enabled", false);
			RuntimeServices.SetProperty(car.GetComponent("CollisionManager"), "enabled", false);
			RuntimeServices.SetProperty(car.GetComponent("SoundController"), "isEnabled", false);
			RuntimeServices.SetProperty(car.GetComponent("AudioSource"), "enabled", false);
			
			youWinText.material.color = Color.white;
			youWinText.enabled = true;

			camerayouWin.enabled = true;
			// Enabling this listener and disabling the jeep camera's listener leaves one active
			// AudioListener in the scene.
			RuntimeServices.SetProperty(camerayouWin.GetComponent(typeof(AudioListener)), "enabled", true);
			
			cameraJeep.enabled = false;
			RuntimeServices.SetProperty(cameraJeep.GetComponent(typeof(AudioListener)), "enabled", false);
			RuntimeServices.SetProperty(cameraJeep.GetComponent("SmoothFollow2"), "enabled", false);

			// Turns 5 * 8 = 40 degrees per second about the car's up axis. At 60 frames per second
			// that is about 0.67 degrees per frame.
			camerayouWin.transform.RotateAround(car.position, car.transform.up, 5 * (Time.deltaTime * 8));

			// A new Wait starts on each frame of this branch. The first one finishes 9.5 seconds
			// after the win and sets aux to 1.
			StartCoroutine(Wait());
		}
		else if ((RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(car.GetComponent("CollisionManager"), "youWin"), true)) && aux == 1) {
			poeiraParticule.emit = false;
			aguaParticule.emit = false;
			LevelLoadFade.FadeAndLoadLevel("mainMenu", Color.black, 1f);
			// Disabling stops further fade calls, since FadeAndLoadLevel would otherwise run again
			// each frame and load the menu once for every fade.
			enabled = false;
		}
	}

	public IEnumerator Wait ( ) 
	{
		yield return new WaitForSeconds(9.5f);
		aux = 1;
		yield return null;
	}

	public void Main ( ) 
	{
	}
}
