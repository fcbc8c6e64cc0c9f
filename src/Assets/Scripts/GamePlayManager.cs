using UnityEngine;

public class GamePlayManager : MonoBehaviour {
	public static bool firstTimeCar;

	public Transform carStartTransform;

	public Texture timeTrialIcon, streetShowIcon, parkourIcon, driftExtremeIcon;
	public string timeTrialName, streetShowName, parkourName, driftExtremeName;
	public string timeTrialDescription, streetShowDescription, parkourDescription, driftExtremeDescription;
	public GameObject detailAreasParent;

	// The free roam starts here: the current car at its start point, then the league's events.
	void Awake () {
		TheManager.CreateCarForGamePlay (carStartTransform);
		TheManager.EventParentInstantiate ();
	}
}
