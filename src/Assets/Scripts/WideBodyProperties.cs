using UnityEngine;

public class WideBodyProperties : MonoBehaviour {
	public float width;
}
