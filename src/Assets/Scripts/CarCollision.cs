using UnityEngine;

public class CarCollision : MonoBehaviour {
	public bool grounded, firstTimeGrounded, touched;
	public MenuController menuController;
	int contacts;

	void OnCollisionEnter (Collision collision) {
		contacts++;
		// Hitting something while in the air ends the jump's score.
		if (!grounded && firstTimeGrounded) {
			touched = true;
		}
	}

	void OnCollisionStay (Collision collision) {
		grounded = true;
		firstTimeGrounded = true;
		if (menuController != null) {
			menuController.resetingCar = false;
		}
	}

	void OnCollisionExit (Collision collision) {
		contacts--;
		// Leaving the ground: a jump starts here.
		if (contacts == 0 && grounded) {
			grounded = false;
			touched = false;
			if (menuController != null) {
				menuController.jumpedPoint = transform.position;
			}
		}
	}
}
