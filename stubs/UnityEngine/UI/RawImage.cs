// Stand-in for the Unity engine: a UI raw image; canvas is the Canvas above it.
namespace UnityEngine.UI;

public class RawImage : Graphic
{
	public Canvas canvas
	{
		get
		{
			for (Transform t = transform; t; t = t.parent)
				if (t.GetComponent<Canvas>())
					return t.GetComponent<Canvas>();
			return null;
		}
	}
}
