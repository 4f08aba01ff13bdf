// Stand-in for the Unity engine: the base of the game's scripts; the engine calls their messages by name.
using System.Reflection;

namespace UnityEngine;

public class MonoBehaviour : Behaviour
{
	public void Invoke(string methodName, float time) => Runtime.invokes.Add((this, methodName, Time.time + time));

	internal void Send(string message, params object[] args)
	{
		GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
	}
}
