using UnityEngine;

/// <summary>
/// The new player's guide shown over a run; its hint objects follow the NewerGuides order.
/// </summary>
public class NewPlayerGuide : MonoBehaviour {
	
	public GameObject[] GuideObjects;
	
	public void HideAllGuideObject(){
		foreach(GameObject guide in GuideObjects)
		{
			guide.SetActiveRecursively(false);
		}
	}
}
