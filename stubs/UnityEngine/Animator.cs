// Stand-in for the Unity engine: an animator, holding its bool parameters.
using System.Collections.Generic;

namespace UnityEngine;

public class Animator : Behaviour
{
	readonly Dictionary<string, bool> bools = new();

	public void SetBool(string name, bool value) => bools[name] = value;

	public bool GetBool(string name) => bools.GetValueOrDefault(name);
}
