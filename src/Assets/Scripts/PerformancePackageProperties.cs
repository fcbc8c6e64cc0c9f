using UnityEngine;

public class PerformancePackageProperties : MonoBehaviour {
	public UILabel packageNameLabel, packageNumberLabel;
	public GameObject installedParent, lockedParent;
}
