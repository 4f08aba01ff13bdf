// Stand-in for the Unity engine: a light (nothing is rendered).
namespace UnityEngine;

public class Light : Behaviour
{
	public float intensity = 1;
	public Color color = Color.white;
	public LightShadows shadows;
}
