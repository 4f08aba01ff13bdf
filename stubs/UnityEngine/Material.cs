// Stand-in for the Unity engine: a material, known by name.
namespace UnityEngine;

public class Material : Object
{
}
