/*
 * Publishes the game-over panel's component for getInstance and hides that panel when
 * closedGameOverSecond is called.
 */
using UnityEngine;

public class gameOverData : MonoBehaviour {
	static gameOverData m_gameoverdata;

	void Awake () {
		m_gameoverdata = this;
	}

	public static gameOverData getInstance () {
		return m_gameoverdata;
	}

	public void closedGameOverSecond () {
		print ("closedGameOverSecond");
		gameObject.SetActive (false);
	}
}
