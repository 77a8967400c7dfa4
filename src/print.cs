using UnityEngine;

public class print : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Atan of zero is zero radians, so this logs 0.
		float g=Mathf.Atan(0f);
		print (g);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
