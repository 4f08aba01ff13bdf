using UnityEngine;

/// <summary>
/// The driver's inputs, set from the cab screen.
/// </summary>
public class Player : MonoBehaviour {
	public float AccelarateRate;											//Throttle, 0 to 1
	public float BrakeRate;													//Brake, 0 to 1
	public int Gear;
}
