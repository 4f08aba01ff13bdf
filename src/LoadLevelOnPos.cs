/*
 * Loads scenes additively as SetScene is called with scene names, and Update then offsets the
 * newly loaded objects by this object's position. The static type picks the mode: 0 swaps station
 * scenes, destroying the Optional object and posting an approaching message; 1 loads track scenes
 * and destroys all but the current and incoming ones. Start fills the station names and, in mode
 * 0, loads the saved current station.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadLevelOnPos : MonoBehaviour {
	public static int type = 0;
	public int offset;
	string current;
	public bool movedScene = true;
	int counter;
	string [] stn;

	public void SetScene(string i, int sibindex)
	{

		if (type == 0) {		
			// A repeated name only advances the counter.
			if (current != i) {
					if (GameObject.FindGameObjectWithTag ("Optional")) {
						Destroy (GameObject.FindGameObjectWithTag ("Optional"));
					}
					if (Application.CanStreamedLevelBeLoaded (i)) {
						// Station n is build index n+3, matching Start, so the spawner receives
						// the station's position in that order.
						SceneManager.LoadScene (i, LoadSceneMode.Additive); FindObjectOfType<AISpawner> ().Spawn (SceneManager.GetSceneByName (i).buildIndex-3);
					}
				// Additive loads complete in the next frame, where Update moves the new station.
				movedScene = false;
					// The first call posts nothing, so the starting station gets no message; the
					// Destination preference indexes stn.
					if (counter != 0) {
						if (stn [PlayerPrefs.GetInt ("Destination", 0)] == i) {
							GameObject.FindGameObjectWithTag ("GuiController").GetComponent<GUIControl> ().DisplayMessage ("Approaching Destination", 4,false);
						} else {
							GameObject.FindGameObjectWithTag ("GuiController").GetComponent<GUIControl> ().DisplayMessage ("Approaching Station :-" + i, 4,false);
						}
					}

				Debug.Log ("Approaching Station :-" + i);
			
			}
			counter++;
			current = i;		
		}
		// The first call only counts: current stays unset and nothing loads until the next call.
		if (type == 1) {
			if (counter != 0) {
				if (current != i) {
					SceneManager.LoadScene (i, LoadSceneMode.Additive);
					movedScene = false;
					GameObject [] scenes = GameObject.FindGameObjectsWithTag ("TrackScene");

					for(int e = 0;e<scenes.Length;e++){


						// Keeps only the scene being entered and the current one.
						if (i != scenes[e].name && scenes[e].name!=current) {
							Destroy (scenes[e]);
						} 
					}
				} 
				current = i;
			}
			counter++;
		}
	}
	// Moves the scene loaded last by this trigger's position once it is there.
	void Update(){
		if (!movedScene) {
			// If no matching object exists yet, movedScene stays false and the search repeats next
			// frame.
			GameObject [] scenes = GameObject.FindGameObjectsWithTag (type == 0 ? "Optional" : "TrackScene");
			for (int e = 0; e < scenes.Length; e++) {
				if (type == 0 || scenes[e].name == current) {
					scenes[e].transform.position += transform.position;
					movedScene = true;
				}
			}
		}
	}
	void Start(){
		// Station names, compared with scene names passed to SetScene.
		stn = new string[25] {"CST","Masjid","SandhurstRoad","Dockyard Road","Reay Road","Cotton Green","Sewri",
			"Wadala","GTB","Chunabhatti","Kurla","Tilak Nagar","Chembur","Govandi","Mankhurd","Vashi",
			"Sanpada","Juinagar","Nerul","Seawoods","Belapur","Kharghar","Mansarovar","Khandeshwar","Panvel"};

		if (type == 0) {
			SceneManager.LoadScene (PlayerPrefs.GetInt ("CurrentStation", 0) + 3, LoadSceneMode.Additive);
		}
	}
}
