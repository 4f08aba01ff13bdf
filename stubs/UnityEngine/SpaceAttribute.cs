// Stand-in for the Unity engine: an inspector layout attribute.
namespace UnityEngine;

public class SpaceAttribute : System.Attribute
{
	public SpaceAttribute(float height)
	{
	}
}
