using UnityEngine;

/// <summary>
/// One shop part read from a car's Props XML: a value per level for time, default and price.
/// </summary>
public class Prop {
	public string Name;
	public int Level;
	public int[] Time;
	public int[] DefaultValue;
	public int[] Price;
}
