using UnityEngine;

public enum AllowTurnDirection {
	/// <summary>
	/// Starts at 1, so default(AllowTurnDirection) is 0 and matches no named value.
	/// </summary>
	None = 1,//不可转弯
	Left,//只可以向左
	Right,//只可以向右
	Both,//向左向右都可以
}
