using UnityEngine;

/// <summary>
/// A part the player owns, at its level: the resource to load for it and its values.
/// </summary>
public class PropInit {
	public string PrefabName;
	public int Time;
	public int DefaultValue;
}
