/*
 * Marks an achievement done in Gameinfo's array, logging only the first time; the two-argument
 * form does so only when the value reaches 10.
 */
using UnityEngine;

public static class SwitchAchevement {
	const float accelerationGoal = 10.0f;

	public static void achevement (int id) {
		if (Gameinfo.m_gameinfo.achievement_IsSucces[id] == 0) {
			Gameinfo.m_gameinfo.achievement_IsSucces[id] = 1;
			Debug.Log ("achevement " + id);
		}
	}

	public static void achevement (int id, float value) {
		if (value >= accelerationGoal) {
			achevement (id);
		}
	}
}
