// Stand-in for the Unity engine: a colour.
namespace UnityEngine;

public record struct Color(float r, float g, float b, float a)
{
	public static Color red => new(1, 0, 0, 1);
	public static Color green => new(0, 1, 0, 1);
	public static Color white => new(1, 1, 1, 1);
}
