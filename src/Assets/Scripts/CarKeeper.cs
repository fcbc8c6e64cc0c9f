using UnityEngine;

public class CarKeeper : MonoBehaviour {
	public Transform hoodCameraTransform;
	public Transform insideCameraTransform;
}
