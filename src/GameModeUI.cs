/*
 * Holds four selector objects and, on start, compares the GameMode preference against Career and
 * Quick.
 */
using UnityEngine;

public class GameModeUI : MonoBehaviour {
	public GameObject TimeSelector;
	public GameObject WeatherSelector;
	public GameObject Limit;
	public GameObject Save_Load;
	// Use this for initialization
	void Start () {
		if (PlayerPrefs.GetString ("GameMode") == "Career") {
		}
		if (PlayerPrefs.GetString ("GameMode") == "Quick") {
		}
	}
}
