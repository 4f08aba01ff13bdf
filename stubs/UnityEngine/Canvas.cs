// Stand-in for the Unity engine: a UI canvas.
namespace UnityEngine;

public class Canvas : Behaviour
{
	public Camera worldCamera;
}
