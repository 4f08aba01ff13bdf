using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

/// <summary>
/// Drives the cab UI each frame: speed readout, warning messages, sky and weather presets, pausing,
/// derailment and distance-based track culling.
/// </summary>
public class GUIControl : MonoBehaviour {
	public Animator ToolTip;												//Hints
	public Slider AccSlider, BrakeSlider, GrSlider;
	public Light Sun;
	public Material Morning, Noon, SunSet, Night;
	public Material Cloud;													//Materials for Building the Skybox
	public GameObject RainParticle;											//Particlesystem rain prefab
	public GameObject Fog, Popup, Controls;									
	public Toggle reverseGear;												
	public Manager GMan;															
	public GameObject Digital;
	[Space(20)]
	public Text DigitalLimit;												//Texts for Digital Speedometer
	public Text CurrentSpdText;
	int CurrentDigitalLimit;

	public GameObject Cam;													//3DPassenger View
	public Toggle InteriorTog, ExteriorTog, DoorLtog, DoorRtog;
	public Button PantoGraph;
	[Space(20)]
	[HideInInspector]
	public RawImage TouchArea;

	public Canvas tcarea;

	public GameObject DerailMenu;											//Derailment script
	bool Derailed;

	public GameObject Tracks;												//Tracks Optimization script
	public float OptimizeTimer;												//Set by limiting the rendering of tracks having equal or chained tag

	public PhysicMaterial WheelPhMat;										// To set dynamic friction on being stationary

	public GameObject MessageParent;										//Error Message Parent
	public float[] MessageTimers;											//Length of timers for corresponding errors
	public GameObject MessagePrefab;										//Prefab of error message
	public GameObject[] MessageChilds;

	public int GearInt;														//Current Gear variable

	Player player;														// Refer to Player/Engine Scripts
	public Engine engine;
	public TrackChange trackchange;											// Player Script Reference
	public Toggle TrackToggle;                                              // Ref from button
	public bool Help = true;												// Sets whether hints to be shown or not

	void Start () {
			player = FindObjectOfType<Player>();
		
		if (PlayerPrefs.GetString ("RainParticlesSimul") == "False") {					//Set particles according to graphics
			RainParticle.GetComponent<findcollideparticles> ().enabled = false;
		}
		Cam = GameObject.FindGameObjectWithTag("MainCamera");
		tcarea.worldCamera = Cam.GetComponent<Camera> ();
		Tracks = GameObject.FindGameObjectWithTag ("Tracks");
		OptimizeTracks ();

		Digital.SetActive (true);

		SkyManager ();
		WeatherManager ();

		if (GameObject.FindGameObjectWithTag ("Manager")) {
			GMan = GameObject.FindGameObjectWithTag("Manager").GetComponent<Manager>();
			if (GMan.ContinueLast) {
			}
		}

		TouchArea.canvas.transform.SetParent (Cam.transform);
		TouchArea.canvas.transform.position = Cam.transform.position;
		TouchArea.canvas.transform.rotation = Cam.transform.rotation;
		TouchArea.canvas.transform.localPosition += Vector3.forward * 5;
	}
    

    void Update () {
	    
		// Friction is zeroed only while both throttle and brake read exactly 0, so a coasting
		// train keeps rolling; any input restores friction of 1.
		if (engine.controls.AccelarateRate == 0 && BrakeSlider.value == 0) {											//ONly applies friction when not accelrating
			WheelPhMat.dynamicFriction = 0;
		} else {
			WheelPhMat.dynamicFriction = 1;
		}

		DigitalLimitAnimation ();
		// Doors, pantograph and both cabs' gear sliders lock together at 10 Kph and above; at
		// exactly 10 they stay locked.
		DoorLtog.interactable = PantoGraph.interactable = engine.Controls3D [0].GearSlider.interactable = engine.Controls3D [1].GearSlider.interactable = DoorRtog.interactable = engine.CurrentSpeed<10;
		MessageManager ();
	}

