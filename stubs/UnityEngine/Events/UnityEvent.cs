// Stand-in for the Unity engine: an event that UI widgets fire.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events;

public class UnityEvent<T>
{
	Action<T> calls;

	public void AddListener(Action<T> call) => calls += call;

	public void Invoke(T arg) => calls?.Invoke(arg);

	// Sets a widget's value, firing the event only when it changes.
	internal void Set(ref T field, T value)
	{
		if (EqualityComparer<T>.Default.Equals(field, value))
			return;
		field = value;
		Invoke(value);
	}
}
