using UnityEngine;

public class TimedDestroyerMultiple : MonoBehaviour {
	[SerializeField] float time;
	int i;
	void Awake () {
		Destroy (gameObject, time);
	}
}
