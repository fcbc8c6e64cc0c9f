using UnityEngine;

public class MainGarageButtonProperties : MonoBehaviour {
	public string buttonName;
}
