using UnityEngine;

public class ArrowsControlButton : MonoBehaviour {
	public bool lpressing, rpressing;
}
