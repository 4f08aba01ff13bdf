// Stand-in for the Unity engine: an event that UI widgets fire.
using System;

namespace UnityEngine.Events;

public class UnityEvent<T>
{
	Action<T> calls;

	public void AddListener(Action<T> call) => calls += call;

	public void Invoke(T arg) => calls?.Invoke(arg);
}