	//Handles varios error messages, sets timer for messages to be displayed and when all checks are removed, destroys created message objects
	void MessageManager(){
		// MessageTimers and MessageChilds must hold at least 9 entries, because indices up to 8
		// are read.
		if (engine.CurrentSpeed>engine.Lim) {
			if (!MessageChilds [1]) {
				DisplayMessage ("OverSpeeding", 1);
			}
			MessageTimers [1] = 4;
		} else {
			// The timer keeps dropping below zero while no message exists; DisplayMessage resets
			// it to 4, so the next message still lasts its full time.
			MessageTimers [1] -= Time.deltaTime;
			if (MessageChilds [1] && MessageTimers [1] < 0) {
				Destroy (MessageChilds [1]);
			}
		}
		if (MessageChilds [2]) {
			MessageTimers [2] -= Time.deltaTime;
			if (MessageTimers [2] < 0) {
				Destroy (MessageChilds [2]);
			}
		}
		if (MessageChilds [5]) {
			MessageTimers [5] -= Time.deltaTime;
			if (MessageTimers [5] < 0) {
				Destroy (MessageChilds [5]);
			}
		}
		if (MessageChilds [6]) {
			MessageTimers [6] -= Time.deltaTime;
			if (MessageTimers [6] < 0) {
				Destroy (MessageChilds [6]);
			}
		}

		if (MessageChilds [7]) {
			MessageTimers [7] -= Time.deltaTime;
			if (MessageTimers [7] < 0) {
				Destroy (MessageChilds [7]);
			}
		}
		if (MessageChilds [8]) {
			MessageTimers [8] -= Time.deltaTime;
			if (MessageTimers [8] < 0) {
				Destroy (MessageChilds [8]);
			}
		}
		if (MessageChilds [4]) {
			MessageTimers [4] -= Time.deltaTime;
			if (MessageTimers [4] < 0) {
				Destroy (MessageChilds [4]);
			}
		}


		if (engine.IsWheelSlipping) {
			if (!MessageChilds [0]) {
				DisplayMessage ("Wheel Slip", 0);
			}
			MessageTimers [0] = 4;
		} else {
			MessageTimers [0] -= Time.deltaTime;
			if (MessageChilds [0] && MessageTimers [0] < 0) {
				Destroy (MessageChilds [0]);
			}
		}

		// Door warning needs speed strictly above 10, while door controls lock at 10 or more, so
		// at exactly 10 neither applies.
		if ((engine.DoorLeftisOpen && engine.CurrentSpeed>10) || (engine.DoorRightisOpen && engine.CurrentSpeed>10)) {
			if (!MessageChilds [3]) {
				DisplayMessage ("Door Open", 3);
			}
			MessageTimers [3] = 4;
		} else {
			MessageTimers [3] -= Time.deltaTime;
			if (MessageChilds [3] && MessageTimers [3] < 0) {
				Destroy (MessageChilds [3]);
			}
		}
	}

	//Handles various timers
	void FixedUpdate(){

		// Counts fixed-step time, so culling runs about every 10 seconds of game time and stops
		// while timeScale is 0.
		OptimizeTimer += Time.fixedDeltaTime;
		if (OptimizeTimer > 10) {
			OptimizeTracks ();
			OptimizeTimer = 0;
		}
	}

	//Passes bool to player function
	public void ChangeTrack(bool i){
		
		trackchange.ChangeTrack (i);
	}

	//Passes bool reference for operating on the 3DButtons using the modelbutton component
	public void Refresh3DUI(){
		if (engine.Cab1) {
			engine.Controls3D [0].Refresh ();
		} else {
			engine.Controls3D [1].Refresh ();
		}
	}



	//Handles the acceleration slider
	public void slider(float val)
	{
		player.AccelarateRate = val;
		Refresh3DUI ();
	}

	//Handles the Emergency Brake
	public void EBrake(){
		AccSlider.value = 0;
		BrakeSlider.value = 1;
		Refresh3DUI ();
	}

	//Handles the train brakes
	public void Brakes(float i){
		Refresh3DUI ();
		player.BrakeRate = i;
	}

