using UnityEngine;

/// <summary>
/// Puts a station's AI train into the world when that station is loaded.
/// </summary>
public class AISpawner : MonoBehaviour {
	public GameObject[] Trains;												//Each station's AI train, inactive until spawned

	public void Spawn(int station){
		Instantiate (Trains [station]).SetActive (true);
	}
}
