using UnityEngine;

/// <summary>
/// The engine car: each fixed step turns the driver's throttle, gear and brake into speed and moves
/// the whole train (its parent) forward; hands the station zones it enters to the scene streamer.
/// </summary>
public class Engine : MonoBehaviour {
	public Player controls;
	public Controls3D[] Controls3D;											//3D controls of both cabs
	public bool Cab1 = true;												//Which cab drives
	public float CurrentSpeed;												//Kph
	public float Lim = 60;													//Line limit in Kph
	public float Power = 2, BrakePower = 10;								//Kph per second for each gear at full throttle, and at full brake
	public PhysicMaterial WheelPhMat;										//Its friction slows the train by that many Kph per second
	public bool IsWheelSlipping;
	public bool DoorLeftisOpen, DoorRightisOpen;
	public int TrackTriggerInstanceID;										//Last track trigger passed

	void FixedUpdate () {
		CurrentSpeed += (controls.AccelarateRate * controls.Gear * Power - controls.BrakeRate * BrakePower - WheelPhMat.dynamicFriction) * Time.fixedDeltaTime;
		if (CurrentSpeed < 0) {
			CurrentSpeed = 0;
		}
		IsWheelSlipping = controls.AccelarateRate >= 1 && CurrentSpeed < 10;
		transform.parent.position += Vector3.forward * (CurrentSpeed / 3.6f * Time.fixedDeltaTime);
	}

	void OnTriggerEnter(Collider other){
		if (other.tag == "Station") {
			GetComponent<LoadLevelOnPos> ().SetScene (other.name, other.transform.GetSiblingIndex ());
		}
	}
}
