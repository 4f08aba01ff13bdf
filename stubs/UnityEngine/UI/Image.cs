// Stand-in for the Unity engine: a UI image.
namespace UnityEngine.UI;

public class Image : Graphic
{
}
