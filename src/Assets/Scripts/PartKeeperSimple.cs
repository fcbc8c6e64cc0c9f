using UnityEngine;

public class PartKeeperSimple : MonoBehaviour {
	public GameObject partsParentPosition;
	public GameObject[] wheelPositions;
	public Transform roofScoopPosition;
}
