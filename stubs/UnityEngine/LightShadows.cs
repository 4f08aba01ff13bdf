// Stand-in for the Unity engine: the shadow kinds of a light.
namespace UnityEngine;

public enum LightShadows { None, Soft }
