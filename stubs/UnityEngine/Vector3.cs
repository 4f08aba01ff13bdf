// Stand-in for the Unity engine: a point or offset in space.
namespace UnityEngine;

/// <summary>
/// Equality here is exact, unlike Unity's tolerant == operator.
/// </summary>
public record struct Vector3(float x, float y, float z)
{
	public static Vector3 forward => new(0, 0, 1);

	public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
	public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);

	public static float Distance(Vector3 a, Vector3 b)
	{
		Vector3 d = a - b;
		return (float)System.Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
	}
}
