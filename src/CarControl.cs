/*
 * Drives one car's movement according to the global GameState. On the car-select screen it spins
 * the car in place and freezes its rigidbody. During play, FixedUpdate works out forward speed
 * from touch input, the current speed level, the super acceleration and deceleration flags, and a
 * side boost started by raycasts. It also moves and tilts the car from accelerometer tilt and
 * keeps it inside side walls that trigger an impact. Outside code calls the three reset methods
 * before selection, play and revive, and calls speedUp to raise the speed level. FixedUpdate then
 * ramps the minimum speed up to the new level.
 */
using UnityEngine;
using System.Collections;


public class CarControl : MonoBehaviour
{
	[HideInInspector]
	public Rigidbody _Car;
	[HideInInspector]
	public int _CarLife;
	public int _CarLifeForShow = 1;
	public int _AccForShow = 1;
	public int _DecForShow = 1;
	[HideInInspector]
	public float[] _MinSpeed = new float[15];
	[HideInInspector]
	public float[] _MinSpeedForDisplay = new float[15];
	/// <summary>
	/// Width of the speed band above the level minimum that holding a touch can reach. Super
	/// acceleration may go 9.62 beyond it.
	/// </summary>
	public float _SpeedDelta = 24.05f;
	float _Acceleration0 = 0.4f;
	public float _Acceleration1 = 0.04f;
	public float _Deceleration = 0.16f;
	public int _CarPrice;
	public string _CarName;
	public Transform _CarModel;
	public float _CarVelocity;
	public bool _IsControllable;
	public int _AccTime;
	public bool _IsContinuousAcc;
	public float _carDollars;
	public int _CurSpeedLevel;
	/// <summary>
	/// Trails _CurSpeedLevel until _CurMinSpeed has ramped up to the new level's minimum. While the
	/// two differ, a level change is still in progress.
	/// </summary>
	int _prevSpeedLevel;
	
	float rotationSnapTime = 0.01f;
	float xSensitivity =1.0f;
	
	
	[HideInInspector]
	public float _CurMinSpeed;
	int basicValue = 2;
	float yVelocity;
	bool _IsSuperAcceleration;
	bool _IsSuperDeceleration;
	Vector3 prevPos = Vector3.zero;
	Vector3 curPos = Vector3.zero;
	float forwardFrame;
	public float a;
	float _accelerationTime;
	public bool isLeft, isRight;
	
	public GameObject shadow;
	public GameObject deng;
	
	public GameObject[] n2oMaterial;
	
	public GameObject speedline;

	public GameObject N2O;

	public GameObject _sheild;
	
	float float_ref;
	
	public bool isLight;
	float _lightTime;
	int lightCount=1;

	/// <summary>
	/// Set while the side boost from RayAccEvent is active. acctimes times the boost, and
	/// acorssAccScale is the extra forward velocity it adds.
	/// </summary>
	bool isacc;
	float acctimes;
	float acorssAccScale;


	// Use this for initialization
	void Start ()
	{
		_Car = rigidbody;


		print ("增加摩托的移动速度");
		// Steps are 9.62 up to index 5, then 4.81. The 9.62 matches the extra headroom allowed for
		// super acceleration.
		_MinSpeed [0] = 46.6536f;
		_MinSpeed [1] = 56.2736f;
		_MinSpeed [2] = 65.8936f;
		_MinSpeed [3] = 75.5136f;
		_MinSpeed [4] = 85.1336f;
		_MinSpeed [5] = 94.7536f;
		_MinSpeed [6] = 99.5636f;
		_MinSpeed [7] = 104.3736f;
		_MinSpeed [8] = 109.1836f;
		_MinSpeed [9] = 113.9936f;
		_MinSpeed [10] = 118.8036f;
		_MinSpeed [11] = 123.6136f;
		_MinSpeed [12] = 128.4236f;
		_MinSpeed [13] = 133.2336f;
		_MinSpeed [14] = 138.0436f;

		
		_MinSpeedForDisplay [0] = 60;
		_MinSpeedForDisplay [1] = 80;
		_MinSpeedForDisplay [2] = 100;
		_MinSpeedForDisplay [3] = 120;
		_MinSpeedForDisplay [4] = 140;
		_MinSpeedForDisplay [5] = 160;
		_MinSpeedForDisplay [6] = 170;
		_MinSpeedForDisplay [7] = 180;
		_MinSpeedForDisplay [8] = 190;
		_MinSpeedForDisplay [9] = 200;
		_MinSpeedForDisplay [10] = 210;
		_MinSpeedForDisplay [11] = 220;
		_MinSpeedForDisplay [12] = 230;
		_MinSpeedForDisplay [13] = 240;
		_MinSpeedForDisplay [14] = 250;
		
		_CurMinSpeed = _MinSpeed [0];
	}
	
