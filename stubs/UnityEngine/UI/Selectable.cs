// Stand-in for the Unity engine: a UI widget that the player can use while it is interactable.
namespace UnityEngine.UI;

public class Selectable : Behaviour
{
	public bool interactable = true;
}
