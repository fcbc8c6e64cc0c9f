using UnityEngine;

public class EventKeeper : MonoBehaviour {
	public int eventLevel;
	public GameObject[] parkours, timeTrials, speedCameras, streetShows, driftExtremes;
}
