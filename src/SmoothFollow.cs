/*
 * Places a camera behind a target each late frame while the game is in its start state, easing
 * height and yaw but setting distance directly. The target is found by name on the first such
 * frame, and LargerDistance and NearDisntance change the offsets it reads.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollow : MonoBehaviour {
	
	public Transform target;
	
	public  float distance = 20.0f;
	public  float height = 5.0f;
	public  float heightDamping = 2.0f;
	public  float rotationSnapTime = 0.3f;

	public  float lookAtHeight = 0.0f;

	public  Rigidbody parentRigidbody = null;
	public  float distanceSnapTime;
	public  float distanceMultiplier;
	
	private  Vector3 lookAtVector;
    public  float lookatbias;
	private float usedDistance;

	private float wantedRotationAngle;
	private float wantedHeight;

	private float currentRotationAngle;
	private float currentHeight;
	private Quaternion currentRotation;
	private Vector3 wantedPosition;
	public Transform backgroup;

	private float yVelocity = 0.0f;
	private float zVelocity = 0.0f;

	void Start () {
    }

	void LateUpdate () {
        if(GameState.m_currentState==GameState._currentState.GameStart)
        {
			if (target == null ) {
				// The lookup frame does no positioning; the camera starts moving on the next
				// frame.
				target =GameObject.Find("CameraCenter(Clone)").transform;
			}
			else
			{	

				lookAtVector = new Vector3(0,lookAtHeight,0);

				wantedHeight = target.position.y + height;
				currentHeight = transform.position.y;

				wantedRotationAngle = target.eulerAngles.y;
				currentRotationAngle = transform.eulerAngles.y;
				// yVelocity carries the damping speed between frames, so the turn eases over about
				// rotationSnapTime seconds.
				currentRotationAngle = Mathf.SmoothDampAngle(currentRotationAngle, wantedRotationAngle, ref yVelocity, rotationSnapTime);

				// Closes heightDamping × deltaTime of the gap each frame: with 2 and 0.02 s, a
				// height of 10 heading to 15 becomes 10.2.
				currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

				wantedPosition = target.position;
				wantedPosition.y = currentHeight;
				// Rotates the backward offset by the smoothed yaw; at yaw 90 and distance 20 it is
				// (-20, 0, 0).
				wantedPosition += Quaternion.Euler(0, currentRotationAngle, 0) * new Vector3(0, 0, -distance);
                transform.position = wantedPosition;

                transform.LookAt(target.position + lookAtVector);
			}
		}
     
	}

	void LargerDistance()
	{
		print ("LargerDistance");
		target.localPosition = new Vector3 (0, 0, 6.32f);
		// Distance is not damped in LateUpdate, so the camera jumps to the new range on the next
		// frame while height eases toward its new value.
		distance = 20.75f;
		height = 6.9f;
	}
	void NearDisntance()
	{
		print ("NearDisntance");
		target.localPosition = new Vector3 (0, 2.22f, -3.5f);
		distance = 2.86f;
		height = 0.65f;
	}
}