	void FixedUpdate ()
	{
		shadowEvent();
		// Turns 2 degrees per fixed step and disables physics, so the preview car neither falls
		// nor drifts.
		if (GameState.m_currentState == GameState._currentState.SelectCar) {
			_Car.transform.Rotate (Vector3.up * 2, Space.Self);
			 _Car.rigidbody.useGravity = false;
			_Car.rigidbody.isKinematic =true;
		}
		if (GameState.m_currentState == GameState._currentState.GameStart) {
			light();
			RayAccEvent();
			// While the model sits behind its parent (local z below 0), each step starts selfmove,
			// which nudges it 0.2 forward. The target car's shadow is hidden until then,
			// overriding shadowEvent above.
			if (_CarModel.localPosition.z < 0) {
				
				UIEvent.m_UIevent._TargetCar.GetComponent<CarControl>().shadow.SetActive(false);
				
				StartCoroutine(selfmove());
				
			}
			
			// Raises the minimum by _Acceleration0/2 = 0.2 per step. Going from level 0 to 1
			// (46.6536 to 56.2736) takes about 48 steps. Clamp returns the upper bound exactly, so
			// the equality test below does end the ramp.
			if (_prevSpeedLevel != _CurSpeedLevel) {
				_CurMinSpeed = Mathf.Clamp (_CurMinSpeed + _Acceleration0 / 2, _MinSpeed [_prevSpeedLevel], _MinSpeed [_CurSpeedLevel]);
				if (_CurMinSpeed == _MinSpeed [_CurSpeedLevel]) {
					_prevSpeedLevel = _CurSpeedLevel;
				}
			}
			
			if (_IsSuperAcceleration || _IsSuperDeceleration) {
				if (_IsSuperAcceleration) {
					_CarVelocity++;
					print ("_CarVelocity=" + _CarVelocity);
					
					if(N2O)
					{
						soundControl.getInstance().screenClick();
					}
				} else {
					_CarVelocity--;
					print ("_CarVelocity=" + _CarVelocity);
					if(N2O)
					{
						soundControl.getInstance().screenNormal();
					}
				}
				// At level 0 the flags keep velocity between 46.6536 and 46.6536 + 24.05 + 9.62 =
				// 80.3236, changing by 1 per step.
				_CarVelocity = Mathf.Clamp (_CarVelocity, _MinSpeed [_CurSpeedLevel], _MinSpeed [_CurSpeedLevel] + _SpeedDelta + 9.62f);
				print ("_CarVelocity=" + _CarVelocity);
			} else if (Input.touchCount > 0 && UIHUD._UIHUD._TimeCounterNum == -1) {
				// _AccTime is set to 90 only at the start of a press, and only when it is 0.
				if (_AccTime == 0 && !_IsContinuousAcc) {
					_AccTime = 90;
				_IsContinuousAcc = true;
				}
				_accelerationTime += Time.deltaTime;
				
				// Achievement 17 is given the total time the current touch has been held.
				SwitchAchevement.achevement(17,_accelerationTime);
				
				if(N2O)
				{
					N2O.SetActive (true);
			
					soundControl.getInstance().screenClick();
				}
				if (_CarVelocity >= _MinSpeed [_CurSpeedLevel] && _CarVelocity < _MinSpeed [_CurSpeedLevel] + _SpeedDelta) {
					print ("AddTo_CarVelocity=" + _CarVelocity);
					
					// While a level change is ramping, a velocity step smaller than 0.16 (0.4/5*2)
					// is raised to 0.16.
					if (_prevSpeedLevel != _CurSpeedLevel && _Acceleration1 < _Acceleration0 / 5 * 2) {
						_CarVelocity += _Acceleration0 / 5 * 2;
					} else {
						_CarVelocity += _Acceleration1;
					}
					_CarVelocity = Mathf.Clamp (_CarVelocity, _MinSpeed [_CurSpeedLevel], _MinSpeed [_CurSpeedLevel] + _SpeedDelta);
				} 
				// Below the level minimum, a held touch adds the full 0.4 per step but stops at
				// the minimum.
				if (_CarVelocity < _MinSpeed [_CurSpeedLevel]) {
					_CarVelocity += _Acceleration0;
					_CarVelocity = Mathf.Clamp (_CarVelocity, 0, _MinSpeed [_CurSpeedLevel]);
				}
			} else {
				_IsContinuousAcc = false;
				_accelerationTime = 0; 
				if(N2O)
				{
					// The N2O effect stays on after release while the side boost is running.
					if(!isacc)
					{
						N2O.SetActive (false);
						soundControl.getInstance().screenNormal();
					}else{
						N2O.SetActive (true);
						soundControl.getInstance().screenClick();
					}
				}
				if (_CarVelocity < _MinSpeed [_CurSpeedLevel]) {
					// Without touch, speed still climbs to the minimum: 0.4 per step at level 0
					// (about 117 steps from standstill to 46.6536), otherwise 0.16.
					if (_CurSpeedLevel == 0) {
						_CarVelocity += _Acceleration0;
					} else {
						_CarVelocity += _Acceleration0 / 5 * 2;
					}          					
					_CarVelocity = Mathf.Clamp (_CarVelocity, 0, _MinSpeed [_CurSpeedLevel]);
				}
				// Above the minimum, speed coasts down by 0.16 per step and never drops below the
				// minimum.
				if (_CarVelocity > _MinSpeed [_CurSpeedLevel]) {
					_CarVelocity -= _Deceleration;
					_CarVelocity = Mathf.Clamp (_CarVelocity, _MinSpeed [_CurSpeedLevel], _MinSpeed [_CurSpeedLevel] + _SpeedDelta);
				}
			}
			
			if (UIHUD._UIHUD._TimeCounterNum == -1 && _IsControllable) {
				// Sideways motion is a direct translation, not a velocity, because the velocity
				// set below has zero x.
				_Car.transform.Translate (_Car.transform.right * Input.acceleration.x * 0.6f * xSensitivity, Space.World);
			}
			
			float yPosition = Mathf.Clamp (_Car.transform.position.y, 0f, Mathf.Infinity);
			// Hitting a wall at ±6.5 snaps the car back, fires a non-fatal impact and awards
			// achievement 11, plus 13 if a shield was in use.
			if (_Car.transform.position.x >= 6.5f) {
				_Car.transform.position = new Vector3 (6.5f, yPosition, _Car.transform.position.z);
				print ("Triggervent1");
				ImpactEvent.m_impactevent.Triggervent (false);
			 	SwitchAchevement.achevement(11);

				if(JoyEvent.UseSheild){
					SwitchAchevement.achevement(13);
				}

			} 
			if (_Car.transform.position.x <= -6.5f) {
				_Car.transform.position = new Vector3 (-6.5f, yPosition, _Car.transform.position.z);
				print ("Triggervent2");
				ImpactEvent.m_impactevent.Triggervent (false);
				SwitchAchevement.achevement(11);

				if(JoyEvent.UseSheild){
					SwitchAchevement.achevement(13);
				}

			} if (_Car.transform.position.x >= 5f || _Car.transform.position.x <= -5f){
				UIHUD._UIHUD.showRedAlert();
			
			}else{
				UIHUD._UIHUD.hideRedAlert();	
			}
			
			
			//rotate the car moderately     
			if (UIHUD._UIHUD._TimeCounterNum == -1 && _IsControllable)
			{
				// Tilt is scaled to degrees and capped at ±60. When the car is not controllable, a
				// keeps its last value.
				a = Mathf.Clamp (Input.acceleration.x * 60, -60, 60);
			}
			
			// Tilts within ±3 degrees count as neither left nor right.
			if (a > 3) {
				isRight = true;
				isLeft = false;
			} else if (a < -3) {
				isLeft = true;
				isRight = false;
			} else {
				isLeft = false;
				isRight = false;
			}
			
			if (Mathf.Abs (a) - forwardFrame >= basicValue && !soundControl.getInstance().isDriftMusic) {
			} else {
				forwardFrame = Mathf.Abs(a);
			} 
			
			float target = a;
			float current = _CarModel.transform.eulerAngles.z;
			
			// A 0.01 second smoothing time makes the roll follow the tilt almost at once. The
			// angle is negated when applied.
			current = Mathf.SmoothDampAngle(current, target, ref yVelocity, rotationSnapTime);
			
			_CarModel.transform.rotation = Quaternion.Euler(Vector3.forward * -current);
			
			if (!_Car.isKinematic) {
				// Replaces the whole velocity every step, so gravity never builds vertical speed.
				// The boost adds to forward z only.
				_Car.velocity = Vector3.forward * _CarVelocity+new Vector3(0,0,acorssAccScale);
			}
		} else if (GameState.m_currentState == GameState._currentState.Dead) {
			// After death the car is held inside the walls and between 0.5 and 5 in height.
			float xPosition = Mathf.Clamp (_Car.transform.position.x, -6.5f, 6.5f);
			float yPosition = Mathf.Clamp (_Car.transform.position.y, 0.5f, 5f);
			_Car.transform.position = new Vector3 (xPosition, yPosition, _Car.transform.position.z);
		}
	}
	/// <summary>
	/// Moves the model once and ends after a single yield. Movement keeps going only because
	/// FixedUpdate starts a new one each step.
	/// </summary>
	IEnumerator selfmove() {
		_CarModel.Translate(Vector3.forward * 0.2f,Space.Self);
		yield return _CarModel.localPosition == Vector3.zero;
	}
	
