// Stand-in for the Unity engine: a UI toggle; a changed value fires onValueChanged.
using UnityEngine.Events;

namespace UnityEngine.UI;

public class Toggle : Selectable
{
	bool current;

	public readonly UnityEvent<bool> onValueChanged = new();

	public bool isOn { get => current; set => onValueChanged.Set(ref current, value); }
}
