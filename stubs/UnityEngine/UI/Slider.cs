// Stand-in for the Unity engine: a UI slider; a changed value fires onValueChanged.
using UnityEngine.Events;

namespace UnityEngine.UI;

public class Slider : Selectable
{
	float current;

	public readonly UnityEvent<float> onValueChanged = new();

	public float value { get => current; set => onValueChanged.Set(ref current, value); }
}
