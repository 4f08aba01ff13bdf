// Stand-in for the Unity engine: the application, loading scenes from the build's list.
namespace UnityEngine;

public static class Application
{
	public static bool CanStreamedLevelBeLoaded(string levelName) => SceneManagement.SceneManager.GetSceneByName(levelName).buildIndex >= 0;

	public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index);
}
