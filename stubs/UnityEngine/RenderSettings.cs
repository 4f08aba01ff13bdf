// Stand-in for the Unity engine: the scene's render settings.
namespace UnityEngine;

public static class RenderSettings
{
	public static Material skybox;
}
