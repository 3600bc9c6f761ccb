// Stand-in for NGUI, the game's interface add-on (global namespace): only the widget members that
// the game, the start and the tests use. Nothing is drawn; the values are kept for reading.
using UnityEngine;

public class UIRect : MonoBehaviour {
	public float alpha = 1f;
}

public class UIPanel : UIRect {
}

public class UIWidget : UIRect {
}

public class UILabel : UIWidget {
	public string text = "";
}

public class UISlider : MonoBehaviour {
	float sliderValue;

	/// <summary>Kept between 0 and 1, as a slider's thumb can go no further.</summary>
	public float value {
		get { return sliderValue; }
		set { sliderValue = value < 0 ? 0 : value > 1 ? 1 : value; }
	}
}

public class UIButton : MonoBehaviour {
	public bool isEnabled = true;
	public string normalSprite = "";
}
