using UnityEngine;

public class EventProperties : MonoBehaviour {
	public string eventType;
	public int eventNo;
	public string eventName;
	public int cashReward, cupReward;
	public float time;
	public float requiredSpeed;
	public int requiredPointsToComplete;
	public bool driftCheckpointMode, freeMode;
	public GameObject cursorForMap, cursorForMiniMap;

	// A won event leaves the world.
	public void DestroyEvent () {
		Destroy (gameObject);
	}
}
