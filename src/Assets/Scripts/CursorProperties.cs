using UnityEngine;

public class CursorProperties : MonoBehaviour {
	public EventProperties eventProperties;
}
