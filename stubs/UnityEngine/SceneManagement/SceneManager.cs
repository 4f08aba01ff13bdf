// Stand-in for the Unity engine: the build's scene list, each scene the code that makes its objects.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement;

public static class SceneManager
{
	public static readonly List<(string name, Action make)> buildScenes = new();

	public static Scene GetSceneByName(string name) => new Scene { buildIndex = buildScenes.FindIndex(s => s.name == name) };

	public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) => LoadScene(GetSceneByName(sceneName).buildIndex, mode);

	public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single)
	{
		if (mode == LoadSceneMode.Single)
			foreach (GameObject g in GameObject.all.ToList())
				Object.Destroy(g);
		buildScenes[sceneBuildIndex].make();
	}
}
