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

	// Hands the event the car drove into to the menu controller.
	void OnTriggerEnter (Collider other) {
		ShopTrigger (other, true);

		if (other.tag == "checkpoint") {
			menuController.MoveCheckpointCollider ();
			return;
		}

		EventProperties eventProperties = other.GetComponent<EventProperties> ();
		if (eventProperties == null) {
			return;
		}

		menuController.eventProperties = eventProperties;

		if (eventProperties.eventType == "SpeedCamera") {
			menuController.requiredSpeed = eventProperties.requiredSpeed;
			menuController.speedCameraRot = other.transform.rotation;
			menuController.SpeedCamera ();
		} else {
			menuController.ActivateEventTriggerParent ();
		}
	}

	void OnTriggerExit (Collider other) {
		ShopTrigger (other, false);
	}

	// Opens or closes the entrance popup of the shop the car drove into or out of.
	void ShopTrigger (Collider other, bool stayingInside) {
		if (other.gameObject == menuController.tuningShopTriggerParent) {
			menuController.ShopTrigger ("TuningShop", stayingInside);
		}
		if (other.gameObject == menuController.carShopTriggerParent) {
			menuController.ShopTrigger ("CarShop", stayingInside);
		}
	}
}
