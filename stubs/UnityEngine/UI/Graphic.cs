// Stand-in for the Unity engine: a coloured UI element (nothing is drawn).
namespace UnityEngine.UI;

public class Graphic : Behaviour
{
	public Color color = Color.white;
}
