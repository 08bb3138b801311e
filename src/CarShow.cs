using UnityEngine;

/// <summary>
/// The garage's display of the four cars: the collider that turns each one and the mounts of its parts.
/// </summary>
public class CarShow : MonoBehaviour {
	
	public Collider[] CarRotateColliders;
	public CarProp[] CarProps;
}

/// <summary>
/// Where a display car shows its parts.
/// </summary>
[System.Serializable]
public class CarProp {
	public Renderer[] WheelRenders;
	public Transform TunjinParent;
	public Transform GunParent;
}
