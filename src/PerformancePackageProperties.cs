using UnityEngine;

/// <summary>On the performance package box prefab: its two labels and its locked and installed
/// markers.</summary>
public class PerformancePackageProperties : MonoBehaviour {
	public UILabel packageNumberLabel;
	public UILabel packageNameLabel;
	public GameObject lockedParent;
	public GameObject installedParent;
}
