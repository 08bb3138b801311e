/*
 * Acts as the central game-flow singleton. Awake loads prefabs from Resources and sets layer
 * collision rules. A run then goes through GameInit, GameStart, GamePause or GameResume, and the
 * ShowGameResult coroutine, which switch screens via GameGUIManager and music via
 * GameAudioManager. Coins, best record, nitrogen count and prop levels persist in PlayerPrefs;
 * each is written through PlayerPrefsX as a one-element int array and read back at index 0. Prop
 * and car price data are parsed from XML text assets on every call. GameShopBackType records where
 * the coin shop was opened so CoinShopBack can return there.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

public class GameManager : MonoBehaviour {

	public GameGUIControler GameGUIManager;
	public GameAudioControler GameAudioManager;
	[SerializeField]private RoadManager m_RoadManager;
	
	//转弯
	public GameObject TurnParentObj;
	public GameObject CemaraTurnParentObj;
	public AnimationClip Ani_CemaraTurnLeft;
	public AnimationClip Ani_CemaraTurnRight;
	public AnimationClip Ani_TurnLeft;
	public AnimationClip Ani_TurnRight;
	
	//预设对象
	[HideInInspector]public GameObject Pre_RobotZombie;
	[HideInInspector]public GameObject Pre_MaskZombie;
	[HideInInspector]public GameObject Pre_BoyZombie;
	[HideInInspector]public GameObject Pre_MediumZombie;
	[HideInInspector]public GameObject Pre_Bullet;
	[HideInInspector]public GameObject Pre_SlipPrefab;
	[HideInInspector]public GameObject Pre_Barrier_Bus;
	[HideInInspector]public GameObject Pre_Barrier_Car;
	[HideInInspector]public GameObject Pre_Barrier_Car2;
	[HideInInspector]public GameObject Pre_Barrier_Crater;
	[HideInInspector]public GameObject Pre_Barrier_Oil;
	[HideInInspector]public GameObject Pre_Lightning;
	
	//汽车列表
	public GameObject[] AllPlayers;
	[HideInInspector]public GameObject Player;
	
	[SerializeField]private Transform GUIParent;
	public GameObject CarShow;
	
	//商店：道具信息键值
	public string[] PropKey;
	public string[] CarBuyKey;
	public string PlayerCoinKey;
	public string PlayerGamePlayCountKey;
	public string GameActiveKey;
	public string GameNitrogenKey;
	public string GameNitrogenGiftKey;
	public List<Prop> GamePropConfig;
	
	//新手指引
	[HideInInspector]public NewPlayerGuide NewPlayerGuideManager;
	
	//障碍物列表
	[HideInInspector]public List<GameObject> AllBarrierList = new List<GameObject>();
	/// <summary>
	/// This is set in Awake, so Instance is null until this component has awoken, and a second
	/// GameManager would replace the first.
	/// </summary>
	private static GameManager m_GameManager;
	public ShopBackType GameShopBackType;
	[HideInInspector]public GameResusultInfo ResultInfo;
	
	//打爆僵尸次数
	public static int ZombieHitCount = 0;
	
	public static GameManager Instance{
		get{
			return m_GameManager;
		}
	}
	
	void Awake () {
		m_GameManager = this;
		//加载预设对象
		Pre_BoyZombie = Resources.Load("Zombie/Zombie_Boy") as GameObject;
		Pre_RobotZombie = Resources.Load("Zombie/Zombie_Robot") as GameObject;
		Pre_MaskZombie = Resources.Load("Zombie/Zombie_Mask") as GameObject;
		Pre_MediumZombie = Resources.Load("Zombie/Zombie_Medium") as GameObject;
		
		Pre_Bullet = Resources.Load("Bullet") as GameObject;
		Pre_SlipPrefab = Resources.Load("Effect/WheelSlip") as GameObject;
		Pre_Lightning = Resources.Load("Effect/Thunder") as GameObject;
		Pre_Barrier_Bus = Resources.Load("Barrier/Barrier_Bus") as GameObject;
		Pre_Barrier_Car = Resources.Load("Barrier/Barrier_Car") as GameObject;
		Pre_Barrier_Car2 = Resources.Load("Barrier/Barrier_Car2") as GameObject;
		Pre_Barrier_Crater = Resources.Load("Barrier/Barrier_Crater") as GameObject;
		Pre_Barrier_Oil = Resources.Load("Barrier/Barrier_Oilcan") as GameObject;
	
		//忽略道路大厅与障碍物的碰撞
		Physics.IgnoreLayerCollision (LayerMask.NameToLayer ("Barrier"), LayerMask.NameToLayer ("RoadHall"), true);
		// This call and the one above make the Barrier layer pass through the Road and RoadHall
		// layers instead of colliding with them.
		Physics.IgnoreLayerCollision (LayerMask.NameToLayer ("Barrier"), LayerMask.NameToLayer ("Road"), true);
		
		// Keeps the screen from dimming during play.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	void Start () {
		//注册玩家，送
		if (!PlayerPrefs.HasKey(GameNitrogenGiftKey))
		{
			// Runs on first launch only: the gift flag is written once and the nitrogen count is
			// set, not added, to 4.
			PlayerPrefsX.SetBoolArray(GameNitrogenGiftKey,new bool[]{true});
			SetNitrogenCount(4);
		}
		
		InitPlayerDefaultCoin();
		GameAudioManager.GUIBGMusicPlay();
	}
	
	/// <summary>
	/// 游戏初始化
	/// </summary>
	public void GameInit(){
		// This counter is static, so it is reset here at the start of each run rather than per
		// instance.
		ZombieHitCount = 0;
		//如果角色存在，销毁
		if(Player != null)
		{
			Destroy(Player);
			Player = null;
		}
		//初始化道路
		m_RoadManager.InitRoads();
		//恢复起始障碍物
		GlobalVariables.HasCreateFirstBarrier = false;
		//摄像机复位
		Camera.mainCamera.transform.position = new Vector3(0f,3.035f,0f);
		Camera.mainCamera.transform.rotation = Quaternion.identity;
	}
	
	/// <summary>
	/// 游戏开始
	/// </summary>
	public void GameStart(){
		
		//创建角色
		Player = InstantiatePlayer();
		//设置摄像机跟随
		CemaraFollow temp = Camera.main.GetComponent<CemaraFollow>();
		temp.isPositionX = true;
		temp.positionValue = 0f;
		temp.rotateYValue = 0.0f;
		temp.target = Player.transform;
		//GUI
		GameGUIManager.ShowPlaying();
		//加载背景音乐并播放
		GameAudioManager.GameBGMusicPlay();
		//开启新手指引
		if(!NewPlayerGuideManager){
			InstanceNewPlayerGuide();
		}
		NewPlayerGuideManager.gameObject.SetActiveRecursively(true);
	}
	
	/// <summary>
	/// 游戏暂停
	/// </summary>
	public void GamePause(){
		// A zero time scale freezes physics and scaled waits, including WaitForSeconds coroutines
		// such as the oil alarm and ShowGameResult's delay.
		Time.timeScale = 0f;
		GameGUIManager.ShowPause();
		GameAudioManager.EngineSource.Pause();
		if(NewPlayerGuideManager){
			NewPlayerGuideManager.gameObject.SetActiveRecursively(false);
		}
	}
	
	/// <summary>
	/// 游戏继续
	/// </summary>
	public void GameResume(){
		Time.timeScale = 1;
		GameGUIManager.ShowPlaying();
		// The engine resumes only when sound is on; otherwise it stays paused from GamePause.
		if(GameAudioManager.isSoundOn){
			GameAudioManager.EngineSource.Play();
			GameAudioManager.EngineSource.enabled = true;
		}
		if(NewPlayerGuideManager){
			NewPlayerGuideManager.gameObject.SetActiveRecursively(true);
		}
	}
	
	/// <summary>
	/// 显示游戏结果
	/// </summary>
	public IEnumerator ShowGameResult(int dis,int hit,float completePercent,float delayTime){
		// After delayTime, the score is 20 percent of the distance, floored, plus zombie hits. For
		// dis 1234 and hit 5, tempDis is 246 and total is 251; Score shows 1234M and 251 coins are
		// added. The best record is compared against the raw distance, not the total.
		yield return new WaitForSeconds(delayTime);
		//总游戏得分公式: 游戏跑的距离 * 0.2 + 打爆僵尸次数
		ResultInfo = new GameResusultInfo();
		int tempDis = Mathf.FloorToInt(dis * 0.2f);
		ResultInfo.Distance = tempDis.ToString();
		ResultInfo.ZombieHit = hit.ToString();
		int total = tempDis + hit;
		ResultInfo.Total = total.ToString();
		ResultInfo.Score = dis.ToString() + "M";
		//从本地读取现有的记录进行比较
		int record = GetPlayerBestRecord();
		if(dis > record){
			ResultInfo.BestRecord = dis.ToString() + "M";
			SetPlayerBestRecord(dis);
		}else{
			ResultInfo.BestRecord = record.ToString() + "M";
		}
		
		GameAudioManager.GUIBGMusicPlay();
		
		// Reads the stored coin count from PlayerPrefs, not GlobalVariables.PlayerCoin, and writes
		// the sum back.
		SetPlayerTotalCoin(GetPlayerTotalCoin() + total);
		
		GameAudioManager.EngineSource.Pause();
		// Index 4 is the result screen, the same one that ShowResult and CoinShopBack open.
		GameGUIManager.SetGUIEnable(4);
	}
	
	/// <summary>
	/// 游戏重新开始
	/// </summary>
	public void GameReStart(){
		// The time scale is restored first because restart, and ShowGarage below, can be reached
		// from the pause screen, where it is 0.
		Time.timeScale = 1;
		GameInit();
		GameStart();
	}
	
	/// <summary>
	/// 显示车库
	/// </summary>
	public void ShowGarage(){
		Time.timeScale = 1;
		GameInit();
		GameGUIManager.ShowShop();
		GameAudioManager.EngineSource.enabled = true;
		
		if(NewPlayerGuideManager){
			NewPlayerGuideManager.HideAllGuideObject();
		}
	}
	
	/// <summary>
	/// 显示打爆僵尸赞成就
	/// </summary>
	public void ShowZombieHitAhievement(int hit){
		// Index 6 is a popup made with CreateGUIPrefab, so it overlays the current screen instead
		// of replacing it; ShowBarrierHitAhievement does the same with index 7.
		GameObject temp = GameGUIManager.CreateGUIPrefab(6);
		HitAchievement hita = temp.GetComponent<HitAchievement>();
		temp.animation.Play();
		hita.HitCountLabel.text = "X" + hit.ToString();
	}
	
	public void ShowBarrierHitAhievement(int hit){
		GameObject temp = GameGUIManager.CreateGUIPrefab(7);
		HitAchievement hita = temp.GetComponent<HitAchievement>();
		temp.animation.Play();
		hita.HitCountLabel.text = "X" + hit.ToString();
	}
	
	public void GameExit () {
		Application.Quit();
	}
	
	public void GameRate () {
		Application.OpenURL("market://details?id=YOUR_PACKAGE_ID");
	}
	
	public void MoreGames () {
		Application.OpenURL("http://wapgame.189.cn/hd/yx?CAF=YOUR_CAF_ID");
	}
	
	private void Gift(){
		
	}
	
	/// <summary>
	/// 主界面去商店，按取消键返回主界面
	/// </summary>
	public void MainToShop()
	{
		// Each of the three entry points records its origin before opening the coin shop, so the
		// back key and CoinShopBack return to the right screen.
		GameShopBackType = ShopBackType.MainToShop;
		GameGUIManager.ShowBuyCoinGUI();
	}
	/// <summary>
	/// 车库去商店，按取消键返回车库
	/// </summary>
	public void GarageToShop()
	{
		GameShopBackType = ShopBackType.GarageToShop;
		GameGUIManager.ShowBuyCoinGUI();
	}
	/// <summary>
	/// 结果界面去商店，按取消键返回结果界面
	/// </summary>
	public void ResultToShop()
	{
		GameShopBackType = ShopBackType.ResultToShop;
		GameGUIManager.ShowBuyCoinGUI();
	}
	
	/// <summary>
	/// 根据进入商店的不同路线，返回不同的场景
	/// </summary>
	public void CoinShopBack()
	{
		// A value matching none of the branches leaves the coin shop on screen.
		if (GameShopBackType == ShopBackType.MainToShop)
		{
			GameGUIManager.ShowStart();
		}
		else if (GameShopBackType == ShopBackType.GarageToShop)
		{
			GameGUIManager.ShowShop();
		}
		else if (GameShopBackType == ShopBackType.ResultToShop)
		{
			GameGUIManager.SetGUIEnable(4);
		}
	}
	
	public GameObject InstantiatePlayer(){
		// The car index defaults to 0 when no selection is stored, and it indexes AllPlayers
		// directly.
		int playerId = 0;
		
		if (PlayerPrefs.HasKey (GlobalVariables.CarSelectedID)) {
			playerId = PlayerPrefsX.GetIntArray (GlobalVariables.CarSelectedID)[0];
		}
		GameObject go = Instantiate(AllPlayers[playerId]) as GameObject;
		go.name = "PlayerCar";
		//加载道具特性
		CarManager cm = go.GetComponent<CarManager>();
		//油箱
		PropInit petrolTankItem = GetProp(PropType.油箱);
		// Each GetProp call returns null when that prop is not owned, and the car then keeps its
		// prefab values for it.
		if(petrolTankItem != null){
			cm.MaxHP = petrolTankItem.Time;
		}
		//引擎
		PropInit motorItem = GetProp(PropType.引擎);
		if(motorItem != null){
			// Engine and tire each add a percentage of the current torque, so they compound: 100
			// with 10 and then 20 gives 110, then 132.
			cm.MaxTorque += cm.MaxTorque * motorItem.Time / 100f;
		}
		//枪
		PropInit gunItem = GetProp(PropType.枪);
		if(gunItem != null){
			cm.BulletCount = gunItem.Time;
			// Gun and thruster prefabs are loaded from the path GetProp built, parented at the
			// car's mount point and rotated 270 degrees about X.
			GameObject tempGun = Instantiate(Resources.Load(gunItem.PrefabName)) as GameObject;
			tempGun.transform.parent = cm.Gun_Parent;
			tempGun.transform.localPosition = Vector3.zero;
			tempGun.transform.localRotation = Quaternion.Euler(new Vector3(270f,0,0));
			tempGun.transform.localScale = Vector3.one;
		}
		//轮胎
		PropInit tireItem = GetProp(PropType.车轮);
		if(tireItem != null){
			cm.MaxTorque += cm.MaxTorque * tireItem.Time / 100f;
			cm.SetWheelTireTexture(Resources.Load(tireItem.PrefabName) as Texture);
		}
		//推进器
		PropInit nitrogenItem = GetProp(PropType.推进器);
		if(nitrogenItem != null){
			cm.MaxNitrogenValue = nitrogenItem.Time;
			GameObject tempNitrogen = Instantiate(Resources.Load(nitrogenItem.PrefabName)) as GameObject;
			cm.NitrogenManager = tempNitrogen.GetComponent<Nitrogen>();
			tempNitrogen.transform.parent = cm.Tuijin_Parent;
			tempNitrogen.transform.localPosition = Vector3.zero;
			tempNitrogen.transform.localRotation = Quaternion.Euler(new Vector3(270f,0,0));
			tempNitrogen.transform.localScale = Vector3.one;
		}
		
		return go;
	}
	
	/// <summary>
	/// 游戏初始化，玩家第一次进入游戏初始化玩家拥有的金币数
	/// </summary>
	public void InitPlayerDefaultCoin()
	{
		// Saved prefs take precedence; the XML default is used only when no coin value has ever
		// been saved.
		if (PlayerPrefs.HasKey(PlayerCoinKey))
		{
			int coin = PlayerPrefsX.GetIntArray(PlayerCoinKey)[0];
			//添加静态全局参数，表示玩家拥有的总金额
			GlobalVariables.PlayerCoin = coin;
		}
		else
		{
			//读取XML设置玩家默认金额
			TextAsset textAsset = (TextAsset)Resources.Load("XML/DefaultPlayerConfig",typeof(TextAsset));
			try
			{
				XmlDocument xDoc = new XmlDocument();
				// A null resolver keeps XmlDocument from fetching external DTDs or entities.
				xDoc.XmlResolver = null;
				xDoc.LoadXml(textAsset.text);
				
				// Every child element sets the coin value, so with several children the last one
				// wins; any exception is logged and ends the loop.
				foreach (XmlElement xele in xDoc.DocumentElement)
				{
					int defaultCoin = int.Parse(xele.Attributes["defaultCoin"].Value);
					//添加静态全局参数，表示玩家拥有的总金额
					GlobalVariables.PlayerCoin = defaultCoin;
					PlayerPrefsX.SetIntArray(PlayerCoinKey,new int[]{defaultCoin});
				}
			}
			catch (System.Exception e)
			{
				Debug.Log(e.Message);
			}
		}
	}
	
	/// <summary>
	/// 玩家获取当前拥有的总金额
	/// </summary>
	/// <returns>
	/// The player total coin.
	/// </returns>
	public int GetPlayerTotalCoin()
	{
		// Returns 0 until a coin value has been saved.
		int temp = 0;
		if (PlayerPrefs.HasKey(PlayerCoinKey))
		{
			temp = PlayerPrefsX.GetIntArray(PlayerCoinKey)[0];
		}
		return temp;
	}
	/// <summary>
	/// 玩家完成游戏后，金额增加，或者玩家在游戏购买道具消耗金额时调用
	/// </summary>
	/// <param name='coin'>
	/// 色子数. 如果金额增加，则传总数，如果消耗则消费后的数量
	/// </param>
	public void SetPlayerTotalCoin(int coin)
	{
		// Overwrites the stored value, so callers pass the new total, not a change.
		PlayerPrefsX.SetIntArray(PlayerCoinKey,new int[]{coin});
	}
	
	/// <summary>
	/// 构造道具
	/// </summary>
	public List<Prop> GetPropsConfig(string xml)
	{
		// Loads XML/ plus the given name and makes one Prop per child element. The time, default
		// and price attributes are split on '|' and the first Level entries are kept, so level 3
		// with time 10|20|30|40 gives {10,20,30}. Each list needs at least Level entries.
		List<Prop> propsItems = new List<Prop>();
		TextAsset textAsset = (TextAsset)Resources.Load("XML/"+xml,typeof(TextAsset));
		
		XmlDocument xDoc = new XmlDocument();
		xDoc.XmlResolver = null;
		xDoc.LoadXml(textAsset.text);
		
		foreach (XmlElement xele in xDoc.DocumentElement)
		{
			Prop item = new Prop();
            item.Name = xele.Attributes["name"].Value;
			item.Level = int.Parse(xele.Attributes["level"].Value);
			string[] timeTemp = xele.Attributes["time"].Value.Split('|');
			item.Time = new int[item.Level];
			for (int i = 0; i < item.Level; i++)
			{
				item.Time[i] = int.Parse(timeTemp[i]);
			}
			
			string[] defaultValueTemp = xele.Attributes["default"].Value.Split('|');
			item.DefaultValue = new int[item.Level];
			for (int i = 0; i < item.Level; i++)
			{
				item.DefaultValue[i] = int.Parse(defaultValueTemp[i]);
			}
			
			string[] priceTemp = xele.Attributes["price"].Value.Split('|');
			item.Price = new int[item.Level];
			for (int i = 0; i < item.Level; i++)
			{
				item.Price[i] = int.Parse(priceTemp[i]);
			}
			
			propsItems.Add(item);
		}
		
		return propsItems;
	}
	
	/// <summary>
	/// 车价格
	/// </summary>
	public List<int> GetCarPrice(string xml)
	{
		List<int> carPrices = new List<int>();
		TextAsset textAsset = (TextAsset)Resources.Load("XML/"+xml,typeof(TextAsset));
		
		XmlDocument xDoc = new XmlDocument();
		xDoc.XmlResolver = null;
		xDoc.LoadXml(textAsset.text);
		
		foreach (XmlElement xele in xDoc.DocumentElement)
		{
			string[] priceTemp = xele.Attributes["price"].Value.Split('|');
			// Takes exactly the first four prices of each element and appends them, so two
			// elements give eight prices in order.
			for (int i = 0; i < 4; i++)
			{
				carPrices.Add(int.Parse(priceTemp[i]));
			}
		}
		
		return carPrices;
	}
	
	/// <summary>
	/// 反馈当前道具
	/// </summary>
	/// <returns>
	/// The prop.
	/// </returns>
	public PropInit GetProp(PropType type){
		// Reparses Props plus the selected car id on every call, and returns null when no level is
		// stored for that prop and car. The prop's int value indexes both PropKey and
		// GamePropConfig, so both must follow PropType order. Stored levels are 1-based: level 2
		// reads Time[1] and DefaultValue[1], while 0 stays at index 0. For car 1 with gun level 2
		// the path is Props/Car1_Gun_2, and for a tire it is Props/Car1_luntai2; 油箱 and 引擎 get an
		// empty path.
		int carId = 0;
		
		if (PlayerPrefs.HasKey (GlobalVariables.CarSelectedID)) {
			carId = PlayerPrefsX.GetIntArray (GlobalVariables.CarSelectedID)[0];
		}
		GamePropConfig = GetPropsConfig("Props" + carId);
		
		PropInit propInit = new PropInit();
		int propOwnedLevel = 0;
		int propType = (int)type;
		if(PlayerPrefs.HasKey(m_GameManager.PropKey[propType] + carId)){
			//道具级别
			propOwnedLevel = PlayerPrefsX.GetIntArray(m_GameManager.PropKey[propType] + carId)[0];
		}
		else
		{
			//道具级别未被记录，表示玩家未拥有该道具
			return null;
		}
		
		string propName = string.Empty;          //要返回的类型
		
		switch(type)
		{
		case PropType.油箱:
			break;
		case PropType.引擎:
			break;
		case PropType.枪:
			propName = "Props/Car" + carId + "_Gun_" + propOwnedLevel;
			break;
		case PropType.车轮:
			propName = "Props/Car" + carId + "_luntai" + propOwnedLevel;
			break;
		case PropType.推进器:
			propName = "Props/Car" + carId + "_Tuijin_" + propOwnedLevel;
			break;
		}
		
		propInit.PrefabName = propName;
		//拥有的道具级别减1，才能对应得上后面的数组下标，比如1级为[0]
		if(propOwnedLevel > 0)
			propOwnedLevel --;
		//取出道具XML信息中的对应级别信息
		propInit.Time = GamePropConfig[propType].Time[propOwnedLevel];
		propInit.DefaultValue = GamePropConfig[propType].DefaultValue[propOwnedLevel];
		return propInit;
	}

	/// <summary>
	/// 设定游戏的次数
	/// </summary>
	public void SetGameResultCount()
	{
		// Only advances an existing count, wrapping past 20 back to 1, so 20 becomes 1; with no
		// saved count it writes nothing.
		int count = 0;
		if (PlayerPrefs.HasKey(GlobalVariables.GameResultCount))
		{
			count = PlayerPrefsX.GetIntArray(GlobalVariables.GameResultCount)[0];
			count++;
			if (count > 20)
			{
				count = 1;
			}
			PlayerPrefsX.SetIntArray(GlobalVariables.GameResultCount,new int[]{count});
		}
	}

	/// <summary>
	/// 获得游戏的次数
	/// </summary>
	public int GetGameResultCount()
	{
		int temp = 0;
		if (PlayerPrefs.HasKey(GlobalVariables.GameResultCount))
		{
			temp = PlayerPrefsX.GetIntArray(GlobalVariables.GameResultCount)[0];
		}
		return temp;
	}
	
	public int GetPlayerBestRecord()
	{
		int temp = 0;
		if (PlayerPrefs.HasKey(GlobalVariables.PlayerBestRecord))
		{
			temp = PlayerPrefsX.GetIntArray(GlobalVariables.PlayerBestRecord)[0];
		}
		return temp;
	}
	
	public void SetPlayerBestRecord(int record)
	{
		PlayerPrefsX.SetIntArray(GlobalVariables.PlayerBestRecord,new int[]{record});
	}
	
	/// <summary>
	/// 实例化新手指引界面
	/// </summary>
	public void InstanceNewPlayerGuide(){
		// Parented under this component's GUIParent rather than created through SetGUIEnable, so
		// screen switches do not destroy it.
		GameObject temp = Instantiate(GameGUIManager.GUIObjects[8]) as GameObject;
		temp.name = GameGUIManager.GUIObjects[8].name;
		
		temp.transform.parent = GUIParent;
		temp.transform.localPosition = Vector3.zero;
		temp.transform.localScale = Vector3.one;
		NewPlayerGuideManager = temp.GetComponent<NewPlayerGuide>();
	}
	
	/// <summary>
	/// Adds one to the saved play count, starting from 0 when none is stored.
	/// </summary>
	private void GamePlayTimeCount(){
		int playTimeCount = GetGamePlayTimeCount();
		playTimeCount ++;
		PlayerPrefsX.SetIntArray(PlayerGamePlayCountKey,new int[]{playTimeCount});
	}
	
	private int GetGamePlayTimeCount(){
		int temp = 0;
		if(PlayerPrefs.HasKey(PlayerGamePlayCountKey))
		{
			temp = PlayerPrefsX.GetIntArray(PlayerGamePlayCountKey)[0];
		}
		return temp;
	}
	
	//氮气次数
	public int GetNitrogenCount(){
		int temp = 0;
		if(PlayerPrefs.HasKey(GameNitrogenKey))
		{
			temp = PlayerPrefsX.GetIntArray(GameNitrogenKey)[0];
		}
		return temp;
	}
	
	public void SetNitrogenCount(int count){
		PlayerPrefsX.SetIntArray(GameNitrogenKey,new int[]{count});
	}
	
	/// <summary>
	/// Clamps at zero but still writes the value, so the key exists afterwards.
	/// </summary>
	public void MinusNitrogen(){
		int temp = GetNitrogenCount();
		if(temp > 0){
			temp--;
		}
		SetNitrogenCount(temp);
	}
	
}
