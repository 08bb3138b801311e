using UnityEngine;

/// <summary>
/// Road exits: forward, left, right, both sides, or none.
/// </summary>
public enum RoadDirection {
	Forward,
	Left,
	Right,
	LeftAndRight,
	None
}
