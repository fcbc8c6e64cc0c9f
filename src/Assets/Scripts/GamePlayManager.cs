using UnityEngine;

public class GamePlayManager : MonoBehaviour {
	public static bool firstTimeCar;

	public Texture timeTrialIcon, streetShowIcon, parkourIcon, driftExtremeIcon;
	public string timeTrialName, streetShowName, parkourName, driftExtremeName;
	public string timeTrialDescription, streetShowDescription, parkourDescription, driftExtremeDescription;
	public GameObject detailAreasParent;
}
