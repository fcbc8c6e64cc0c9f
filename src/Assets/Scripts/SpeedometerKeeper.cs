using UnityEngine;

public class SpeedometerKeeper : MonoBehaviour {
	public Transform speedArrow, rpmArrow;
}
