/*
 * Identifiers for guide steps, numbered from zero in declared order.
 */
using UnityEngine;

public enum NewerGuides{
	Guide_Boost,
	Guide_Nitrogen,
	Guide_HP,
	Guide_TurnLeft,
	Guide_TurnRight,
	Guide_Wave
}