	public void setIsSuperAcceleration(bool setValue)
	{
		_IsSuperAcceleration = setValue;	
	}
	
	public void setIsSuperDeceleration(bool setValue)
	{
		_IsSuperDeceleration = setValue;
	}
	
	// Reset Car for _selectcar
	public void resetCarForSelect ()
	{
		print("resetCarForSelect");
		_CarVelocity = 0;
		_IsControllable = false;
		
		a = 0;
		_AccTime = 0;
		_IsContinuousAcc = false;
		
		_CarLife = _CarLifeForShow;
		
		_CurSpeedLevel = 0;
		
		_prevSpeedLevel = 0;		
		_CurMinSpeed = _MinSpeed [0];
		
		transform.gameObject.SetActive (true);
		

		transform.localScale = OBJBuild.m_roadbuild.showTime_scale;
		transform.localRotation = Quaternion.Euler (0, -90, 8);	
		
		if (_CarModel != null) {			
			_CarModel.localPosition = Vector3.zero;
			_CarModel.localEulerAngles = Vector3.zero;
		}
		
		AcrossACCReset();
		speedline.SetActive(false);
	}
	
	// Reset Car for _gamerun
	public void resetCarForPlay ()
	{
		print("resetCarForPlay");
		// A saved sensitivity level of 0 gives factor 1.0. Any other value gives 1.5.
		if (Gameinfo.m_gameinfo.Load_sensitivityLevel () == 0) {
			xSensitivity = 1.0f;
		} else {
			xSensitivity = 1.5f;
		}
		_CarVelocity = 0;
		_IsControllable = false;
		
		a = 0;
		_AccTime = 0;
		_IsContinuousAcc = false;
		
		_CarLife = _CarLifeForShow;
		
		_CurSpeedLevel = 0;
		_prevSpeedLevel = 0;
		_CurMinSpeed = _MinSpeed [0];
		
		transform.localScale = OBJBuild.m_roadbuild.playTime_scale;
		// Play always starts at z = 10 on the centre line.
		transform.position = new Vector3 (0, 0, 10);
		transform.localRotation = Quaternion.Euler (0, 0, 0);		
		
		if (_CarModel != null) {			
			_CarModel.localPosition = Vector3.zero;
			_CarModel.localEulerAngles = Vector3.zero;
		}

		speedline.SetActive(false);
		AcrossACCReset();
		
		print ("car=" + transform.position + "///_CarModel=" + _CarModel.transform.localPosition);
	}
	
