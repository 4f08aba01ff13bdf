// The start: loads the ride with the menu's prefs from the arguments (Key=value), then takes the
// player's moves from standard input, a line each (see README), and prints what the screen shows.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Each line names "frames", then a public GUIControl field holding a widget, then a public
	/// GUIControl method, checked in that order; a method gets the rest of the line converted to
	/// each parameter's type.
	/// </summary>
	public static void Main(string[] args)
	{
		GUIControl gui = Ride.Start(args);
		for (string line; (line = Console.ReadLine()) != null;)
		{
			// This splits into at most two parts, so the rest keeps its spaces; a blank line gives
			// none and is skipped.
			string[] word = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
			if (word.Length == 0)
				continue;
			// This is null when no public field has this name, so every widget test below fails.
			object widget = typeof(GUIControl).GetField(word[0])?.GetValue(gui);
			MethodInfo method = typeof(GUIControl).GetMethod(word[0]);
			if (word[0] == "frames")
			{
				// Each frame is 1/60 s of scaled time, so "frames 60" advances the clock one
				// second at time scale 1; only this command prints the screen.
				for (int i = int.Parse(word[1]); i > 0; i--)
					Runtime.Frame();
				Console.WriteLine(Screen(gui));
			}
			else if (widget is Selectable s && !s.interactable)
				Console.WriteLine(word[0] + " refused: not interactable");
			else if (widget is Slider slider)
				slider.value = float.Parse(word[1]);
			else if (widget is Toggle toggle)
				toggle.isOn = bool.Parse(word[1]);
			else if (method != null)
				method.Invoke(gui, method.GetParameters().Select(p => Convert.ChangeType(word[1], p.ParameterType)).ToArray());
			else
				Console.WriteLine("unknown: " + line);
		}
	}

	// One line of what the screen shows.
	public static string Screen(GUIControl gui)
	{
		Light sun = gui.Sun;
		Junction junction = UnityEngine.Object.FindObjectOfType<Junction>();
		SignalControl signal = junction.Signals[0];
		// Destroyed slots test false and are dropped; a message's text is the Label under its
		// Panel.
		string messages = string.Join(", ", gui.MessageChilds.Where(m => m).Select(m => m.transform.GetChild(0).GetChild(0).GetComponent<Text>().text));
		// Each track scene is shown as its name and its active pieces over all pieces, such as
		// "Track1 5/5".
		string tracks = string.Join(" ", GameObject.FindGameObjectsWithTag("TrackScene")
			.Select(t => t.name + " " + Enumerable.Range(0, t.transform.childCount).Count(i => t.transform.GetChild(i).gameObject.activeSelf) + "/" + t.transform.childCount));
		// PAUSED needs both a zero time scale and an active popup.
		return $"t={Time.time:0.00}s | {gui.CurrentSpdText.text} {(gui.CurrentSpdText.color == Color.red ? "red" : "green")} limit {gui.DigitalLimit.text}"
			+ $" | messages [{messages}] | sky {RenderSettings.skybox?.name} sun {sun.intensity:0.00} shadows {sun.shadows}"
			+ $" rain {(gui.RainParticle.GetComponent<MeshParticleEmitter>().enabled ? "on" : "off")} fog {(gui.Fog.activeSelf ? "on" : "off")}"
			+ $" lightning {(sun.GetComponent<Lightning>().enabled ? "on" : "off")}"
			+ (Time.timeScale == 0 && gui.Popup.activeSelf ? $" | PAUSED \"{gui.Popup.GetComponent<PopupHandler>().Message.text}\"" : "")
			+ (gui.DerailMenu.activeSelf ? " | DERAILED" : "") + (gui.ToolTip.GetBool("isOpen") ? " | hint shown" : "")
			+ $" | controls {(gui.DoorLtog.interactable ? "free" : "locked")} | points {(junction.changer.Branch.activeSelf ? "branch" : "straight")}"
			+ $" signal {(signal.Lamps[1].activeSelf ? "proceed" : "stop")} crossover {(gui.trackchange.Branch.activeSelf ? "branch" : "straight")}"
			+ $" | tracks {tracks} | stations {string.Join(" ", GameObject.FindGameObjectsWithTag("Optional").Select(s => s.name))}"
			+ $" | AI {GameObject.FindGameObjectsWithTag("AI").Length} | at {gui.engine.transform.position.z:0}"
			+ $" | rail joints heard {GameObject.Find("Wheel").GetComponent<AudioSource>().playCount}";
	}
}
