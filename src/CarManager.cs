using UnityEngine;

/// <summary>
/// A drivable car: the values its bought parts set when a run starts, and the mounts of its parts.
/// </summary>
public class CarManager : MonoBehaviour {
	
	public int MaxHP;
	public float MaxTorque;
	public int BulletCount;
	public int MaxNitrogenValue;
	public Nitrogen NitrogenManager;
	public Transform Gun_Parent;
	public Transform Tuijin_Parent;
	public Renderer[] WheelRenders;
	
	public void SetWheelTireTexture(Texture tireTexture){
		foreach(Renderer render in WheelRenders)
		{
			render.material.mainTexture = tireTexture;
		}
	}
}
