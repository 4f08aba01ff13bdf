// Each job of the ride, run through the example's own scene code; the engine's world is static, so serially.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a fresh ride through Ride.Start, optionally with preference strings written as
/// key=value, and then drives it only by stepping frames or by touching the same controls and
/// fields a player or scene script would.
/// </summary>
public class RideTests
{
	/// <summary>
	/// Steps the engine loop one Runtime.Frame per count; zero or a negative count runs no frame at
	/// all.
	/// </summary>
	static void Frames(int n)
	{
		for (; n > 0; n--)
			Runtime.Frame();
	}

	/// <summary>
	/// Places the TrainParent object at the given z and then steps frames so that the
	/// distance-based scene scripts can react to the new position; one frame is the default.
	/// </summary>
	static void MoveTrainTo(float z, int frames = 1)
	{
		GameObject.FindGameObjectWithTag("TrainParent").transform.position = new Vector3(0, 0, z);
		Frames(frames);
	}

	/// <summary>
	/// Starts a ride, picks the gear and sets the accelerator to full; the tests then expect the
	/// speed to build up over the following frames.
	/// </summary>
	static GUIControl FullThrottle(int gear)
	{
		GUIControl gui = Ride.Start();
		gui.GrSlider.value = gear;
		gui.AccSlider.value = 1;
		return gui;
	}

	/// <summary>
	/// The Where clause relies on Unity's bool conversion to skip empty or destroyed entries; each
	/// remaining message's label is read from its first grandchild Text, in MessageChilds order.
	/// </summary>
	static string[] Messages(GUIControl gui) => gui.MessageChilds.Where(m => m).Select(m => m.transform.GetChild(0).GetChild(0).GetComponent<Text>().text).ToArray();

	/// <summary>
	/// Names come back in the order FindGameObjectsWithTag returns them, and the asserts compare
	/// that order exactly.
	/// </summary>
	static string[] Names(string tag) => GameObject.FindGameObjectsWithTag(tag).Select(g => g.name).ToArray();

	[Fact]
	public void CabStartsFromThePrefs()
	{
		GUIControl gui = Ride.Start("RainParticlesSimul=False");
		Assert.False(gui.RainParticle.GetComponent<findcollideparticles>().enabled);
		Assert.True(gui.Digital.activeSelf);
		Assert.Same(gui.Cam.GetComponent<Camera>(), gui.tcarea.worldCamera);
		Assert.Same(gui.Cam.transform, gui.TouchArea.canvas.transform.parent);
	}

	[Fact]
	public void LimitStepsByFiveOntoTheLimitAndSpeedColourMatchesTheWarning()
	{
		GUIControl gui = Ride.Start();
		Assert.Equal("5", gui.DigitalLimit.text);
		// Starting from 5 and stepping by five, eleven frames reach the limit of 60: 5 + 11 × 5 =
		// 60.
		Frames(11);
		Assert.Equal("60", gui.DigitalLimit.text);
		// With time stopped, a single frame is still expected to refresh the text and colour and
		// to raise OverSpeeding for 60.5 against a limit of 60.
		Time.timeScale = 0;
		gui.engine.CurrentSpeed = 60.5f;
		Frames(1);
		Assert.Equal("60.5 Kph", gui.CurrentSpdText.text);
		Assert.Equal(Color.red, gui.CurrentSpdText.color);
		Assert.Contains("OverSpeeding", Messages(gui));
		// 52 is not a multiple of five, so two frames are expected to go 60 to 55 and then to
		// clamp onto 52.
		gui.engine.Lim = 52;
		Frames(2);
		Assert.Equal("52", gui.DigitalLimit.text);
	}

	[Fact]
	public void ThrottleInGearDrivesTheTrainAndTheDrivingCabFollows()
	{
		GUIControl gui = FullThrottle(2);
		Frames(60);
		// After 60 frames at full throttle in gear 2, the speed is expected to land between 2.8
		// and 3.1.
		Assert.InRange(gui.engine.CurrentSpeed, 2.8f, 3.1f);
		Assert.True(gui.engine.transform.position.z > 0);
		// Only the first 3D cab copies the throttle; the second one stays at zero.
		Assert.Equal(1, gui.engine.Controls3D[0].AccSlider.value);
		Assert.Equal(0, gui.engine.Controls3D[1].AccSlider.value);
		gui.AccSlider.value = 0;
		gui.BrakeSlider.value = 1;
		Frames(30);
		Assert.Equal(0, gui.engine.CurrentSpeed);
	}

