// Stand-in for the Unity engine: the maths helpers that the scripts call.
namespace UnityEngine;

public static class Mathf
{
	public static float Abs(float f) => System.Math.Abs(f);
}