	//Handles Sun intensity and splybox changes based on selection
	public void LightInt(int i)
	{
		// Values 0 to 5 select morning, noon, sunset, night, storm and fog; each branch that is
		// not chosen turns its own effect back off.
		if (i == 0) {
			Sun.intensity = 0.8f;
			RenderSettings.skybox = Morning;
		}
		if (i == 1) {
			Sun.intensity = 1f;
			RenderSettings.skybox = Noon;
		}
		if (i == 2) {
			Sun.intensity = 0.6f;
			RenderSettings.skybox = SunSet;
		}
		// Because of this else, every value except 3 turns soft shadows back on, unless the Shadow
		// pref is 0.
		if (i == 3) {
			Sun.intensity = 0f;
			Sun.shadows = LightShadows.None;
			RenderSettings.skybox = Night;
		} else {
			if (PlayerPrefs.GetInt ("Shadow", 1) != 0) {
				Sun.shadows = LightShadows.Soft;
			}
		}
		if (i == 4) {
			Sun.intensity = 0;
			RainParticle.GetComponent<MeshParticleEmitter> ().enabled = true;
			RainParticle.GetComponent<AudioSource> ().enabled = true;
			RenderSettings.skybox = Cloud;
			Sun.GetComponent<Lightning> ().enabled = true;
		} else {
			RainParticle.GetComponent<MeshParticleEmitter> ().enabled = false;
			// Clearing removes raindrops already emitted, so switching away from the storm empties
			// the sky at once.
			RainParticle.GetComponent<MeshParticleEmitter> ().ClearParticles();
			RainParticle.GetComponent<AudioSource> ().enabled = false;
			Sun.GetComponent<Lightning> ().enabled = false;
		}
		if (i == 5) {
			Sun.intensity = 0f;
			RenderSettings.skybox = SunSet;
			Fog.SetActive (true);
		} else {
			Fog.SetActive (false);
		}
		// Applied last so a Shadow pref of 0 overrides whatever the branches above set.
		if (PlayerPrefs.GetInt ("Shadow", 1) == 0) {
			Sun.shadows = LightShadows.None;
		}
	}

	public void PauseMenu(){												//Handles will pause the game and bring up the popup window to exit the scene
		Popup.SetActive(true);
		Popup.GetComponent<PopupHandler> ().ShowPopup ("You Sure Wanna Quit");
		// Time scale 0 freezes FixedUpdate and scaled timers until something restores it.
		Time.timeScale = 0;
		Cam.GetComponent<UnityStandardAssets.ImageEffects.BlurOptimized> ().enabled = true;
		Controls.SetActive (false);
	}

	public void SkyManager()								//Takes Prefs as input//sets Sun and skybox
	{
		// A missing Time pref reads 0, which gives the morning preset.
		int Hour = PlayerPrefs.GetInt ("Time");
		Debug.Log (PlayerPrefs.GetInt("Weather"));
		Debug.Log(PlayerPrefs.GetInt ("Time"));
		if (Hour == 0) {
			Sun.intensity = 0.8f;
			RenderSettings.skybox = Morning;
		}
		if (Hour == 1) {
			Sun.intensity = 1f;
			RenderSettings.skybox = Noon;
		}
		if (Hour == 2) {
			Sun.intensity = 0.6f;
			RenderSettings.skybox = SunSet;
		}
		if (Hour == 3) {
			Sun.intensity = 0f;
			RenderSettings.skybox = Night;
		} else {
			if (PlayerPrefs.GetInt ("Shadow", 1) != 0) {
				Sun.shadows = LightShadows.Soft;
			}
		}
		if (PlayerPrefs.GetInt ("Shadow", 1) == 0) {
			Sun.shadows = LightShadows.None;
		}
	}

	/// <summary>
	/// Moves the displayed limit 5 per frame toward engine.Lim, and onto it once within 5.
	/// </summary>
	void DigitalLimitAnimation(){
		CurrentSpdText.text = engine.CurrentSpeed.ToString("0.0")+" Kph";						//Animates the digital display iteratively inncrease or decrease until it reaches limit

		if (engine.CurrentSpeed>engine.Lim) {
			CurrentSpdText.color = Color.red;
		} else {
			CurrentSpdText.color = Color.green;
		}
		if (CurrentDigitalLimit<engine.Lim) {
			CurrentDigitalLimit+= 5;
		}
		if (CurrentDigitalLimit>engine.Lim) {
			CurrentDigitalLimit-=5;
		}
		if (Mathf.Abs (engine.Lim-CurrentDigitalLimit)<5) {
			CurrentDigitalLimit = (int)engine.Lim;
		}
		DigitalLimit.text = CurrentDigitalLimit.ToString();
	}

