/*
 * Destroys its own game object a serialized number of seconds after Awake.
 */
using UnityEngine;

public class TimedDestroyer : MonoBehaviour {
	[SerializeField] float time;
	void Awake () {
		Destroy (gameObject, time);
	}
}
