// Stand-in for the Unity engine: a physics material.
namespace UnityEngine;

public class PhysicMaterial : Object
{
	public float dynamicFriction = 1;
}
