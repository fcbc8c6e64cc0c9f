using UnityEngine;

public class MiscPartKeeper : MonoBehaviour {
	public GameObject steeringWheel;
	public GameObject speedometerParent;
}
