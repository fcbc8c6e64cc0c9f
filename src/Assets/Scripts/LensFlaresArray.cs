using UnityEngine;

public class LensFlaresArray : MonoBehaviour {
	public GameObject brakelights, backlights, reverselights, indicators, headlights;
}
