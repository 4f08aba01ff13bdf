// Stand-in for the Unity engine: how a scene loads.
namespace UnityEngine.SceneManagement;

public enum LoadSceneMode { Single, Additive }
