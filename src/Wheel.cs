using UnityEngine;

[System.Serializable]
public class Wheel : MonoBehaviour {
	
	// Set by Car.Start: the car this wheel belongs to and whether the motor drives it.
	public Car car;
	public bool driven = false;
	// Set by Car.FixedUpdate on driven wheels.
	public float speed = 0.0f;
	
	public void FixedUpdate() {
		// A driven wheel moves the car the way it points, so a steered driven wheel turns its path.
		if (driven) car.rigidbody.velocity = transform.forward * speed;
	}
}
