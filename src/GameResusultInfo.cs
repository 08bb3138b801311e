using UnityEngine;

/// <summary>
/// The figures of the last run, as the result screen shows them.
/// </summary>
public class GameResusultInfo {
	public string Distance;
	public string ZombieHit;
	public string Total;
	public string Score;
	public string BestRecord;
}