	[Fact]
	public void EmergencyBrakeCutsThrottleAndBrakesFully()
	{
		GUIControl gui = FullThrottle(4);
		Frames(60);
		gui.EBrake();
		Assert.Equal(0, gui.engine.controls.AccelarateRate);
		Assert.Equal(1, gui.engine.controls.BrakeRate);
		Assert.Equal(1, gui.engine.Controls3D[0].BrakeSlider.value);
		Frames(60);
		Assert.Equal(0, gui.engine.CurrentSpeed);
	}

	[Fact]
	public void CoastingDropsFrictionSoTheTrainKeepsRolling()
	{
		GUIControl gui = FullThrottle(4);
		Frames(60);
		// Friction is expected to be 1 while under power and to drop to 0 once the train is
		// coasting.
		Assert.Equal(1, gui.WheelPhMat.dynamicFriction);
		gui.AccSlider.value = 0;
		Frames(1);
		// The speed is taken one frame after the throttle is released, and it must stay exactly
		// the same for the next 60 frames.
		float speed = gui.engine.CurrentSpeed;
		Frames(60);
		Assert.Equal(0, gui.WheelPhMat.dynamicFriction);
		Assert.Equal(speed, gui.engine.CurrentSpeed);
	}

	[Fact]
	public void DoorsPantographAndGearLockFromTenKph()
	{
		GUIControl gui = FullThrottle(4);
		// At 80 frames the train is still under 10, so the controls are still usable; by 90 frames
		// it has passed 10, and the doors, pantograph and both 3D gear sliders are expected to
		// lock.
		Frames(80);
		Assert.True(gui.engine.CurrentSpeed < 10 && gui.GrSlider.interactable && gui.DoorRtog.interactable);
		Frames(10);
		Assert.False(gui.DoorLtog.interactable || gui.DoorRtog.interactable || gui.PantoGraph.interactable);
		Assert.False(gui.engine.Controls3D[0].GearSlider.interactable || gui.engine.Controls3D[1].GearSlider.interactable);
	}

	[Fact]
	public void WarningsLastFourSecondsAfterTheirCause()
	{
		GUIControl gui = FullThrottle(4);
		gui.DoorLtog.isOn = true;
		Frames(2);
		// Counted in total frames: Wheel Slip shows at 2; Door Open has joined it by 300; Wheel
		// Slip is gone by 360; OverSpeeding is in front by 600.
		Assert.Equal(new[] { "Wheel Slip" }, Messages(gui));
		Frames(298);
		Assert.Equal(new[] { "Wheel Slip", "Door Open" }, Messages(gui));
		Frames(60);
		Assert.Equal(new[] { "Door Open" }, Messages(gui));
		Frames(240);
		Assert.Equal(new[] { "OverSpeeding", "Door Open" }, Messages(gui));
		Assert.Equal(Color.red, gui.CurrentSpdText.color);
		// After the emergency brake, OverSpeeding is expected to remain for at least 180 frames
		// and to be gone by 330.
		gui.EBrake();
		Frames(180);
		Assert.Contains("OverSpeeding", Messages(gui));
		Frames(150);
		Assert.DoesNotContain("OverSpeeding", Messages(gui));
	}

	[Fact]
	public void SkyPresetsFromTheScreen()
	{
		GUIControl gui = Ride.Start("Time=1");
		// Preset 4 gives the storm look: no sun, the cloud sky, lightning and rain. Preset 3 gives
		// night without shadows and turns both of those off. Preset 5 gives sunset with fog and
		// soft shadows. Preset 1 clears the fog.
		gui.LightInt(4);
		Assert.True(gui.Sun.intensity == 0 && RenderSettings.skybox == gui.Cloud && gui.Sun.GetComponent<Lightning>().enabled);
		Assert.True(gui.RainParticle.GetComponent<MeshParticleEmitter>().enabled);
		gui.LightInt(3);
		Assert.True(RenderSettings.skybox == gui.Night && gui.Sun.shadows == LightShadows.None);
		Assert.False(gui.RainParticle.GetComponent<MeshParticleEmitter>().enabled || gui.Sun.GetComponent<Lightning>().enabled);
		gui.LightInt(5);
		Assert.True(gui.Fog.activeSelf && RenderSettings.skybox == gui.SunSet && gui.Sun.shadows == LightShadows.Soft);
		gui.LightInt(1);
		Assert.False(gui.Fog.activeSelf);
	}

