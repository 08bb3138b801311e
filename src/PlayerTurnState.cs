/*
 * Player turn state, numbered from one: none, left or right.
 */
using UnityEngine;

public enum PlayerTurnState{
	None = 1,
	Left,
	Right,
}
