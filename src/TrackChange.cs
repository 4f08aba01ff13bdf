using UnityEngine;

/// <summary>
/// The points: true makes the branch's track piece active and the straight one not, false the reverse.
/// </summary>
public class TrackChange : MonoBehaviour {
	public GameObject Straight, Branch;

	public void ChangeTrack(bool i){
		Branch.SetActive (i);
		Straight.SetActive (!i);
	}
}
