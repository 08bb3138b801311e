/*
 * Drives the car shop screen, where a row of four display cars slides along x in steps of 3 units.
 * The selected car, which cars are bought and each car's prop levels are stored in PlayerPrefs as
 * one-element PlayerPrefsX int or bool arrays. Awake caches the GameManager, the display object
 * and the buy dialog, and Start restores the saved car and redraws everything. Car switching and
 * purchases save their change first, then redraw through CarInfoInit and PropInfoInit, which read
 * those keys back. Prop levels also change the display car by swapping wheel textures or loading
 * prop models under mount points.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShopManager : MonoBehaviour {

    private GameManager m_GameManager;
    private GameObject CarShow;

    /// <summary>
    /// X positions of CarSelectParent where a slide starts and ends; car n sits at x = -3n, so car
    /// 2 is at -6.
    /// </summary>
    private float CurrentPos;
    private float TargetPos;
    private GameObject CarSelectParent;
    /// <summary>
    /// Selected car, 0 to 3, saved under GlobalVariables.CarSelectedID as a one-element int array.
    /// </summary>
    private int CurrentCarID;

    [SerializeField]
    private UILabel PlayerCoinLabel;
    public UILabel[] PropPriceLabel;
    public UISlider[] PropLevelSlider;
    public UISprite CarName;
    public UILabel NitrogenCountLabel;
    

    //购买小车提示GUI

    private BuyCarGUI m_BuyCarGUI;

    //车辆价格
    List<int> CarPrice;
    public GameObject Button_Start;
    public GameObject Button_EnStart;
    public Transform ShopBG;
    private CarShow m_CarShow;
    
    /// <summary>
    /// Runs before OnEnable, so CarShow is already set when OnEnable shows it.
    /// </summary>
    void Awake()
    {
        m_GameManager = Camera.main.GetComponent<GameManager>();
        CarShow = m_GameManager.CarShow;
        m_BuyCarGUI = GameObject.Find("ZBox_UI").GetComponent<BuyCarGUI>();
    }

    void Start()
    {
        CarSelectParent = m_GameManager.CarShow.transform.FindChild("Car").gameObject;
        m_CarShow = m_GameManager.CarShow.GetComponent<CarShow>();
        //读取选中的车
        if (PlayerPrefs.HasKey(GlobalVariables.CarSelectedID))
        {
            // Only the first element is used; without the key the id stays 0.
            CurrentCarID = PlayerPrefsX.GetIntArray(GlobalVariables.CarSelectedID)[0];
        }
        // Indexed by car id in CarInfoInit and BuyCarAction.
        CarPrice = m_GameManager.GetCarPrice("CarPrice");

        InitCarStatus();
        CarInfoInit();
        PropInfoInit();
        UpdatePlayerCoinShow(m_GameManager.GetPlayerTotalCoin());
    }


    private void InitCarStatus()
    {
        // Skips unless the row already sits within 0.1 of TargetPos; TargetPos starts at 0, so
        // from Start this goes on only when the row is near x = 0.
        if (Mathf.Abs(TargetPos - CarSelectParent.transform.localPosition.x) > 0.1f)
        {
            return;
        }
        TargetPos = CurrentCarID * -3;
        // Snaps without a tween, so the shop opens on the saved car.
        CarSelectParent.transform.localPosition = new Vector3(CurrentCarID * -3, 0, 0);

        InitCarCollider();
    }

    private void Slide()
    {
        CurrentPos = CarSelectParent.transform.localPosition.x;
        // Stops any running value tween first, so a quick second press does not leave two tweens
        // writing the position.
        iTween.Stop(this.gameObject, "value");
        // iTween calls ApplySlide with the eased x each frame for 0.8 seconds, for example from 0
        // to -3 when moving from car 0 to car 1.
        iTween.ValueTo(this.gameObject, iTween.Hash("time", 0.8f, "from", CurrentPos, "to", TargetPos, "easetype", iTween.EaseType.easeInOutExpo, "onupdate", "ApplySlide"));
    }

    private void ApplySlide(float position)
    {
        CarSelectParent.transform.localPosition = new Vector3(position, 0, 0);
    }

    private void PreviousCar()
    {
        // Stops at car 0; the new choice is saved at once, so it is kept after leaving the shop.
        if (CurrentCarID >= 1)
        {
            CurrentCarID -= 1;
            PlayerPrefsX.SetIntArray(GlobalVariables.CarSelectedID, new int[] { CurrentCarID });
            TargetPos = -3 * CurrentCarID;

            Slide();
            CarInfoInit();
            PropInfoInit();
            InitCarCollider();
        }
    }

    private void NextCar()
    {
        // The upper bound 3 matches the four colliders toggled in InitCarCollider.
        if (CurrentCarID < 3)
        {
            CurrentCarID += 1;
            PlayerPrefsX.SetIntArray(GlobalVariables.CarSelectedID, new int[] { CurrentCarID });
            TargetPos = -3 * CurrentCarID;

            Slide();
            CarInfoInit();
            PropInfoInit();
            InitCarCollider();
        }
    }

    private void InitCarCollider()
    {
        // Only the current car's rotate collider stays enabled; CarRotateColliders needs at least
        // four entries.
        for (int i = 0; i < 4; i++)
        {
            m_CarShow.CarRotateColliders[i].enabled = false;
        }
        m_CarShow.CarRotateColliders[CurrentCarID].enabled = true;
    }

    //显示车的基本信息
    public void CarInfoInit()
    {
        //初始化BAS小车的属性，让其为ture，默认已解锁
        PlayerPrefsX.SetBoolArray(m_GameManager.PropKey[0] + 0 + "Buy", new bool[] { true });

        // Car 0 passes without the key, since the line above rewrites it on every call. Other cars
        // need PropKey[0] + id + "Buy", which BuyCarAction and BuyCarSuccess write. An unbought
        // car shows the buy dialog with its price and swaps Button_Start for Button_EnStart.
        if (CurrentCarID == 0 || PlayerPrefs.HasKey(m_GameManager.PropKey[0] + CurrentCarID + "Buy"))
        {
            m_BuyCarGUI.BuyGUI.SetActiveRecursively(false);
            Button_Start.SetActiveRecursively(true);
            Button_EnStart.SetActiveRecursively(false);

        }
        else
        {            
            m_BuyCarGUI.BuyGUI.SetActiveRecursively(true);
            m_BuyCarGUI.NotEmoughMoney.SetActiveRecursively(false);
            Button_Start.SetActiveRecursively(false);
            Button_EnStart.SetActiveRecursively(true);
            m_BuyCarGUI.PriceLabel.text = string.Empty + CarPrice[CurrentCarID];
        }
        // Sprite names are one-based: car 2 gives UI_CarName_03.
        CarName.spriteName = "UI_CarName_0" + (CurrentCarID + 1);
       
    }

    //显示车的属性
    public void PropInfoInit()
    {

        // Seeds defaults: props 0 and 1 start at level 1 and prop 2 at level 3. So only props 3
        // and 4 can reach the else branch below with level 0.
        if (!PlayerPrefs.HasKey(m_GameManager.PropKey[0] + CurrentCarID))
            PlayerPrefsX.SetIntArray(m_GameManager.PropKey[0] + CurrentCarID, new int[] { 1 });
        if (!PlayerPrefs.HasKey(m_GameManager.PropKey[1] + CurrentCarID))
            PlayerPrefsX.SetIntArray(m_GameManager.PropKey[1] + CurrentCarID, new int[] { 1 });

        if (!PlayerPrefs.HasKey(m_GameManager.PropKey[2] + CurrentCarID))
            PlayerPrefsX.SetIntArray(m_GameManager.PropKey[2] + CurrentCarID, new int[] { 3 });

        string str = "Props" +CurrentCarID;
        // BuyNormalPropsAction uses this same config, so purchases follow the car last loaded
        // here.
        m_GameManager.GamePropConfig = m_GameManager.GetPropsConfig(str);

        for (int i = 0; i < 5; i++)
        {
            //Level默认等级
            int Level = 0;
            //Coin的价格
            int Coin = 0;
            //判断有无数据
            if (PlayerPrefs.HasKey(m_GameManager.PropKey[i] + CurrentCarID))
            {
                //level获取其当前等级
                Level = PlayerPrefsX.GetIntArray(m_GameManager.PropKey[i] + CurrentCarID)[0];
                //if条件成立Coin获取其下一等级升级所需费用

                if (Level < m_GameManager.GamePropConfig[i].Level)
                {
                    // At the config's max level Coin stays 0, which SetPropStatus shows as Max.
                    Coin = m_GameManager.GamePropConfig[i].Price[Level];
                }
            }
            else
            {
                //if条件不成立Coin为当前最低等级所需费用
                Coin = m_GameManager.GamePropConfig[i].Price[0];
            }

            //用于计算slider的进度，每升一级进度增加 1 / Level
            float value = (1 / (float)m_GameManager.GamePropConfig[i].Level);
            // The slider is level over max level: with max 3 and level 2 it is about 0.67.
            SetPropStatus(i, value * Level, Coin, Level);
            // Level 0 draws nothing; see LoadProp.
            LoadProp(i, Level);
        }
       
    }
    
    //Slider价格设定
    public void SetPropStatus(int propID, float sliderValue, int coin, int level)
    {
        // Prop 2 gets no slider or price here; its label shows the nitrogen count instead.
        if (propID == 2)
        {
            NitrogenCountLabel.text = string.Empty + m_GameManager.GetNitrogenCount();
        }
        else
        {
            PropLevelSlider[propID].sliderValue = sliderValue;
            // The cap of 3 is fixed here, apart from the config's Level.
            if (coin <= 0 || level >= 3)
            {
                PropPriceLabel[propID].text = "Max";
            }
            else
            {
                PropPriceLabel[propID].text = string.Empty + coin;
            }
        }
    }

    //售卖车辆的方法
    private void BuyCarAction()
    {
        //获取玩家当前总资金
        int Coin = m_GameManager.GetPlayerTotalCoin();
        // The price is taken from the stored total, then the car is marked bought and both panels
        // are redrawn.
        if (Coin >= CarPrice[CurrentCarID])
        {
            Coin -= CarPrice[CurrentCarID];
            m_GameManager.SetPlayerTotalCoin(Coin);
            UpdatePlayerCoinShow(Coin);
            PlayerPrefsX.SetBoolArray(m_GameManager.PropKey[0] + CurrentCarID + "Buy", new bool[] { true });
            
            CarInfoInit();
            PropInfoInit();
        }
        else {
            StartCoroutine(m_BuyCarGUI.IEShowNotEnoughMoney());
            return;
        }
    }

    /// <summary>
    /// Marks the current car bought without touching coins, then redraws like BuyCarAction.
    /// </summary>
    public void BuyCarSuccess() {
        PlayerPrefsX.SetBoolArray(m_GameManager.PropKey[0] + CurrentCarID + "Buy", new bool[] { true });
        CarInfoInit();
        PropInfoInit();
    }
    

    //购买普通道具的方法
    public void BuyNormalPropsAction(int propID)
    {

        // Props can only be bought for a car already marked bought; car 0's key comes from
        // CarInfoInit.
        if (!PlayerPrefs.HasKey(m_GameManager.PropKey[0] + CurrentCarID + "Buy"))
        {
            return;
        }
        bool upgrade = false;
        int Level = 0;
        if (PlayerPrefs.HasKey(m_GameManager.PropKey[propID] + CurrentCarID))
        {
            Level = PlayerPrefsX.GetIntArray(m_GameManager.PropKey[propID] + CurrentCarID)[0];
        }
        // Level 3 is a fixed cap, checked before any price lookup.
        if (Level >= 3)
        {
            return;
        }
        int currentCoin = 0;
        // Without the coin key the player counts as having 0 coins.
        if (PlayerPrefs.HasKey(m_GameManager.PlayerCoinKey))
        {
            currentCoin = m_GameManager.GetPlayerTotalCoin();
        }

        // Price of the next level: at level 1 this is Price[1].
        int Coin = m_GameManager.GamePropConfig[propID].Price[Level];

        //如果资金不足，操作无效
        if (currentCoin < Coin)
        {
            StartCoroutine(m_BuyCarGUI.IEShowNotEnoughMoney());
            return;
        }

        // Reads the same key again and increments only while below the config's max level.
        if (PlayerPrefs.HasKey(m_GameManager.PropKey[propID] + CurrentCarID))
        {
            Level = PlayerPrefsX.GetIntArray(m_GameManager.PropKey[propID] + CurrentCarID)[0];

            Debug.LogWarning("level" + Level + " ///" + m_GameManager.GamePropConfig[propID].Level);
            if (Level < m_GameManager.GamePropConfig[propID].Level && currentCoin >= Coin)
            {
                Level += 1;
                upgrade = true;
            }
        }
        else 
        {
            // No stored level means a first purchase: it sets level 1 at Price[0].
            Coin = m_GameManager.GamePropConfig[propID].Price[Level];
            upgrade = true;
            Level = 1;
        }

        //保存当前状态
        PlayerPrefsX.SetIntArray(m_GameManager.PropKey[propID] + CurrentCarID, new int[] { Level });

        //如果成功购买，处理资金
        if (upgrade && currentCoin >= Coin)
        {
            // The level is saved before the coins are taken. Example: with 500 coins, going from
            // level 1 to 2 at Price[1] = 200 leaves 300, which is saved and shown.
            currentCoin -= Coin;
            m_GameManager.SetPlayerTotalCoin(currentCoin);
            UpdatePlayerCoinShow(currentCoin);
        }
        // Below max, shows the next level's price. At max, pins the slider to 1 and passes the
        // last price; SetPropStatus shows Max only if the level is 3 or that price is not
        // positive.
        if (Level < m_GameManager.GamePropConfig[propID].Level)
        {

            Coin = m_GameManager.GamePropConfig[propID].Price[Level];

            float value = (1 / (float)m_GameManager.GamePropConfig[propID].Level);
            SetPropStatus(propID, value * Level, Coin, Level);
        }
        else {
            int lastLevelIndex = m_GameManager.GamePropConfig[propID].Level - 1;
            Coin = m_GameManager.GamePropConfig[propID].Price[lastLevelIndex];
            SetPropStatus(propID, 1, Coin, Level);
        
        }


        

        // Refreshes the display model for the new level.
        LoadProp(propID, Level);
        
    }

    //购买道具的方法
    //油箱
    private void PropBuyAction0()
    {
        BuyNormalPropsAction(0);
    }
    //车轮
    private void PropBuyAction1()
    {
        BuyNormalPropsAction(1);
    }

    //氮气
    private void PropBuyAction2()
    {
        // Prop 2 is not bought with coins here; it hands off to GameManager.GarageToShop and
        // MobileMmPayManager.
        m_GameManager.GarageToShop();

        MobileMmPayManager.Instance.ShowBuyNTwoO();
    }
    //引擎
    private void PropBuyAction3()
    {
        BuyNormalPropsAction(3);
    }
    //武器
    private void PropBuyAction4()
    {
        BuyNormalPropsAction(4);
    }

    private void LoadProp(int propID, int level)
    {
        // Level 0 means the prop is not owned, so nothing is shown.
        if (level <= 0)
        {
            return;
        }
        PropType Type = (PropType)propID;
        int ID = CurrentCarID;
        // Props 0 and 3 have no model; prop 1 swaps wheel textures, and props 2 and 4 load models.
        switch (Type)
        {
            case PropType.油箱:
                break;
            case PropType.车轮:
                SetWheelRender(m_CarShow.CarProps[ID].WheelRenders, ID, level);
                break;
            case PropType.推进器:
                SetPropObject(m_CarShow.CarProps[ID].TunjinParent, ID, "Tuijin", level);
                break;
            case PropType.引擎:
                break;
            case PropType.枪:
                SetPropObject(m_CarShow.CarProps[ID].GunParent, ID, "Gun", level);
                break;
        }
    }

    private void SetPropObject(Transform parent, int id, string part,int level)
    {
        UninstallChildren(parent);
        
        // For car 1, part Gun and level 2, the path is Props/Car1_Gun_2.
        GameObject Prop = Instantiate(Resources.Load("Props/Car" + id + "_" + part + "_" + level)) as GameObject;
        Gun propGun = Prop.GetComponent<Gun>();
        // Strips any Gun component, so the shop copy carries no Gun behaviour.
        if (propGun) 
            Destroy(propGun);
        Prop.transform.parent = parent;
        Prop.transform.localPosition = Vector3.zero;
        Prop.transform.localScale = Vector3.one;
        // Position and scale are reset relative to the mount point, with a -90 degree X rotation.
        Prop.transform.localRotation = Quaternion.Euler(new Vector3(-90, 0, 0));
    }

    private void SetWheelRender(Renderer[] renders, int id, int level)
    {
        // Car 0 at level 3 loads Props/Car0_luntai3; the same texture goes on every wheel
        // renderer.
        Texture texture = Resources.Load("Props/Car" + id + "_luntai" + level) as Texture;
        foreach (Renderer render in renders)
        {
            // Using .material gives each renderer its own material instance, so the shared
            // material is left unchanged.
            render.material.mainTexture = texture;
        }
    }

    protected void UninstallChildren(Transform tempObject)
    {
        if (tempObject == null)
            return;

        // Any exception during removal is swallowed, and whatever was not yet destroyed stays.
        try
        {
            // The result includes tempObject itself, which the name check skips; a child with the
            // same name is also kept. This overload does not return inactive children.
            Transform[] Children = tempObject.GetComponentsInChildren<Transform>();
            foreach (Transform child in Children)
            {
                if (child.gameObject.name != tempObject.name)
                {
                    // Destroy is deferred to the end of the frame, so the new prop is attached
                    // while the old one still exists.
                    Destroy(child.gameObject);
                }
            }
        }
        catch (System.Exception)
        {
        
        }

    }
    
    //用于改变UI显示的玩家总金额
    public void UpdatePlayerCoinShow(int coin)
    {
        PlayerCoinLabel.text = string.Empty + coin;
    }

    public void UpdateNitrogenCountShow(int nt)
    {
        NitrogenCountLabel.text = string.Empty + nt;
    }

    void OnEnable()
    {
        // Shows the car display together with the shop.
        CarShow.SetActiveRecursively(true);
    }

    void OnDisable()
    {
        // These checks cover teardown, when Unity may already have destroyed these objects.
        if (CarShow)
        {
            CarShow.SetActiveRecursively(false);
        }
        if (m_BuyCarGUI)
        {
            if (m_BuyCarGUI.BuyGUI)
            {
                m_BuyCarGUI.BuyGUI.SetActiveRecursively(false);
            }
            if (m_BuyCarGUI.Button_Buy)
            {
                m_BuyCarGUI.Button_Buy.SetActiveRecursively(false);
            }

        }
    }
    
}
