// Stand-in for the Unity engine: a coroutine wait (no coroutine is started here).
namespace UnityEngine;

public class WaitForSeconds
{
	public WaitForSeconds(float seconds)
	{
	}
}
