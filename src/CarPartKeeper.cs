using UnityEngine;

/// <summary>On the car: keeps the car's wheel positions, the front left one first.</summary>
public class CarPartKeeper : MonoBehaviour {
	public GameObject[] wheelPositions;
}
