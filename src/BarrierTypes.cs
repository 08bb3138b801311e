/*
 * Kinds of road barrier; Init is the zero default.
 */
using UnityEngine;

public enum BarrierTypes {
	Init = 0,
	Box,
	Bus,
	Car,
	Crater,
	Oil
}
