/*
 * Shows one full-screen GUI at a time. It destroys the previous screens, instantiates a prefab
 * from GUIObjects under GUIParent and remembers the prefab's name in CurrentGUIName. Update reads
 * that name to decide what Escape or Menu does on each screen, mostly by calling back into the
 * GameManager that Start fetches from the main camera. CreateGUIPrefab adds overlays that are not
 * tracked, so they outlive screen switches.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameGUIControler : MonoBehaviour {
	
	public GameObject[] GUIObjects;
	public Transform GUIParent;
	public PlayingGUIManager PlayingGUI;
	
	public Camera UICamera;
	
	/// <summary>
	/// Holds the prefab name, so the case labels in Update must match the names of the GUIObjects
	/// entries.
	/// </summary>
	private string CurrentGUIName;
	
	List<GameObject> m_InstanceGUIList = new List<GameObject>();
	GameManager m_GameManager;
	
	void Awake(){
		
	}
	
	void Start () {
		m_GameManager = Camera.mainCamera.GetComponent<GameManager>();
		ShowStart();
	}
	
	
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Menu))
		{
			switch(CurrentGUIName)
			{
			case "Start_Group":
				ShowExit();
				break;
			case "Shop_Group":
			case "Help_Group":
			case "About_Group":
				ShowStart();
				break;
			case "Playing_Group":
				m_GameManager.GamePause();
				break;
			case "Pause_Group":
				m_GameManager.ShowGarage();
				break;
			case "Complete_Group":
				m_GameManager.ShowGarage();
				break;
			case "Exit_Group":
				m_GameManager.GameExit();
				break;
			case "BuyCoin_Group":
				m_GameManager.CoinShopBack();
				break;
			}
		}
	}
	
	
	public void ShowStart(){
		SetGUIEnable(0);
		Camera.mainCamera.animation.Play();
	}
	
	public void ShowShop(){
		SetGUIEnable(1);
		Camera.mainCamera.animation.Stop();
	}
	
	public void ShowPlaying(){
		GameObject temp = SetGUIEnable(2);
		PlayingGUI = temp.GetComponent<PlayingGUIManager>();
	}
	
	public void ShowPause(){
		SetGUIEnable(3);
	}
	
	//游戏结果
	private void ShowResult(){
		SetGUIEnable(4);
	}
	
	//退出界面
	private void ShowExit(){
		SetGUIEnable(5);
	}
	
	//金币商店
	public void ShowBuyCoinGUI(){
		SetGUIEnable(9);
	}
	
	//关于
	public void ShowAboutGame(){
		SetGUIEnable(10);
	}
	
	//帮助
	public void ShowGameHelp(){
		SetGUIEnable(11);
	}
	
	#region GUI
	public GameObject SetGUIEnable(int id)
	{
		DestroyAllGUIs();
		GameObject temp = Instantiate(GUIObjects[id]) as GameObject;
		// Copying the prefab name drops the clone suffix, so the instance name matches
		// CurrentGUIName.
		temp.name = CurrentGUIName = GUIObjects[id].name;
		temp.transform.parent = GUIParent;
		temp.transform.localPosition = Vector3.zero;
		temp.transform.localScale = Vector3.one;
		m_InstanceGUIList.Add(temp);
		return temp;
	}
	
	public void DestroyAllGUIs(){
		foreach(GameObject go in m_InstanceGUIList)
		{
			Destroy(go);
		}
		m_InstanceGUIList = new List<GameObject>();
	}
	
	public GameObject CreateGUIPrefab(int id)
	{
		GameObject temp = Instantiate(GUIObjects[id]) as GameObject;
		temp.name = GUIObjects[id].name;
		
		temp.transform.parent = GUIParent;
		// This object is not added to m_InstanceGUIList, so DestroyAllGUIs leaves it in place; its
		// z is 50 rather than 0.
		temp.transform.localPosition = new Vector3(0,0,50);
		temp.transform.localScale = Vector3.one;
		return temp;
	}
	#endregion
}
