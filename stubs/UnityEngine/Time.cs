// Stand-in for the Unity engine: frame times, set by Runtime.Frame.
namespace UnityEngine;

public static class Time
{
	public static float timeScale = 1, deltaTime, fixedDeltaTime = 0.02f, time;
}
