/*
 * Runs the jeep's round: a countdown that starts at 180 seconds, a chain of seven pickups that
 * each add time and raise the shared item count, and the speed, time and item readouts. Collision
 * callbacks set flags for water contact and game over and switch particle emission. Update reads
 * the car's motor speed, the pause menu and the shared count to drive the dust, the win state and
 * the timer, and OnGUI turns that state into text. Only one pickup exists at a time: Start places
 * the first, and verifyTimePoint places the next as each is hit, wrapping from the seventh back to
 * the first.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CollisionManager : MonoBehaviour
{
	/// <summary>
	/// Water splash effect; Update sets its emission from emitParticulas every frame.
	/// </summary>
	public ParticleEmitter particule;
	/// <summary>
	/// Dust effect, switched by the collision callbacks and by the motor-speed bands in Update.
	/// </summary>
	public ParticleEmitter poeiraParticule;
	public Transform pauseGame;

	public Camera cameraJeep;

	public  Transform blWhell;
	public  Transform brWhell;
	public  Transform flWhell;
	public  Transform frWhell;

	public  Transform barreira;


	public GUIText collect;
	public GUIText cuidadoTxt;
	public GUIText _km;
	public GUIText time_count;
	public GUIText countItensToGuiText;

	public Transform countCollectedItens;


	public bool gameOver = false;
	public bool youWin = false;

	public Transform positionTimePoint1;
	public Transform positionTimePoint2;
	public Transform positionTimePoint3;
	public Transform positionTimePoint4;
	public Transform positionTimePoint5;
	public Transform positionTimePoint6;
	public Transform positionTimePoint7;

	public Transform prefabTimePoint1;
	public Transform prefabTimePoint2;
	public Transform prefabTimePoint3;
	public Transform prefabTimePoint4;
	public Transform prefabTimePoint5;
	public Transform prefabTimePoint6;
	public Transform prefabTimePoint7;

	/// <summary>
	/// Starts true and is copied from the pause menu each Update; the timer counts down, and OnGUI
	/// writes the time, only while it is false.
	/// </summary>
	private bool _isPaused = true;

	public AudioClip alarm;
	public AudioClip audioCollision;
	public AudioClip audioWater;
	public AudioClip inWaterSound;

	/// <summary>
	/// True from Start until WaitCollect finishes; while true, OnGUI keeps showing the collect
	/// text.
	/// </summary>
	private bool start = false;

	/// <summary>
	/// Seconds left: lowered in Update while not paused and raised by pickups. Once it is zero or
	/// below, OnGUI sets gameOver.
	/// </summary>
	private float _inTime = 180f;

	private bool emitParticulas = false;
	/// <summary>
	/// True while touching water or after a barrier hit; while true, none of Update's speed bands
	/// match, so the dust keeps its last state.
	/// </summary>
	private bool hitAgua = false;

	public void Awake(){

		Screen.showCursor = false;

		particule.emit = false;
		poeiraParticule.emit = false;

	}

	// Use this for initialization
	public void Start () {

		// The count is static and shared, so it is reset here for the new round.
		CountCollectedItens.countItens = 0;  

		Screen.showCursor = false;

		gameOver = false;

		countItensToGuiText.material.color = Color.black;
		collect.material.color = Color.black; 

		start = true;

		particule.emit = false;
		poeiraParticule.emit = false;

		emitParticulas = false;

		// Only the first pickup is placed here; verifyTimePoint places the rest one at a time.
		Instantiate(prefabTimePoint1,positionTimePoint1.position, positionTimePoint1.rotation);

	}


	public void OnCollisionEnter(Collision hit){

		if(hit.collider.tag == "WaterSplash")
		{
			if(gameOver == false || _isPaused == false)
			{
				audio.volume = 0.3f;
				audio.PlayOneShot(audioWater);

				emitParticulas = true;
				poeiraParticule.emit = false;

				hitAgua = true;
			}


		}
		else{
			// Any hit that is not water turns the dust on and clears hitAgua; a barrier hit then
			// turns both straight back below.
			poeiraParticule.emit = true;
			hitAgua = false;
		}

		if(hit.collider.tag == "Barreira")
		{
			// A barrier ends the round by disabling the Car component, all four Wheel components
			// and the camera's SmoothFollow2.
			gameOver = true;
			particule.emit = false;
			poeiraParticule.emit = false;
			hitAgua = true;

			GetComponent<Car>().enabled = false;
			blWhell.GetComponent<Wheel>().enabled = false;
			brWhell.GetComponent<Wheel>().enabled = false;
			flWhell.GetComponent<Wheel>().enabled = false;
			frWhell.GetComponent<Wheel>().enabled = false;
			cameraJeep.GetComponent<SmoothFollow2>().enabled = false;
		}

		// Pickups are checked on every collision, after the water and barrier handling.
		verifyTimePoint(hit);
	
	}

	/// <summary>
	/// Runs each physics step while the contact lasts, keeping the water or dust state in line with
	/// it, but without replaying the splash sound.
	/// </summary>
	public void OnCollisionStay(Collision hit){
	
		if(hit.collider.tag == "WaterSplash")
		{
			if(gameOver == false || _isPaused == false)
			{
				emitParticulas = true;
				poeiraParticule.emit = false;
				hitAgua = true;
				audio.volume = 0.3f;
			}
		

		}
		else{
			hitAgua = false;
			poeiraParticule.emit = true;
			emitParticulas = false;
		}

	}

	/// <summary>
	/// Leaving water plays the splash again and keeps the water flags set; leaving any other
	/// collider turns the dust on and stops the splash effect.
	/// </summary>
	public void OnCollisionExit(Collision hit){
	
		if(hit.collider.tag == "WaterSplash")
		{
			if(gameOver == false || _isPaused == false)
			{
				audio.volume = 0.3f;
				audio.PlayOneShot(audioWater);
				emitParticulas = true;
				poeiraParticule.emit = false;
				hitAgua = true;
			}



		}
		else{
			emitParticulas = false;
			poeiraParticule.emit = true;
			hitAgua = false;
		}


	}
	
	// Update is called once per frame

	public void Update () {

		// Dust by motor speed when not in water: off between -2 and 2.2, on below -2 or above 2.2.
		// At exactly -2, 1.5 or 2.2 no branch matches and the dust is left as it was.
		if(GetComponent<Car>().getMotorSpeed() > 1.5f && GetComponent<Car>().getMotorSpeed() < 2.2f && hitAgua == false){

			poeiraParticule.emit = false;

		}else if(GetComponent<Car>().getMotorSpeed() > -2 && GetComponent<Car>().getMotorSpeed() < 1.5f && hitAgua == false){
			
			poeiraParticule.emit = false;
					
		}else if(GetComponent<Car>().getMotorSpeed() < -2 && hitAgua == false){

			poeiraParticule.emit = true;

			
		}else if(GetComponent<Car>().getMotorSpeed() > 2.2f && hitAgua == false){

			poeiraParticule.emit = true;
		}



		// The win needs exactly seven items; because the pickups loop, an eighth makes the count 8
		// and youWin false again.
		if(CountCollectedItens.countItens != 7 )
			youWin = false;
		else
			youWin = true;


		// Pause state is read before the timer step, so a frame in which the menu is showing uses
		// no time.
		_isPaused = pauseGame.GetComponent<PauseGame>().pauseVisible;

		if(_isPaused == false)
			_inTime -= Time.deltaTime;		



		if(emitParticulas)
			particule.emit = true;
		else
			particule.emit = false;


	}

	/// <summary>
	/// Hides the warning 2.5 seconds later. OnGUI starts it again on every GUI pass while the jeep
	/// is more than 185 units from the barrier.
	/// </summary>
	public IEnumerator WaitText() {
		yield return new WaitForSeconds(2.5f);
		cuidadoTxt.enabled = false;
	}

	/// <summary>
	/// Hides the collect text and clears start, which stops OnGUI from showing it again.
	/// </summary>
	public IEnumerator WaitCollect() {
		yield return new WaitForSeconds(2.5f);
		collect.enabled = false;
		start = false;
	}

	public void OnGUI ()
	{

		countItensToGuiText.text = "ITENS: " + CountCollectedItens.countItens;


		// Red above 11 seconds; below 11, CautionTimeYellow blends the colour instead.
		if(_inTime > 11f)
			time_count.material.color = Color.red;

		_km.material.color = Color.black;

		float distancia = Vector3.Distance(this.transform.position, barreira.position);
		if(distancia > 185f){
			cuidadoTxt.enabled = true;
			StartCoroutine(WaitText());
		}

		if(start){
			collect.enabled = true;
			StartCoroutine(WaitCollect());
		}

		// Displayed speed: above motor speed 15 it is getSpeed plus 20, from 0.01 to 15 it is
		// getSpeed, and below 0.01 it is the motor speed itself, with the sign dropped by getKM.
		// At exactly 0.01 the text is not changed. For example, getSpeed 42.5 at motor speed 20
		// shows 62.5KM/h.
		float overAllSpeed = 0;
				
		if (_km.text != string.Empty || _km != null) {
			
			if(GetComponent<Car>().getMotorSpeed() > 15){

				overAllSpeed += GetComponent<Car>().getSpeed() + 20;
				_km.text = getKM(overAllSpeed) + "KM/h";
			} else if (GetComponent<Car>().getMotorSpeed () > 0.01f && GetComponent<Car>().getMotorSpeed() <= 15){
				
				_km.text = getKM(GetComponent<Car>().getSpeed()) + "KM/h";
				
				
			}
			
			
			if(GetComponent<Car>().getMotorSpeed() <  0.01f)
				_km.text = getKM(GetComponent<Car>().getMotorSpeed()) + "KM/h";
			
		}


		// Readouts change only while not paused. Any end state (a win, game over, or time at or
		// below zero) shows 00:00:00 and 0.0 KM/h; running out of time also sets gameOver.
		if(_isPaused == false)
		{
			if(youWin == false && gameOver == false)
				time_count.text = FormatTime(_inTime);
			else
			{
				time_count.text = FormatTime(0f);
				_km.text = "0.0 KM/h";
			}

			if(youWin == true)
			{
				time_count.text = FormatTime(0f);
				_km.text = "0.0 KM/h";
			}

			if(gameOver == true)
			{
				time_count.text = FormatTime(0f);
				_km.text = "0.0 KM/h";
			}

			if(!(_inTime > 0f))
			{
				time_count.text = FormatTime(0f);
				_km.text = "0.0 KM/h";
				gameOver = true;
			}


			if(_inTime < 11)
				CautionTimeYellow();
		}

	}

	/// <summary>
	/// Swings the time colour between red and yellow with a 0.5 second PingPong on Time.time. It
	/// plays the alarm whenever the source is silent, so the alarm repeats after each clip while
	/// under 11 seconds.
	/// </summary>
	public void CautionTimeYellow()
	{
		float duration = 0.5f;
		float lerp = Mathf.PingPong (Time.time, duration) / duration;
		time_count.material.color = Color.Lerp (Color.red, Color.yellow, lerp);

		if(!audio.isPlaying)
			audio.PlayOneShot(alarm);

	}

	/// <summary>
	/// Plays the alarm if the source is silent, then waits one second before the coroutine ends.
	/// </summary>
	public IEnumerator playAlarm() {
		if(!audio.isPlaying)
			audio.PlayOneShot(alarm);
		yield return new WaitForSeconds(1);
	}



	/// <summary>
	/// Examples: 12.3456 becomes 12.34, -0.5 becomes 0.5, and 7 stays 7. Convert.ToString follows
	/// the current culture, which is why a comma separator is also handled.
	/// </summary>
	public string getKM(object overallSpeed) {
		
		string km = System.Convert.ToString(overallSpeed) + string.Empty;
		// The last index, and where the decimal separator stands (-1 for a whole number).
		int     lastIndex = km.Length-1;
		int point = km.IndexOfAny(new char[] {'.', ','});
		int length;
		
		// Keep every integer digit and at most two decimals of the speed text.
		if (point >= 0 && lastIndex > point + 2)   length = point + 3;
		else  length = lastIndex + 1;
		
		string cut_KM = km.Substring(0,length);
		
		// Use "." as the decimal separator.
		cut_KM = cut_KM.Replace(",",".");
		
		// If the speed is a negative number, remove the minus sign.
		cut_KM = cut_KM.Replace("-",string.Empty);
		
		
		// Return the outcome to speedometer!
		return cut_KM;
		
	}

	/// <summary>
	/// Returns minutes:seconds:hundredths, so 125.37 gives 02:05:37. Convert.ToInt32 rounds to the
	/// nearest value, so the hundredths are rounded.
	/// </summary>
	public string FormatTime(object time)
	{
		// Declare values
		int totalSeconds;
		int minutes;
		int hundredths;
		int seconds;
		
		// Whole seconds are the seconds begun, cut from the time in whole hundredths so that they
		// fall with the hundredths below: 59.6 shows 00:59:60.
		totalSeconds = System.Convert.ToInt32(System.Convert.ToSingle(time) * 100) / 100;
		seconds = totalSeconds%60;
		minutes = totalSeconds/60;   

		
		hundredths = System.Convert.ToInt32(System.Convert.ToSingle(time) * 100 );  // Time in hundredths of a second.
		hundredths = hundredths %100;
		
		string _timeChanged =  string.Format("{0:00}:{1:00}:{2:00}", minutes, seconds, hundredths);
		
		return _timeChanged;
	}
	
	/// <summary>
	/// Each pickup tag adds its own bonus (30, 30, 20, 15, 20, 15 and 90 seconds), adds one to the
	/// shared count, destroys the hit object and spawns the next pickup; the seventh spawns the
	/// first again.
	/// </summary>
	public void verifyTimePoint(Collision collision){

		if(collision.collider.tag == "TimePoint1")
		{
			_inTime = _inTime + 30f;

			CountCollectedItens.countItens = (int)setPoint(CountCollectedItens.countItens);

			Destroy(collision.gameObject);

			Instantiate (prefabTimePoint2, positionTimePoint2.position, positionTimePoint2.rotation);
		}

		if(collision.collider.tag == "TimePoint2")
		{
			_inTime = _inTime + 30f;
			
			CountCollectedItens.countItens = (int)setPoint(CountCollectedItens.countItens);
			
			Destroy(collision.gameObject);
			
			Instantiate (prefabTimePoint3, positionTimePoint3.position, positionTimePoint3.rotation);
		}

		if(collision.collider.tag == "TimePoint3")
		{
			_inTime = _inTime + 20f;
			
			CountCollectedItens.countItens = (int)setPoint(CountCollectedItens.countItens);
			
			Destroy(collision.gameObject);
			
			Instantiate (prefabTimePoint4, positionTimePoint4.position, positionTimePoint4.rotation);
		}
		if(collision.collider.tag == "TimePoint4")
		{
			_inTime = _inTime + 15f;
			
			CountCollectedItens.countItens = (int)setPoint(CountCollectedItens.countItens);
			
			Destroy(collision.gameObject);
			
			Instantiate (prefabTimePoint5, positionTimePoint5.position, positionTimePoint5.rotation);
		}

		if(collision.collider.tag == "TimePoint5")
		{
			_inTime = _inTime + 20f;
			
			CountCollectedItens.countItens = (int)setPoint(CountCollectedItens.countItens);
			
			Destroy(collision.gameObject);
			
			Instantiate (prefabTimePoint6, positionTimePoint6.position, positionTimePoint6.rotation);
		}

		if(collision.collider.tag == "TimePoint6")
		{
			_inTime = _inTime + 15f;
			
			CountCollectedItens.countItens = (int)setPoint(CountCollectedItens.countItens);
			
			Destroy(collision.gameObject);
			
			Instantiate (prefabTimePoint7, positionTimePoint7.position, positionTimePoint7.rotation);
		}

		if(collision.collider.tag == "TimePoint7")
		{
			_inTime = _inTime + 90f;
			
			CountCollectedItens.countItens = (int)setPoint(CountCollectedItens.countItens);
			
			Destroy(collision.gameObject);
			
			Instantiate (prefabTimePoint1, positionTimePoint1.position, positionTimePoint1.rotation);
		}
	
	}

	/// <summary>
	/// Takes the count boxed and returns it plus one, still boxed, so callers cast the result back
	/// to int.
	/// </summary>
	public object setPoint(object valor)
	{
		return System.Convert.ToInt32(valor) + 1;
	}

}
