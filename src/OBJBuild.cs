/*
 * Publishes its instance as m_roadbuild in Awake and holds two scale vectors, both one unless set;
 * GameScene sets the show-time one to 1.5.
 */
using UnityEngine;

public class OBJBuild : MonoBehaviour {
	public static OBJBuild m_roadbuild;
	public Vector3 showTime_scale = Vector3.one;
	public Vector3 playTime_scale = Vector3.one;

	void Awake () {
		m_roadbuild = this;
	}
}
