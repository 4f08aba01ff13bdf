using UnityEngine;

/// <summary>
/// A signal: lights only the lamp of the aspect set, and shows the route indicator while Branch.
/// </summary>
public class SignalControl : MonoBehaviour {
	public bool Branch;
	public GameObject[] Lamps;												//0 stop, 1 proceed
	public GameObject RouteIndicator;

	public void SetSignal(int aspect){
		for (int i = 0; i < Lamps.Length; i++) {
			Lamps [i].SetActive (i == aspect);
		}
		RouteIndicator.SetActive (Branch);
	}
}
