/*
 * Plays its own AudioSource, if present, whenever a collider tagged TrackBase enters its trigger.
 */
using UnityEngine;

public class Ignore : MonoBehaviour {

	void OnTriggerEnter(Collider other){
		if (other.tag == "TrackBase" && GetComponent<AudioSource> ()) {
			GetComponent<AudioSource> ().Play ();
		}
	}
}
