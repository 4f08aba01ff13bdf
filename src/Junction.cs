/*
 * Each frame copies its tracks' occupancy and sets the track changer and first signal from which
 * tracks are occupied.
 */
using UnityEngine;

public class Junction : MonoBehaviour {
	public TrackOccupied [] Tracks;
	public TrackChange changer;
	public SignalControl [] Signals;
	public GameObject Previous;
	public bool[] OccupiedTracks;

	// Use this for initialization
	void Start () {
		OccupiedTracks = new bool[Tracks.Length];
	}
	
	// Update is called once per frame
	void Update () {
		// eval sums index+1 over occupied tracks: with two tracks, none gives 0, first only 1,
		// second only 2, both 3.
		int count = 0, eval = 0;
		for (; count < Tracks.Length; count++) {
			OccupiedTracks [count] = Tracks [count].isOccupied;
			if (Tracks [count].isOccupied) {
				eval += count + 1;
			}
		}

		if (eval == 0 || eval == 2) {
			changer.ChangeTrack (true);
			Signals [0].Branch = true;
			Signals [0].SetSignal (1);
		}

		if (eval == 1) {
			changer.ChangeTrack (false);
			Signals [0].Branch = false;
			Signals [0].SetSignal (1);
		}

		// With both occupied, the branch stays true but the signal goes to state 0 instead of 1.
		if (eval == 3) {
			changer.ChangeTrack (true);
			Signals [0].Branch = true;
			Signals [0].SetSignal (0);
		}
	}
}
