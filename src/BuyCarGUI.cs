using UnityEngine;
using System.Collections;

/// <summary>
/// The garage's buy panel for a locked car, and the not-enough-money message.
/// </summary>
public class BuyCarGUI : MonoBehaviour {
	
	public GameObject BuyGUI;
	public GameObject NotEmoughMoney;
	public GameObject Button_Buy;
	public UILabel PriceLabel;
	
	/// <summary>
	/// Run as a coroutine: shows the message for two seconds, then hides it.
	/// </summary>
	public IEnumerator IEShowNotEnoughMoney(){
		NotEmoughMoney.SetActiveRecursively(true);
		yield return new WaitForSeconds(2f);
		NotEmoughMoney.SetActiveRecursively(false);
	}
}
