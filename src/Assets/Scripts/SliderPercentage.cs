using UnityEngine;

public class SliderPercentage : MonoBehaviour {
	public UISlider slider;
	public UILabel label;

	public void UpdateLabel () {
		label.text = Mathf.RoundToInt (slider.value * 100f) + "%";
	}
}
