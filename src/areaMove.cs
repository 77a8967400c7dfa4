/*
 * Overwrites the assigned rigidbody's velocity with constant forward speed every physics step.
 */
using UnityEngine;

public class areaMove : MonoBehaviour {

	public float speed;
	public Rigidbody _area;
	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {
		_area.velocity = Vector3.forward * speed;
	}
}
