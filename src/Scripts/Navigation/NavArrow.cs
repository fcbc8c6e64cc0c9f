/*
 * Each frame after all updates, keeps this arrow two units above the car and facing the target.
 */
using UnityEngine;

public class NavArrow : MonoBehaviour {

	public Transform target;
	public Transform carTransform;
	Vector3 above = new Vector3(0,2,0);

	void LateUpdate () 
	{
			//Make it follow the car
			transform.position = carTransform.position + above;
			transform.LookAt(target.position);

	}
}
