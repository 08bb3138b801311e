/*
 * Gun sizes, numbered from zero, small to big.
 */
using UnityEngine;

public enum GunTypes {
	Small = 0,
	Mid,
	Big
}
