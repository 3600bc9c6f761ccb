using UnityEngine;

/// <summary>On each alternative of a body part or rim: its part number and stored price.</summary>
public class PartProperties : MonoBehaviour {
	public int partNo;
	public int price;
}
