/*
 * Pushes the assigned rigidbody along its local forward axis every physics step.
 */
using UnityEngine;

public class SpeedBooster : MonoBehaviour {

	public Rigidbody carRigidbody;

   void FixedUpdate() 
   {
        carRigidbody.AddRelativeForce(0, 0, 50000);
   }
}
