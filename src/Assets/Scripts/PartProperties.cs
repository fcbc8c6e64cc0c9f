using UnityEngine;

public class PartProperties : MonoBehaviour {
	public string partNo;
	public int price;
}
