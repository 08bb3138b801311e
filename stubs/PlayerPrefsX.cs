// Stand-in for the PlayerPrefsX script (arrays kept in PlayerPrefs): an array is saved as one string
// of its numbers joined by '|'.
using System;
using UnityEngine;

public class PlayerPrefsX {
	public static bool SetIntArray(string key, int[] intArray) {
		PlayerPrefs.SetString(key, string.Join("|", intArray));
		return true;
	}

	public static int[] GetIntArray(string key) {
		string value = PlayerPrefs.GetString(key);
		return value == "" ? new int[0] : Array.ConvertAll(value.Split('|'), int.Parse);
	}

	public static bool SetBoolArray(string key, bool[] boolArray) {
		return SetIntArray(key, Array.ConvertAll(boolArray, b => b ? 1 : 0));
	}
}
