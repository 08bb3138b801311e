using UnityEngine;

/// <summary>
/// Keeps the camera over its target. With isPositionX the camera holds x at positionValue and
/// follows along z; otherwise it holds z and follows along x. It faces rotateYValue on y.
/// </summary>
public class CemaraFollow : MonoBehaviour {
	
	public bool isPositionX;
	public float positionValue;
	public float rotateYValue;
	public Transform target;
	
	void LateUpdate () {
		if(!target)
			return;
		Vector3 pos = target.position;
		if(isPositionX)
			pos.x = positionValue;
		else
			pos.z = positionValue;
		transform.position = new Vector3(pos.x, transform.position.y, pos.z);
		transform.rotation = Quaternion.Euler(new Vector3(0f, rotateYValue, 0f));
	}
}
