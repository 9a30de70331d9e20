/*
 * Each frame, copies the target WheelCollider's simulated world position and rotation onto this
 * object's transform.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarWheel : MonoBehaviour {

	public WheelCollider targetWheel;


	Vector3 wheelPosition = new Vector3();
	Quaternion wheelRotation = new Quaternion();

	void Update () 
	{
		targetWheel.GetWorldPose(out wheelPosition, out wheelRotation);

		transform.position = wheelPosition;
		transform.rotation = wheelRotation;
	}
}
