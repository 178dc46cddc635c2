/*
 * Each physics step reads the horizontal and vertical input axes, turns the steering wheels and
 * integrates a motor speed that is copied to the driven Wheel components. Start must run first,
 * because it finds each Wheel and marks which ones are driven.
 */
using UnityEngine;

[System.Serializable]
public class Car : MonoBehaviour {

	public Transform wheelFL;
	public Transform wheelFR;
	public Transform wheelBL;
	public Transform wheelBR;
		
	/// <summary>
	/// Steering and drive flags can be combined. With neither drive flag set, the motor, torque and
	/// steering angle stay unchanged.
	/// </summary>
	public bool frontWheelSteering = false;
	public bool rearWheelSteering = false;
	public bool frontWheelDrive = false;
	public bool rearWheelDrive = false;
	
	public float minSteeringAngle = 0.0f;
	public float maxSteeringAngle = 0.0f;
	public float highSpeed = 0.0f;
	
	public float motorMass = 1.0f;
	public float motorDrag = 0.0f;
	public float maxAcceleration = 0.0f;
	public float maxMotorSpeed = 0.0f;
	public float minTorque = 0.0f;
	public float maxTorque = 0.0f;
	
	public Vector3 centerOfMass;
	
	private Wheel scriptWheelFL; 
	private Wheel scriptWheelFR; 
	private Wheel scriptWheelBL; 
	private Wheel scriptWheelBR; 
	
	public float steeringInput = 0.0f;
	public float motorInput = 0.0f;
	public float motorTorque = 0.0f;
	public float motorAccel = 0.0f;
	public float motorSpeed = 0.0f; 
	public float steeringAngle = 0.0f; 
	
	public void FixedUpdate() {
		steeringInput = Input.GetAxis("Horizontal");
		motorInput = Input.GetAxis("Vertical");
		
		// Front steering wheels
		if (frontWheelSteering) wheelFL.localRotation = wheelFR.localRotation = Quaternion.LookRotation(new Vector3(steeringInput * (steeringAngle / 90), 0, 1 + -1 * Mathf.Abs(steeringInput * (steeringAngle / 90))));
		
		// Rear steering wheels
		if (rearWheelSteering) wheelBL.localRotation = wheelBR.localRotation = Quaternion.LookRotation(new Vector3(steeringInput * -1 * (steeringAngle / 90), 0, 1 + -1 * Mathf.Abs(steeringInput * (steeringAngle / 90))));
		
		if (frontWheelDrive || rearWheelDrive) {
			// Torque falls linearly from maxTorque/30 at rest to minTorque/30 at maxMotorSpeed,
			// then scales with the absolute input. For example, with 300 and 150 at half speed and
			// full input, this gives 7.5.
			motorTorque = Mathf.Lerp(maxTorque / 30, minTorque / 30, motorSpeed / maxMotorSpeed) * Mathf.Abs(motorInput);
			// The floor of 1 keeps the divisions in the drag step and in AddForceOnMotor away from
			// zero and from very small divisors.
			if (motorTorque < 1) motorTorque = 1; 
	
		 	motorAccel = Mathf.Lerp(maxAcceleration, 0, motorSpeed / maxMotorSpeed);
		   	// This angle only takes effect on the next step, because the wheels were already
		   	// rotated above using the previous value.
		   	steeringAngle = Mathf.Lerp(maxSteeringAngle, minSteeringAngle, rigidbody.velocity.magnitude / highSpeed);	
			motorSpeed += motorInput * motorAccel / motorMass * Time.fixedDeltaTime;
			
			// Front-wheel drive
			if (frontWheelDrive) scriptWheelFL.speed = scriptWheelFR.speed = motorSpeed;
			
			// Rear-wheel drive
			if (rearWheelDrive) scriptWheelBL.speed = scriptWheelBR.speed = motorSpeed;
			
			// Drag is proportional to speed and weaker when torque is high.
			motorSpeed += motorSpeed * -1 * motorDrag / motorTorque * Time.fixedDeltaTime;
		}
	}

		private float tempoTurbo = 5;
		
		public void AddForceOnMotor(float force){
			// Impulses are divided by the current torque, which is always at least 1 after a drive
			// step.
			motorSpeed += force/motorTorque;
		}
		public float getSpeed(){
			// Never returns less than 1.
			if (motorSpeed >1) return motorSpeed;
			else return 1;
		}
		public float getMotorSpeed(){
			return motorSpeed;
		}
		public float getVelocidadeMedia(){
			return maxAcceleration;
		}
		
		
	public void Start() {
		rigidbody.centerOfMass = centerOfMass;
		scriptWheelFL = wheelFL.GetComponent<Wheel>();
		scriptWheelFR = wheelFR.GetComponent<Wheel>();
		scriptWheelBL = wheelBL.GetComponent<Wheel>();
		scriptWheelBR = wheelBR.GetComponent<Wheel>();
		
		scriptWheelFL.car = this;
		scriptWheelFR.car = this;
		scriptWheelBL.car = this;
		scriptWheelBR.car = this;
		
		// Only the pairs selected here receive motorSpeed each step.
		if (frontWheelDrive) scriptWheelFL.driven = scriptWheelFR.driven = true;
		if (rearWheelDrive)	scriptWheelBL.driven = scriptWheelBR.driven = true;
	}
}