	[Fact]
	public void WeatherFromThePrefsDimsTheChosenTime()
	{
		// The weather preference is expected to dim the chosen time. Time 1 with weather 2 gives
		// 0.4, and time 2 with weather 1 gives 0.6.
		GUIControl gui = Ride.Start("Time=1", "Weather=2");
		Assert.True(gui.Sun.intensity == 0.4f && RenderSettings.skybox == gui.Cloud && gui.RainParticle.GetComponent<MeshParticleEmitter>().enabled);
		gui = Ride.Start("Time=2", "Weather=1");
		Assert.True(gui.Sun.intensity == 0.6f && RenderSettings.skybox == gui.Cloud);
		// With Shadow=0 in the preferences, a later preset is still expected to leave the shadows
		// off.
		gui = Ride.Start("Shadow=0", "Weather=3");
		Assert.True(gui.Fog.activeSelf && RenderSettings.skybox == gui.Morning);
		gui.LightInt(1);
		Assert.Equal(LightShadows.None, gui.Sun.shadows);
	}

	[Fact]
	public void LightningFlashesAndFadesBack()
	{
		GUIControl gui = Ride.Start("Time=1", "Weather=2");
		// The loop waits at most 1500 frames for a flash of at least 4. The peak must be exactly
		// 4.75, and 20 frames later the light must be back at the dimmed 0.4.
		for (int i = 0; i < 1500 && gui.Sun.intensity < 4; i++)
			Frames(1);
		Assert.Equal(4.75f, gui.Sun.intensity);
		Frames(20);
		Assert.Equal(0.4f, gui.Sun.intensity);
	}

	[Fact]
	public void PauseShowsThePopupAndStopsTime()
	{
		GUIControl gui = FullThrottle(4);
		Frames(60);
		gui.PauseMenu();
		// The position is taken after pausing, so an unchanged z shows that the 60 frames moved
		// nothing.
		float z = gui.engine.transform.position.z;
		Frames(60);
		Assert.Equal("You Sure Wanna Quit", gui.Popup.GetComponent<PopupHandler>().Message.text);
		Assert.True(gui.Popup.activeSelf && gui.Cam.GetComponent<BlurOptimized>().enabled && !gui.Controls.activeSelf);
		Assert.Equal(z, gui.engine.transform.position.z);
	}

	[Fact]
	public void DerailmentMenuOpensOnce()
	{
		GUIControl gui = Ride.Start();
		gui.ShowDerailed();
		Assert.True(gui.DerailMenu.activeSelf && Time.timeScale == 0);
		// The menu is closed and time is restored by hand, so the second call is expected not to
		// reopen the menu.
		gui.DerailMenu.SetActive(false);
		Time.timeScale = 1;
		gui.ShowDerailed();
		Assert.False(gui.DerailMenu.activeSelf || Time.timeScale == 0);
	}

	[Fact]
	public void TracksAreCulledByDistanceEveryTenSeconds()
	{
		Ride.Start();
		Transform track = GameObject.Find("Track1").transform;
		// At the start only the first two track children are expected to be active.
		Assert.Equal(new[] { true, true, false, false, false }, Enumerable.Range(0, 5).Select(i => track.GetChild(i).gameObject.activeSelf));
		// At 300 frames after the move to 1600, child 4 is still off; by 610 frames it is expected
		// to be on.
		MoveTrainTo(1600, 300);
		Assert.False(track.GetChild(4).gameObject.activeSelf);
		Frames(310);
		Assert.True(track.GetChild(4).gameObject.activeSelf);
	}

