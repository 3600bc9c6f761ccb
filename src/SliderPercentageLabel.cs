using System;
using UnityEngine;

/// <summary>Shows a slider's value as a whole percentage, for the softness and window tint
/// sliders.</summary>
public class SliderPercentageLabel : MonoBehaviour {
	public UISlider slider;
	public UILabel label;

	public void UpdateLabel () {
		label.text = Math.Round (slider.value * 100) + "%";
	}
}
