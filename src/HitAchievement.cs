using UnityEngine;

/// <summary>
/// The "X n" overlay of a hit streak.
/// </summary>
public class HitAchievement : MonoBehaviour {
	
	public UILabel HitCountLabel;
}
