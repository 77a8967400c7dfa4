/*
 * When a trigger is entered, works out which side of the other object this one is on and only logs
 * the result. It compares the angle of the other object's scale diagonal with the angle of the
 * offset between the two.
 */
using UnityEngine;

public class CheckCollideDirection : MonoBehaviour {
	private Collider collider2;
	// Use this for initialization
	void Start () {
				
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	void OnTriggerEnter(Collider other)
	{
		
		Vector3 otherPos = other.gameObject.transform.position;
		Vector3 selfPos = this.gameObject.transform.position;
		Vector3 selfBetweenOther = selfPos - otherPos;
		// Example: other scale (1,1,2) gives atan(0.5) ≈ 0.46. An offset of (1,0,1) gives atan(1)
		// ≈ 0.79, which is larger, so the result is RIGHT. Offsets within the smaller angle log UP
		// or DOWN, chosen by the sign of z. A zero z offset gives atan(∞) = π/2, which always
		// counts as a side.
		float other_radian = Mathf.Atan(other.gameObject.transform.localScale.x / other.gameObject.transform.localScale.z);
		float selfBetweenOtherRadian = Mathf.Atan(Mathf.Abs(selfBetweenOther.x / selfBetweenOther.z));

		
		print ("OnTriggerEnter");
		Debug.Log ("other_radian:" + other_radian+" selfBetweenOtherRadian:"+selfBetweenOtherRadian);
		
		if (selfBetweenOther.x > 0) {
			if(other_radian>selfBetweenOtherRadian)
			{
				if(selfBetweenOther.z>0)
				{
					Debug.Log ("UP~~~~");
				}else{
					Debug.Log ("DOWN~~~~");
				}
			}else{
				Debug.Log ("RIGHT");
			}
		}else{
			if(other_radian>selfBetweenOtherRadian)
			{
				if(selfBetweenOther.z>0)
				{
					Debug.Log ("UP~~~~");
				}else{
					Debug.Log ("DOWN~~~~");
				}
			}else{
				Debug.Log ("LEFT");
			}
		}

	}
	

}
