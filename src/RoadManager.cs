using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Lays the road pieces of a run under itself; InitRoads takes them away and lays the starting
/// piece again.
/// </summary>
public class RoadManager : MonoBehaviour {
	
	public GameObject StartRoad;
	
	List<GameObject> m_Roads = new List<GameObject>();
	
	public void InitRoads(){
		foreach(GameObject road in m_Roads)
		{
			Destroy(road);
		}
		m_Roads = new List<GameObject>();
		GameObject temp = Instantiate(StartRoad) as GameObject;
		temp.name = StartRoad.name;
		temp.transform.parent = transform;
		temp.transform.localPosition = Vector3.zero;
		m_Roads.Add(temp);
	}
}
