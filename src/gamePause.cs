/*
 * Restarts a run from the restart button. It clears AI cars, props and pickups, resets the car,
 * HUD and panels, and sets the state to GameStart. It then starts a once-a-second countdown on the
 * HUD.
 */
using UnityEngine;
using System.Collections;

namespace ASGame {
	public class gamePause : MonoBehaviour {
		public static gamePause m_gamepause;
		// A countdown goes on only while no later restart has begun.
		int runCount;

		void Awake () {
			m_gamepause = this;
		}

		public void Button_Restart () {
			print ("Button_Restart");
			// Undoes a pause so frames and timers advance again.
			Time.timeScale = 1;
			produceAICar.getInstance ().destroyAll ();
			produceProps.getInstance ().destroyAll ();
			JoyEvent.m_joyevent.DestroyAnything ();

			Transform car = UIEvent.m_UIevent._TargetCar;
			car.GetComponent<CarControl> ().resetCarForPlay ();
			car.rigidbody.isKinematic = false;
			car.rigidbody.useGravity = false;
			car.GetComponent<CarControl> ()._IsControllable = true;
			car.GetComponent<ImpactEvent> ().resetData ();
			ImpactEvent.isCrashing = false;

			JoyEvent.m_joyevent.Reset ();
			UIHUD._UIHUD.resetHUD ();
			UIEvent.m_UIevent.UI_arr[10].SetActive (false);
			gameOverData.getInstance ().closedGameOverSecond ();
			GameState.m_currentState = GameState._currentState.GameStart;
			UIEvent.m_UIevent.UI_change ();

			// Raising the count first makes any earlier countdown see a different run at its next
			// resume and end, so only one countdown runs.
			runCount++;
			StartCoroutine (timeCounter (runCount));
		}

		IEnumerator timeCounter (int run) {
			while (run == runCount) {
				// Read before showTimeCounter so that the call with the count at zero still
				// happens once before the countdown stops.
				bool isLast = UIHUD._UIHUD._TimeCounterNum <= 0;
				UIHUD._UIHUD.showTimeCounter ();
				if (isLast) {
					yield break;
				}
				yield return new WaitForSeconds (1);
			}
		}
	}
}
