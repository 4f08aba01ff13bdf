// Stand-in for the Unity engine: an inspector attribute.
namespace UnityEngine;

public class HideInInspectorAttribute : System.Attribute
{
}
