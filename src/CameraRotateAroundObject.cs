using UnityEngine;

/// <summary>On the tuning camera's rotate pivot. reset tells it that the pivot is being eased back to
/// its starting rotation.</summary>
public class CameraRotateAroundObject : MonoBehaviour {
	public bool reset;
}
