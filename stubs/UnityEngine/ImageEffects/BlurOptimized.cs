// Stand-in for a Unity standard-asset image effect: the blur behind popups (nothing is rendered).
namespace UnityStandardAssets.ImageEffects;

public class BlurOptimized : UnityEngine.MonoBehaviour
{
}
