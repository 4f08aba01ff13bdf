using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The popup window's text.
/// </summary>
public class PopupHandler : MonoBehaviour {
	public Text Message;

	public void ShowPopup(string text){
		Message.text = text;
	}
}
