using UnityEngine;

public class UpBarKeeper : MonoBehaviour {
	public UILabel cashLabel;
}
