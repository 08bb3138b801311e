// Stand-in for the mobile operator's in-app billing SDK: no payment service can be reached here, so
// every purchase answers unpaid and grants nothing.
using UnityEngine;

public class MobileMmPayManager {
	static readonly MobileMmPayManager m_Instance = new MobileMmPayManager();

	public static MobileMmPayManager Instance { get { return m_Instance; } }

	/// <summary>Asks to buy nitro (N2O); the answer is always unpaid.</summary>
	public void ShowBuyNTwoO() {
		Debug.Log("billing: nitro purchase unpaid");
	}
}
