/*
 * Turns the rigidbody at velocity degrees per second about each axis, every physics step.
 */
using UnityEngine;

public class RigidbodyRotator : MonoBehaviour {

	public Rigidbody rb;
	public Vector3 velocity;
	Quaternion dr;

	void FixedUpdate() 
	{
		dr = Quaternion.Euler (velocity * Time.deltaTime);
		rb.MoveRotation (rb.rotation * dr);
	}
}
