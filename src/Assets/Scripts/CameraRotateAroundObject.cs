using UnityEngine;

public class CameraRotateAroundObject : MonoBehaviour {
	public bool reset;
}
