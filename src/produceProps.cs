/*
 * Publishes its instance, and destroyAll removes each object found by the Props tag; Unity's tag
 * search returns only active objects.
 */
using UnityEngine;

public class produceProps : MonoBehaviour {
	static produceProps m_produceprops;
	public bool isObstacle;

	void Awake () {
		m_produceprops = this;
	}

	public static produceProps getInstance () {
		return m_produceprops;
	}

	public void destroyAll () {
		print ("destroyAll");
		GameObject[] props = GameObject.FindGameObjectsWithTag ("Props");
		for (int i = 0; i < props.Length; i++) {
			Destroy (props[i]);
		}
	}
}
