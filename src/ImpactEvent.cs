/*
 * Plays the player car's crash and then either respawns it or freezes it for good. Triggervent
 * runs on a hit during play: it takes a life, records where and how hard the hit was, and sets the
 * state to Dead. FixedUpdate sees Dead and starts Addforce, which throws the car up and waits. If
 * lives remain, Addforce then rebuilds the traffic and puts the car back at the crash's z. The
 * static isCrashing flag is shared with code outside this class, which can clear it to end a crash
 * that is still running.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ASGame;
public class ImpactEvent : MonoBehaviour {
	public Transform point;
	public bool Isimpact;
	public Vector3 _impactpos;
	public float __ttime;
	public Animator animator;
	private AnimatorStateInfo stateinfo;
	public bool isbig;
	private static int randomIndex;
	/// <summary>
	/// Raised when a crash launch starts and cleared when the respawn ends; Addforce checks it
	/// after each long wait.
	/// </summary>
	public static bool isCrashing;
	/// <summary>
	/// Every Awake assigns this, so it holds the ImpactEvent that woke last.
	/// </summary>
	public static ImpactEvent m_impactevent =null;
	void Awake()
	{
		
		m_impactevent = this;
	}
	
	
	/// <summary>
	/// Runs each physics step while the state is Dead or GameRestart and starts a coroutine every
	/// time. Only the first one acts, because it sets the target car's Isimpact back to false. Once
	/// the car is more than 30 units from the impact point, its z velocity is zeroed on every step.
	/// </summary>
	void FixedUpdate()
	{
		if(GameState.m_currentState ==GameState._currentState.Dead ||GameState.m_currentState == GameState._currentState.GameRestart)
		{
			StartCoroutine(Addforce(UIEvent.m_UIevent._TargetCar.GetComponent<ImpactEvent>().Isimpact));
			if(Vector3.Distance(UIEvent.m_UIevent._TargetCar.position,UIEvent.m_UIevent._TargetCar.GetComponent<ImpactEvent>()._impactpos) >30)
			{
				UIEvent.m_UIevent._TargetCar.rigidbody.velocity = new Vector3(UIEvent.m_UIevent._TargetCar.rigidbody.velocity.x,UIEvent.m_UIevent._TargetCar.rigidbody.velocity.y,0);
			}
		}
	}
	IEnumerator Addforce(bool isImpact)
	{
		if(isImpact)
		{		
			print ("Addforce");
			ImpactEvent.isCrashing = true;
			// Cleared before the first yield, so that the next physics steps start no second launch.
			UIEvent.m_UIevent._TargetCar.GetComponent<ImpactEvent>().Isimpact = false;
			// With isbig the car gets an upward velocity change of 5 at a point 3 units behind it.
			// Otherwise it gets 20 up at that point and, one frame later, 8 down and 5 forward.
			if(isbig)
			{
				UIEvent.m_UIevent._TargetCar.rigidbody.velocity = Vector3.zero;
				UIEvent.m_UIevent._TargetCar.rigidbody.useGravity = true;
				UIEvent.m_UIevent._TargetCar.rigidbody.AddForceAtPosition(Vector3.up*5 ,UIEvent.m_UIevent._TargetCar.position + UIEvent.m_UIevent._TargetCar.TransformDirection(Vector3.forward*-3),ForceMode.VelocityChange);
				yield return null;
			}
			else
			{
				UIEvent.m_UIevent._TargetCar.rigidbody.velocity = Vector3.zero;
				UIEvent.m_UIevent._TargetCar.rigidbody.useGravity = true;
				UIEvent.m_UIevent._TargetCar.rigidbody.AddForceAtPosition(Vector3.up*20 ,UIEvent.m_UIevent._TargetCar.position + UIEvent.m_UIevent._TargetCar.TransformDirection(Vector3.forward*-3),ForceMode.VelocityChange);
				yield return null;
				UIEvent.m_UIevent._TargetCar.rigidbody.AddForce(Vector3.up*-8+Vector3.forward*5,ForceMode.VelocityChange);
			}
			yield return new WaitForSeconds(2);
			// A restart or a revive clears isCrashing: this crash is then over and leaves the new run alone.
			if(!ImpactEvent.isCrashing) yield break;
		
			// With lives left, for example 3 dropped to 2 by Triggervent, the car respawns. At 0
			// lives it is only frozen after one more second.
			if(UIEvent.m_UIevent._TargetCar.GetComponent<CarControl>()._CarLife >0)
			{
				UIEvent.m_UIevent._TargetCar.GetComponent<CarControl>().shadow.SetActive(false);
				UIEvent.m_UIevent._TargetCar.GetComponent<CarControl>().AcrossACCReset();
				
				// The AI cars are destroyed before the state returns to GameStart and new ones are
				// made.
				produceAICar.m_producedAICar.destroyAll();
				GameState.m_currentState = GameState._currentState.GameStart;
				produceAICar.m_producedAICar.newCars();
				UIHUD._UIHUD.hideMagNet();
				
				JoyEvent.m_joyevent.Reset();
				
				UIEvent.m_UIevent._TargetCar.GetComponent<UnityEngine.Rigidbody>().isKinematic = true;
				UIEvent.m_UIevent._TargetCar.GetComponent<UnityEngine.Rigidbody>().useGravity = false;
				UIEvent.m_UIevent._TargetCar.GetComponent<CarControl>()._CarVelocity =0;
				UIEvent.m_UIevent._TargetCar.GetComponent<CarControl>()._IsControllable = false;
				UIEvent.m_UIevent._TargetCar.GetComponent<CarControl>().a = 0;
				UIEvent.m_UIevent._TargetCar.GetComponent<CarControl>()._AccTime = 0;
				UIEvent.m_UIevent._TargetCar.GetComponent<CarControl>()._IsContinuousAcc = false;
				
				// The car respawns at x 0 and height 0 at the impact's z, facing forward.
				// Kinematic is lifted one frame later, and control returns 1.1 seconds after that.
				UIEvent.m_UIevent._TargetCar.position = new Vector3(0,0,UIEvent.m_UIevent._TargetCar.GetComponent<ImpactEvent>()._impactpos.z);
				UIEvent.m_UIevent._TargetCar.rotation = Quaternion.Euler(0,0,0);
				UIEvent.m_UIevent._TargetCar.GetComponent<CarControl>()._CarModel.localPosition = new Vector3(0,0,-8);
				yield return null;
				UIEvent.m_UIevent._TargetCar.GetComponent<UnityEngine.Rigidbody>().isKinematic = false;
				yield return new WaitForSeconds(1.1f);
				UIEvent.m_UIevent._TargetCar.GetComponent<CarControl>()._IsControllable = true;
				
				ImpactEvent.isCrashing = false;
			}
			else{
				yield return new WaitForSeconds(1);
				if(!ImpactEvent.isCrashing) yield break;
				UIEvent.m_UIevent._TargetCar.GetComponent<UnityEngine.Rigidbody>().isKinematic = true;
				UIEvent.m_UIevent._TargetCar.GetComponent<UnityEngine.Rigidbody>().useGravity = false;
				UIEvent.m_UIevent._TargetCar.GetComponent<CarControl>()._CarVelocity =0;
				UIEvent.m_UIevent._TargetCar.GetComponent<CarControl>()._IsControllable = false;
				UIEvent.m_UIevent._TargetCar.GetComponent<CarControl>().a = 0;
				UIEvent.m_UIevent._TargetCar.GetComponent<CarControl>()._AccTime = 0;
				UIEvent.m_UIevent._TargetCar.GetComponent<CarControl>()._IsContinuousAcc = false;
			}
		}
	}
	/// <summary>
	/// Acts only in GameStart, and the state changes at once to Dead, so further hits during the
	/// crash are ignored.
	/// </summary>
	public void Triggervent(bool _bigorsmall)
	{
		print("Triggervent");
		
		if(GameState.m_currentState == GameState._currentState.GameStart)
			
		{
			
			Handheld.Vibrate();
			// Setting Dead is what makes FixedUpdate start Addforce.
			GameState.m_currentState = GameState._currentState.Dead;
			UIEvent.m_UIevent._TargetCar.GetComponent<CarControl>().N2O.SetActive(false);
			UIEvent.m_UIevent._TargetCar.GetComponent<CarControl>()._sheild.SetActive(false);
			UIEvent.m_UIevent._TargetCar.GetComponent<CarControl>().speedline.SetActive(false);
			produceProps.getInstance().isObstacle = false;
			UIHUD._UIHUD.hideBarAlert();
			ImpactEvent.randomIndex = Random.Range(0,2);
			UIEvent.m_UIevent._TargetCar.GetComponent<CarControl>()._CarLife --;
			UIHUD._UIHUD.refreshLifeIcon();
			// At 0 lives UI_change is called right away, while the crash animation still runs.
			if(UIEvent.m_UIevent._TargetCar.GetComponent<CarControl>()._CarLife == 0)
			{
				UIEvent.m_UIevent.UI_change();
			}
			
			
			soundControl.getInstance().closedCarSpeedUpSound();
			soundControl.getInstance().closedCarWaitSound();
			soundControl.getInstance().playCarHurtSound();
			UIEvent.m_UIevent._TargetCar.GetComponent<ImpactEvent>().isbig = _bigorsmall;
			UIEvent.m_UIevent._TargetCar.GetComponent<ImpactEvent>()._impactpos = UIEvent.m_UIevent._TargetCar.transform.position;
			// Isimpact is set last, after isbig and _impactpos, which Addforce and FixedUpdate
			// read.
			UIEvent.m_UIevent._TargetCar.GetComponent<ImpactEvent>().Isimpact = true;
		}
	}
	public void resetData()
	{
		print("resetData");
		// Only _impactpos is cleared; Isimpact and isbig keep their values.
		_impactpos =Vector3.zero;
	}
	void Animationevent()
	{
	}
}
