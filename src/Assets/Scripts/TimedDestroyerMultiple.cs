/*
 * Schedules its game object for destruction the serialized time after Awake.
 */
using UnityEngine;

public class TimedDestroyerMultiple : MonoBehaviour {
	[SerializeField] float time;
	void Awake () {
		Destroy (gameObject, time);
	}
}