	/// <summary>
	/// Runs after SkyManager in Start, so it dims the light set by the chosen time of day rather
	/// than replacing it.
	/// </summary>
	public void WeatherManager()								//Takes Prefs as input//sets Sun and skybox
	{
		int i = PlayerPrefs.GetInt ("Weather");
		Debug.Log (PlayerPrefs.GetInt("Weather"));
		Debug.Log(PlayerPrefs.GetInt ("Time"));
		if (i == 1) {
			if (Sun.intensity>0.6) {
				Sun.intensity = 0.6f;
			}
			RenderSettings.skybox = Cloud;

		}
		if (i == 2) {
			// Rain checks above 0.6 but sets 0.4; at sunset intensity 0.6 it is left as is.
			if (Sun.intensity>0.6) {
				Sun.intensity = 0.4f;
			}
			RainParticle.GetComponent<MeshParticleEmitter> ().enabled = true;
		RainParticle.GetComponent<AudioSource> ().enabled = true;
			RenderSettings.skybox = Cloud;
			Sun.GetComponent<Lightning> ().enabled = true;
		}
		if (i == 3) {
			Sun.shadows = LightShadows.None;
			Fog.SetActive (true);

		} else {
			if (PlayerPrefs.GetInt ("Shadow", 1) != 0) {
				Sun.shadows = LightShadows.Soft;
			}
		}
		if (PlayerPrefs.GetInt ("Shadow", 1) == 0) {
			Sun.shadows = LightShadows.None;
		}
	}

	/// <summary>
	/// The Derailed flag makes repeat calls do nothing, so the menu opens once.
	/// </summary>
	public void ShowDerailed(){											//Handles the derailed menu
		if (!Derailed) {
			Time.timeScale = 0;
			DerailMenu.SetActive (true);
			Derailed = true;
		}
	}

	/// <summary>
	/// A child track stays active if any tracked object (engine, camera or any AI-tagged object) is
	/// within 1000 units of it; break stops later objects from hiding it again.
	/// </summary>
	public void OptimizeTracks(){										//Makes and array with all the tracks to be held, then loops through the children of Track Scenes activating and deactivating tracks based on nearness to train
		int count=2;
		GameObject [] aiObjects = GameObject.FindGameObjectsWithTag ("AI");
		// The first two slots are reserved for the engine and camera, so AI objects are copied
		// from index 2 on.
		GameObject [] trackedObjects = new GameObject[aiObjects.Length+2];

		for (; count < trackedObjects.Length; count++) {
			trackedObjects [count] = aiObjects [count - 2];
		}

		trackedObjects [0] = engine.gameObject;
		trackedObjects [1] = Cam;
		count = 0;
		GameObject[] trackScenes =GameObject.FindGameObjectsWithTag ("TrackScene");

		for (int j = 0; j < trackScenes.Length; j++) {
			Tracks = trackScenes[j];
			count = 0;
			for (; count < Tracks.transform.childCount; count++) {
				for (int i = 0; i < trackedObjects.Length; i++) {
						// Destroyed or missing entries are skipped; if all are missing, the track
						// keeps its current state.
						if (trackedObjects [i]) {
							if (Vector3.Distance (trackedObjects [i].transform.position, Tracks.transform.GetChild (count).position) < 1000) {
								Tracks.transform.GetChild (count).gameObject.SetActive (true);
								break;
							} else {
								Tracks.transform.GetChild (count).gameObject.SetActive (false);
							}
					}
				}	
			}
		}
	}

	//Handles messages for UI
	public void DisplayMessage(string Msg, int id, bool Warning = true){
		if (MessageChilds [id]) {
			MessageTimers [id] = 4;
			return;
		} else {
			// Needs an object tagged Notification with an AudioSource, otherwise this throws.
			GameObject.FindGameObjectWithTag ("Notification").GetComponent<AudioSource> ().Play ();
			MessageChilds [id] = Instantiate (MessagePrefab);
			MessageChilds [id].transform.SetParent (MessageParent.transform, false);
			MessageChilds [id].transform.SetAsLastSibling ();
			// The prefab must have the text at child 0 of child 0 and an Image on child 0.
			MessageChilds [id].transform.GetChild (0).GetChild (0).GetComponent<Text> ().text = Msg;
			if (!Warning) {
				MessageChilds [id].transform.GetChild (0).GetComponent<Image> ().color = Color.green;
			}
			MessageTimers [id] = 4;
		}
	}

	//Load the requested level
	IEnumerator load(){
		yield return new WaitForSeconds (5);

		Application.LoadLevel (1);
	}

	//Handles the UI like passing in new values and setting the gear stuff
	public void GearSlider(float i){
		player.Gear = (int)i;
		GearInt = (int)i;
		Refresh3DUI ();
	}

	//Shows if Help is enabled
	public void ShowHint(bool i){
		if (Help)
		ToolTip.SetBool ("isOpen", i);
	}

	//Sets Help state
	public void SetHelp(bool i){
		Help = i;
	}
}
