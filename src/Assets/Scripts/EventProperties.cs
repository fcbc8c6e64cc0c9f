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

	// An event already won does not come back when the league's events are placed.
	void Start () {
		EventKeeper eventKeeper = TheManager.currentEventParent.GetComponent<EventKeeper> ();
		if (PlayerPrefs.GetInt ("" + TheManager.currentPlayerName + eventKeeper.eventLevel + eventType + eventNo) == 1) {
			DestroyEvent ();
		}
	}

	// A won event leaves the world.
	public void DestroyEvent () {
		Destroy (gameObject);
	}
}
