// Stand-in for the Unity engine: a scene, known by its build index.
namespace UnityEngine.SceneManagement;

public struct Scene
{
	public int buildIndex;
}
