/*
 * During a run, calls the car's speedUp once each time its z crosses a multiple of 2500. For
 * example, at z 5000, times goes from 2 to 3.
 */
using UnityEngine;

public class RoadBoth : MonoBehaviour {
	public static RoadBoth m_roadboth;
	public int _bothTimes = 1;

	void Awake () {
		m_roadboth = this;
	}

	void FixedUpdate () {
		if (GameState.m_currentState == GameState._currentState.GameStart) {
			int times = (int)(UIEvent.m_UIevent._TargetCar.position.z / 2500) + 1;
			if (times > _bothTimes) {
				UIEvent.m_UIevent._TargetCar.GetComponent<CarControl> ().speedUp ();
			}
			_bothTimes = times;
		}
	}
}
