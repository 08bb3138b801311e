using UnityEngine;

/// <summary>
/// Values every script shares: the PlayerPrefs keys of the selected car, the result count and the
/// best record, the player's coins and the state of the current run.
/// </summary>
public class GlobalVariables {
	public static string CarSelectedID = "CarSelectedID";
	public static string GameResultCount = "GameResultCount";
	public static string PlayerBestRecord = "PlayerBestRecord";
	public static int PlayerCoin;
	public static bool HasCreateFirstBarrier;
}
