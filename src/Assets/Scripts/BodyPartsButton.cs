using UnityEngine;

public class BodyPartsButton : MonoBehaviour {
	public string partsNameLocal;
}