	// Reset Car for _revive
	public void resetCarForRevive ()
	{
		
		if (Gameinfo.m_gameinfo.Load_sensitivityLevel () == 0) {
			xSensitivity = 1.0f;
		} else {
			xSensitivity = 1.5f;
		}
		_CarVelocity = 0;
		_IsControllable = false;
		
		a = 0;
		_AccTime = 0;
		_IsContinuousAcc = false;
		
		_CarLife = _CarLifeForShow;
		
		transform.localScale = OBJBuild.m_roadbuild.playTime_scale;
		
		transform.position = new Vector3(0, 0,
		                                 UIEvent.m_UIevent._TargetCar.GetComponent<ImpactEvent>()._impactpos.z);
		transform.localRotation = Quaternion.Euler (0, 0, 0);		
		
		speedline.SetActive(false);

		if (_CarModel != null) {			
			_CarModel.localPosition = Vector3.zero;
			_CarModel.localEulerAngles = Vector3.zero;
		}
		
		AcrossACCReset();
	}

	public void speedUp ()
	{
		UIHUD._UIHUD.showSpeedUp();
		_CurSpeedLevel++;
		// Each call raises the level by one, stopping at 14.
		_CurSpeedLevel = Mathf.Clamp (_CurSpeedLevel, 0, 14);	
	}
	
