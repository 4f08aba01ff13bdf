using UnityEngine;

/// <summary>
/// Settings carried over from the menu.
/// </summary>
public class Manager : MonoBehaviour {
	public bool ContinueLast;
}