	[Fact]
	public void HintsShowOnlyWhileHelpIsOn()
	{
		GUIControl gui = Ride.Start();
		// Hiding the hint while help is off is expected to be ignored, so the tooltip stays open.
		gui.ShowHint(true);
		gui.SetHelp(false);
		gui.ShowHint(false);
		Assert.True(gui.ToolTip.GetBool("isOpen"));
	}

	[Fact]
	public void TrackToggleThrowsThePoints()
	{
		GUIControl gui = Ride.Start();
		gui.TrackToggle.isOn = true;
		Assert.True(gui.trackchange.Branch.activeSelf && !gui.trackchange.Straight.activeSelf);
	}

	[Fact]
	public void JunctionSetsPointsAndSignalFromOccupiedTracks()
	{
		Ride.Start();
		Junction junction = Object.FindObjectOfType<Junction>();
		SignalControl signal = junction.Signals[0];
		// Expected positions: at the start the points are on the branch with lamp 1 and the route
		// light on. At 230 the points go straight and the route light goes out. At 285 lamp 0 is
		// lit and the points are back on the branch. At 340 lamp 1 is lit again.
		Assert.True(junction.changer.Branch.activeSelf && signal.Lamps[1].activeSelf && signal.RouteIndicator.activeSelf);
		MoveTrainTo(230, 2);
		Assert.True(junction.changer.Straight.activeSelf && !junction.changer.Branch.activeSelf && signal.Lamps[1].activeSelf && !signal.RouteIndicator.activeSelf);
		MoveTrainTo(285, 3);
		Assert.True(signal.Lamps[0].activeSelf && !signal.Lamps[1].activeSelf && junction.changer.Branch.activeSelf);
		MoveTrainTo(340, 2);
		Assert.True(signal.Lamps[1].activeSelf && junction.changer.Branch.activeSelf);
	}

	[Fact]
	public void StationsStreamSpawnAndAnnounce()
	{
		GUIControl gui = Ride.Start("CurrentStation=1", "Destination=3");
		// Only one station is tagged Optional at a time. At 600 it is replaced, and the new one
		// sits at the train's z, while the AI objects of both stations remain.
		Assert.Equal(new[] { "Masjid" }, Names("Optional"));
		MoveTrainTo(600, 2);
		Assert.Equal(new[] { "SandhurstRoad" }, Names("Optional"));
		Assert.Equal(600, GameObject.FindGameObjectWithTag("Optional").transform.position.z);
		Assert.Equal(new[] { "AI Masjid", "AI SandhurstRoad" }, Names("AI"));
		Assert.Equal(new[] { "Approaching Station :-SandhurstRoad" }, Messages(gui));
		// After 300 more frames and a move to 900, the list is expected to hold only the
		// destination notice.
		Frames(300);
		MoveTrainTo(900);
		Assert.Equal(new[] { "Approaching Destination" }, Messages(gui));
	}

	[Fact]
	public void TrackZonesKeepTheirTwoScenesMovedToTheTrain()
	{
		Ride.Start();
		// After 35 frames at 450, exactly two scenes, Track3 and Track4, are expected, each with
		// its first child named Moved and placed at z 450.
		MoveTrainTo(450, 35);
		Assert.Equal(new[] { "Track3", "Track4" }, Names("TrackScene"));
		Assert.All(GameObject.FindGameObjectsWithTag("TrackScene"), t => Assert.Equal(("Moved", 450f), (t.transform.GetChild(0).name, t.transform.position.z)));
	}

	[Fact]
	public void TypeOneSwapsTrackScenesAtZones()
	{
		// With type=1, one scene, Track2, is expected to replace the others and sit at the train's
		// z of 300.
		Ride.Start("type=1");
		MoveTrainTo(300, 2);
		Assert.Equal(new[] { "Track2" }, Names("TrackScene"));
		Assert.Equal(300, GameObject.FindGameObjectWithTag("TrackScene").transform.position.z);
	}

	[Fact]
	public void RailJointPlaysTheWheelClip()
	{
		Ride.Start();
		// Moving to 508 is expected to make the wheel sound play once.
		MoveTrainTo(508);
		Assert.Equal(1, GameObject.Find("Wheel").GetComponent<AudioSource>().playCount);
	}
}
