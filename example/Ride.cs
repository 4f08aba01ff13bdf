// Plays the engine's part for the ride: lists the build's scenes and makes each in code, as the
// editor's scene files would, with the inspector's fields set and the widgets wired.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public static class Ride
{
	public const float Spacing = 300;										// between stations along the line
	public static readonly string[] Stations = { "CST", "Masjid", "SandhurstRoad", "Dockyard Road", "Reay Road" };

	// Sets the prefs from Key=value arguments as the menu would, loads the ride, runs its first frame
	// (before which no click can come) and returns its cab screen.
	public static GUIControl Start(params string[] args)
	{
		// The prefs are cleared first so values from an earlier Start in the same process do not
		// carry into this ride.
		PlayerPrefs.DeleteAll();
		// The time scale is reset so the first frame runs at normal speed, whatever an earlier
		// ride left.
		Time.timeScale = 1;
		LoadLevelOnPos.type = 0;
		// Each argument splits at its first '='. "type" sets the ride mode, whole numbers are
		// saved as ints so GetInt finds them, and anything else is saved as a string:
		// "CurrentStation=2" saves int 2.
		foreach (string[] pair in args.Select(a => a.Split('=', 2)))
			if (pair[0] == "type")
				LoadLevelOnPos.type = int.Parse(pair[1]);
			else if (int.TryParse(pair[1], out int number))
				PlayerPrefs.SetInt(pair[0], number);
			else
				PlayerPrefs.SetString(pair[0], pair[1]);
		// The list order gives the build indexes: Menu 0, Garage 1, Ride 2, the stations 3 to 7
		// and Track1 to Track4 8 to 11.
		SceneManager.buildScenes.Clear();
		SceneManager.buildScenes.Add(("Menu", () => { }));
		SceneManager.buildScenes.Add(("Garage", () => { }));
		SceneManager.buildScenes.Add(("Ride", Make));
		// Each pass captures its own name, so every scene makes its own station.
		foreach (string name in Stations)
			SceneManager.buildScenes.Add((name, () => Station(name)));
		foreach (string name in new[] { "Track1", "Track2", "Track3", "Track4" })
			SceneManager.buildScenes.Add((name, () => Track(name)));
		// Single mode destroys every object first and then runs Make.
		SceneManager.LoadScene("Ride");
		Runtime.Frame();
		return Object.FindObjectOfType<GUIControl>();
	}

	/// <summary>
	/// The offsets are set after parenting, so they are relative to the parent: a platform at x -5
	/// stays 5 left of its station wherever that moves.
	/// </summary>
	static GameObject Obj(string name, string tag = "Untagged", GameObject parent = null, float x = 0, float z = 0)
	{
		GameObject g = new GameObject(name) { tag = tag };
		g.transform.SetParent(parent ? parent.transform : null);
		g.transform.localPosition = new Vector3(x, 0, z);
		return g;
	}

	/// <summary>
	/// The height is always 10. Boxes are triggers by default, and a pair sends trigger messages
	/// only when at least one of its boxes is a trigger.
	/// </summary>
	static GameObject Box(GameObject g, float width, float length, bool trigger = true)
	{
		Collider c = g.AddComponent<Collider>();
		c.size = new Vector3(width, 10, length);
		c.isTrigger = trigger;
		return g;
	}

	static T Add<T>(string name, GameObject parent) where T : Component, new() => Obj(name, parent: parent).AddComponent<T>();

	// A station scene: its platform, at the origin until the streamer moves it to the train.
	static void Station(string name) => Obj("Platform", parent: Obj(name, "Optional"), x: -5);

	// A track scene: five pieces 500 apart, each with a rail joint at its start.
	static GameObject Track(string name)
	{
		GameObject root = Obj(name, "TrackScene");
		for (int i = 0; i < 5; i++)
			Box(Obj("Piece" + i, "TrackBase", root, 0, i * 500), 4, 1);
		return root;
	}

	static void Make()
	{
		// CurrentStation sets where the train starts: 2 gives start 600 and puts the junction at
		// 900, the next station's zone.
		float start = PlayerPrefs.GetInt("CurrentStation", 0) * Spacing, junction = start + Spacing;

		// Engine moves this root; the engine car sits at its origin, so at world z start.
		GameObject train = Obj("Train", "TrainParent", null, 0, start);
		// The car is solid and tagged Player, so the junction's track triggers count it as a
		// train.
		GameObject car = Box(Obj("Engine", "Player", train), 3, 20, false);
		Engine engine = car.AddComponent<Engine>();
		engine.controls = car.AddComponent<Player>();
		engine.WheelPhMat = new PhysicMaterial();
		car.AddComponent<LoadLevelOnPos>();
		// Program finds the wheel by name to count rail joints; it rides 8 behind the engine's
		// centre.
		GameObject wheel = Box(Obj("Wheel", parent: car, z: -8), 1, 1, false);
		wheel.AddComponent<AudioSource>();
		wheel.AddComponent<Ignore>();
		GameObject cam = Obj("Camera", "MainCamera", train, 0, -2);
		cam.AddComponent<Camera>();
		cam.AddComponent<BlurOptimized>().enabled = false;

		GameObject screen = Obj("Screen", "GuiController");
		GUIControl gui = screen.AddComponent<GUIControl>();
		screen.AddComponent<GameModeUI>();
		gui.engine = engine;
		gui.tcarea = Obj("TouchCanvas").AddComponent<Canvas>();
		gui.TouchArea = Add<RawImage>("TouchArea", gui.tcarea.gameObject);
		gui.AccSlider = Add<Slider>("Throttle", screen);
		// Moving the screen's throttle or brake calls the screen's own handlers.
		gui.AccSlider.onValueChanged.AddListener(gui.slider);
		gui.BrakeSlider = Add<Slider>("Brake", screen);
		gui.BrakeSlider.onValueChanged.AddListener(gui.Brakes);
		// The cab levers get no listeners, so setting them only moves them.
		engine.Controls3D = new Controls3D[2];
		for (int i = 0; i < 2; i++)
		{
			Controls3D cab = engine.Controls3D[i] = Add<Controls3D>("Cab" + (i + 1), car);
			cab.Gui = gui;
			cab.AccSlider = Add<Slider>("Throttle", cab.gameObject);
			cab.BrakeSlider = Add<Slider>("Brake", cab.gameObject);
			cab.GearSlider = Add<Slider>("Gear", cab.gameObject);
		}
		gui.GrSlider = engine.Controls3D[0].GearSlider;						// the screen's gear is the driving cab's lever
		gui.GrSlider.onValueChanged.AddListener(gui.GearSlider);
		gui.DoorLtog = Add<Toggle>("DoorLeft", screen);
		gui.DoorLtog.onValueChanged.AddListener(open => engine.DoorLeftisOpen = open);
		gui.DoorRtog = Add<Toggle>("DoorRight", screen);
		gui.DoorRtog.onValueChanged.AddListener(open => engine.DoorRightisOpen = open);
		gui.PantoGraph = Add<Button>("Pantograph", screen);
		gui.ToolTip = Add<Animator>("Hints", screen);
		gui.Digital = Obj("Digital", parent: screen);
		gui.Digital.SetActive(false);
		gui.DigitalLimit = Add<Text>("Limit", gui.Digital);
		gui.CurrentSpdText = Add<Text>("Speed", gui.Digital);
		gui.Controls = Obj("Controls", parent: screen);
		gui.Popup = Obj("Popup", parent: screen);
		gui.Popup.SetActive(false);
		gui.Popup.AddComponent<PopupHandler>().Message = Add<Text>("Text", gui.Popup);
		gui.DerailMenu = Obj("DerailMenu", parent: screen);
		gui.DerailMenu.SetActive(false);
		gui.MessageParent = Obj("Messages", parent: screen);
		gui.MessageTimers = new float[9];
		gui.MessageChilds = new GameObject[9];
		gui.MessagePrefab = Obj("Message");
		// The prefab's label sits at child 0 of child 0, which is where a message's text is read
		// back.
		Add<Text>("Label", Add<Image>("Panel", gui.MessagePrefab).gameObject);
		Obj("Notification", "Notification").AddComponent<AudioSource>();
		gui.WheelPhMat = engine.WheelPhMat;

		gui.Sun = Obj("Sun").AddComponent<Light>();
		Lightning lightning = gui.Sun.gameObject.AddComponent<Lightning>();
		lightning.lighhtning = gui.Sun;
		lightning.enabled = false;
		gui.Morning = new Material { name = "Morning" };
		gui.Noon = new Material { name = "Noon" };
		gui.SunSet = new Material { name = "SunSet" };
		gui.Night = new Material { name = "Night" };
		gui.Cloud = new Material { name = "Cloud" };
		gui.RainParticle = Obj("Rain");
		gui.RainParticle.AddComponent<findcollideparticles>();
		gui.RainParticle.AddComponent<MeshParticleEmitter>().enabled = false;
		gui.RainParticle.AddComponent<AudioSource>().enabled = false;
		gui.Fog = Obj("Fog");
		gui.Fog.SetActive(false);
		Obj("Manager", "Manager").AddComponent<Manager>();

		// The line: the first track scene, a zone at each station (each with its AI train), a
		// junction at the next station, the cab's points, and two track-swapping zones.
		Track("Track1").transform.position = new Vector3(0, 0, start);
		// There is one template per station, kept inactive so tag and name searches skip it until
		// Spawn copies and activates it.
		AISpawner spawner = Obj("AISpawner").AddComponent<AISpawner>();
		spawner.Trains = new GameObject[Stations.Length];
		GameObject zones = Obj("Stations");
		for (int k = 0; k < Stations.Length; k++)
		{
			// The zones are added under one root in order, so a zone's sibling index is its
			// station number k, which Engine passes on with the name.
			Box(Obj(LoadLevelOnPos.type == 1 ? "Track" + (k + 1) : Stations[k], "Station", zones, 0, k * Spacing), 10, 20);
			spawner.Trains[k] = Box(Obj("AI " + Stations[k], "AI", null, 5, k * Spacing - 30), 3, 20, false);
			spawner.Trains[k].SetActive(false);
		}
		Junction points = Obj("Junction", z: junction).AddComponent<Junction>();
		// Main spans from 75 before the junction to 25 after it. Boxes overlap only when twice
		// their x gap is under the sum of their widths, and 2 × 5 = 10 is not under 4 + 3, so the
		// engine at x 0 never occupies Branch.
		points.Tracks = new[] { Box(Obj("Main", parent: points.gameObject, z: -25), 4, 100), Box(Obj("Branch", parent: points.gameObject, x: 5, z: -30), 4, 60) }
			.Select(t => t.AddComponent<TrackOccupied>()).ToArray();
		points.changer = Points("Points", points.gameObject);
		// The signal stands 80 before the junction; lamp 0 is stop and lamp 1 is proceed.
		SignalControl signal = Obj("Signal", parent: points.gameObject, z: -80).AddComponent<SignalControl>();
		signal.Lamps = new[] { Obj("Stop", parent: signal.gameObject), Obj("Proceed", parent: signal.gameObject) };
		signal.RouteIndicator = Obj("Route", parent: signal.gameObject);
		points.Signals = new[] { signal };
		gui.trackchange = Points("Crossover", Obj("Crossover", z: start + 100));
		gui.TrackToggle = Add<Toggle>("TrackToggle", screen);
		gui.TrackToggle.onValueChanged.AddListener(gui.ChangeTrack);
		// Only mode 0 gets the zones that swap in track scenes 150 and 450 past the start.
		if (LoadLevelOnPos.type == 0)
		{
			Box(Obj("Swap1", z: start + 150), 10, 10).AddComponent<LoadMoveTrack>().Add = new[] { "Track1", "Track2" };
			Box(Obj("Swap2", z: start + 450), 10, 10).AddComponent<LoadMoveTrack>().Add = new[] { "Track3", "Track4" };
		}
	}

	/// <summary>
	/// This builds a straight and a branch piece 5 to the side and sets them straight, so each ride
	/// starts on the straight.
	/// </summary>
	static TrackChange Points(string name, GameObject parent)
	{
		TrackChange points = Add<TrackChange>(name, parent);
		points.Straight = Obj("Straight", parent: points.gameObject);
		points.Branch = Obj("Branch", parent: points.gameObject, x: 5);
		points.ChangeTrack(false);
		return points;
	}
}
