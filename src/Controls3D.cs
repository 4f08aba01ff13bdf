using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One cab's 3D levers; Refresh sets them to the cab screen's slider values.
/// </summary>
public class Controls3D : MonoBehaviour {
	public GUIControl Gui;
	public Slider AccSlider, BrakeSlider, GearSlider;

	public void Refresh(){
		AccSlider.value = Gui.AccSlider.value;
		BrakeSlider.value = Gui.BrakeSlider.value;
		GearSlider.value = Gui.GrSlider.value;
	}
}
