using UnityEngine;

public class CheckPointKeeper : MonoBehaviour {
	public GameObject[] checkpoints;
}
