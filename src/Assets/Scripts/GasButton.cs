using UnityEngine;

public class GasButton : MonoBehaviour {
	public static bool pressed;

	// Hands the pedal, held or not, to the car.
	public void Pressed () {
		TheManager.rcc_controller.gasInput = pressed ? 1f : 0f;
	}
}
