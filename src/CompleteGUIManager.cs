using UnityEngine;

/// <summary>
/// The result screen (Complete_Group): fills its labels from the last run's ResultInfo.
/// </summary>
public class CompleteGUIManager : MonoBehaviour {
	
	public UILabel DistanceLabel;
	public UILabel ZombieHitLabel;
	public UILabel TotalLabel;
	public UILabel ScoreLabel;
	public UILabel BestRecordLabel;
	
	void Start () {
		GameResusultInfo info = GameManager.Instance.ResultInfo;
		DistanceLabel.text = info.Distance;
		ZombieHitLabel.text = info.ZombieHit;
		TotalLabel.text = info.Total;
		ScoreLabel.text = info.Score;
		BestRecordLabel.text = info.BestRecord;
	}
}
