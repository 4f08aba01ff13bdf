// Stand-in for the Unity engine: a sound source; no sound is made, each Play is counted.
namespace UnityEngine;

public class AudioSource : Behaviour
{
	public int playCount;

	public void Play() => playCount++;
}
