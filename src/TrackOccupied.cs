using UnityEngine;

/// <summary>
/// isOccupied while any train (tagged Player or AI) is inside this trigger.
/// </summary>
public class TrackOccupied : MonoBehaviour {
	public bool isOccupied;
	int Trains;

	void OnTriggerEnter(Collider other){
		if (other.tag == "Player" || other.tag == "AI") {
			Trains++;
			isOccupied = true;
		}
	}

	void OnTriggerExit(Collider other){
		if (other.tag == "Player" || other.tag == "AI") {
			Trains--;
			isOccupied = Trains > 0;
		}
	}
}
