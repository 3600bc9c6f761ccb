using UnityEngine;

/// <summary>The tuning screen's colour picker: what is being painted and with which values. The
/// picker shows a hue slider, a saturation and brightness square and a transparency slider.</summary>
public class TuningColorSetter : MonoBehaviour {
	public string paintingType;
	public Color colorToSet;
	public Material materialToSet;
	public Material mattwo;
	public float softness;
	public float metallic;
	public float transparency;
	public UISlider hueSlider;
	public GameObject saturationBrightnessThumb;
	public float pickerSize = 200f;
	public UISlider transparencySlider;

	/// <summary>Puts the picker's thumbs on colorToSet and transparency.</summary>
	public void SetThumpPositions () {
		float hue, saturation, brightness;
		Color.RGBToHSV (colorToSet, out hue, out saturation, out brightness);
		hueSlider.value = hue;
		saturationBrightnessThumb.transform.localPosition = new Vector3 (saturation * pickerSize, brightness * pickerSize, 0);
		transparencySlider.value = transparency;
	}
}
