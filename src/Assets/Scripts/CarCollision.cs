using UnityEngine;

public class CarCollision : MonoBehaviour {
	public bool grounded, firstTimeGrounded, touched;
	public MenuController menuController;
}
