/*
 * Flashes a light white at intensity 5 at random intervals, then fades it 0.25 per frame back to
 * its starting values.
 */
using UnityEngine;

public class Lightning : MonoBehaviour {
	public Light lighhtning;
	float DefaultIntensity;
	Color DefaultColour;
	float TimePassed;

	// Use this for initialization
	void Start () {
		DefaultIntensity = lighhtning.intensity;
		DefaultColour = lighhtning.color;
	}
	
	// Update is called once per frame
	void Update () {
		TimePassed += Time.deltaTime;
		// The threshold is drawn anew each frame, so timing varies between 7.5 and 25 seconds.
		if (TimePassed >= Random.Range (7.5f, 25f)) {
			lighhtning.color = Color.white;
			lighhtning.intensity = 5;
			TimePassed = 0;
		}
		if (lighhtning.intensity>DefaultIntensity) {
			lighhtning.intensity -= 0.25f;
		}
		if (lighhtning.intensity <= DefaultIntensity) {
			lighhtning.color = DefaultColour;
			lighhtning.intensity = DefaultIntensity;
		}
	}
}