	void shadowEvent(){
		
		if (GameState.m_currentState == GameState._currentState.GameStart) {
			
			shadow.SetActive(true);
			
		} else {
			shadow.SetActive(false);
		}	
	}
	
	public void light(){
		if (isLight) {
			// Keeps the light on for lightCount seconds after isLight is set, then clears all
			// light state.
			if (_lightTime <=1*lightCount ) {
				deng.SetActive(true);
				
			}else{
				deng.SetActive(false);
				_lightTime = 0;
				lightCount = 1;
				isLight = false;
			}
			_lightTime += Time.deltaTime;
		}
	}


	public void RayAccEvent(){
		if(!isacc)
		{
			RaycastHit hit;
			
			  // With no boost active, the boost materials go back to white and the extra velocity
			  // decays by 0.5 per step.
			  for(int i = 0;i<n2oMaterial.Length;i++)
			{
				n2oMaterial[i].GetComponent<MeshRenderer>().materials[0].color =  new Color(1,1,1,1);
				
			}
			speedline.SetActive(false);
			if(acorssAccScale>0)
			{
				acorssAccScale -=0.5f;
			}else{
				acorssAccScale = 0;
			}

		
				Debug.DrawRay (_Car.position + _Car.transform.TransformDirection (Vector3.up * 1.0f), Vector3.right *  2);
			
			// Rays start 1 unit above the car and run 2.5 units along world left and right. Only
			// colliders tagged "AI" start a boost.
			if (Physics.Raycast (_Car.position + _Car.transform.TransformDirection (Vector3.up * 1.0f), Vector3.right, out hit, 2.5f)) {
				if (hit.collider.tag == "AI") {
					Debug.Log ("right hit++==============");
					isacc = true;
				} 
				
			}
			if (Physics.Raycast(_Car.position + _Car.transform.TransformDirection (Vector3.up * 1.0f), Vector3.left, out hit, 2.5f)) {
				
				
				if (hit.collider.tag == "AI") {
					Debug.Log ("left hit++==============");
					isacc = true;
				}
			}
		}else{
			acctimes+=Time.deltaTime;
			speedline.SetActive(true);
			for(int i = 0;i<n2oMaterial.Length;i++)
			{
				n2oMaterial[i].GetComponent<MeshRenderer>().materials[0].color = new Color(1,1,0,1);
				
			}
			if(acctimes<=0.5f)
			{
				print ("accelerate");
				// The boost runs for 0.5 seconds, rising linearly to 37.5 (Lerp of 75 at t = 0.5).
				// It then takes 75 steps to decay to 0.
				acorssAccScale = Mathf.Lerp(0,75,acctimes);
			}else{
				acctimes = 0;
				isacc = false;
			}
		}
	}

	/// <summary>
	/// All three reset methods call this, so no boost carries over into the next state.
	/// </summary>
	public void AcrossACCReset(){

		isacc = false;
		acctimes = 0;
		acorssAccScale = 0;
	}
}
