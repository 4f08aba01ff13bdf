// Stand-in for the Unity engine: a box collider, its size about its object's position.
namespace UnityEngine;

public class Collider : Component
{
	public Vector3 size;
	public bool isTrigger;
}
