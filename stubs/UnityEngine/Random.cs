// Stand-in for the Unity engine: random numbers.
namespace UnityEngine;

public static class Random
{
	static readonly System.Random source = new();

	public static float Range(float min, float max) => min + (float)source.NextDouble() * (max - min);
}
