using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;

public class GameFacadeManager : MonoBehaviour
{

    public const float speedTime = 2.5f;
    public const float speedDriftTime = 1.0f;
    public const float speedBoardTime = 1.5f;
    public const float speedKaichangTime = 5f;
    public const float speedAdd = 1.6f;
    public const float speedDriftAdd = 1.4f;
    public const float speedBoardAdd = 1.6f;
    public const float speedKaichangAdd = 1.1f;
    public const int pvpLap = 1;
    public static bool isDebugTest = false;
    public int loadContentV = 0;
#region singlen
    public bool isYellow = false;
    public int first = 0;//0=first。
    public static bool isText = false;
    private bool isBack = false;
	public PopBase currPopUI;
    public UIButton pressBtn;
    public static int LEVELNUM = 6;
    public static bool isCarport;
    public int cardstatus = -1;
    public bool isTouch = true;
    public bool isShark = true;
    private static GameFacadeManager mInstance;
    public static bool isOrderHit = false;
    #endregion singlen


    #region  屏蔽安卓支付  自家支付  0:付费成功 1:付费失败
    [System.NonSerialized]
    public int hazyControlStatus = 0;
    [System.NonSerialized]
    public bool isControlOpenLibao = false;
    [System.NonSerialized]
    public int controlLibaoReplaceStatus = 0;
    [System.NonSerialized]
    public bool isFinalMatchPopLibao = false;
    private AsyncOperation theAsync;
    #endregion

    #region zijia shanghcneg 敌手秒杀令

    public bool isPvpPower = false;

    #endregion


    private bool isCloseAudio = false;
    [System.NonSerialized]
    public static int shijiaStatus = -1;
    public static int shijiaFailIndex = 0;
    public static int shijiaSucessIndex = 0;
    [System.NonSerialized]
    public static int GLOBAL_TIP_MSKPANEL_DEPTH = 520;
    private bool isCloseYinxiao = false;
    private bool isCloseEngineSound = false;
    private bool isLoad = false;
    public bool isTehui = false;

    //------------状态机-------------------
    public GameState lastState;
    public GameState currState;

    public GameState currUI;
    public GameState lastUI;
    //技能声明
    public bool skillSq1;
    public bool skillSq2;
    public bool skillSq3;
    //加速声明 后期声明出状态

    public bool addSpeed;
    //pvp声明
    public static bool isPVP = false;
    public bool isConnect;
    public int days;

    public List<GameState> stateList = new List<GameState>();

    //0，1为彩色，2为灰色
    public int pvpskill1 = 1;
    public int pvpskill2 = 1;
    public int pvpskill3 = 1;

    public int confirmTehui = 1;
    public string pvpPlayer = string.Empty;

    public static GameFacadeManager Instance
    {
        get { return mInstance; }
    }

    public void enterGuide()
    {
        TaskManager.Instance.taskExec = new TaskManager.TaskMethod(TaskManager.Instance.newGuide);
    }

    void Awake()
    {
        if (mInstance == null)
        {
            mInstance = this;
        }
    }

    #region s
    public int tv_amount
    {
        get { return PlayerPrefs.GetInt("tv_amount_str"); }
        set { PlayerPrefs.SetInt("tv_amount_str", value); }
    }
    public bool IsCloseAudio
    {
        get
        {
            int s = PlayerPrefs.GetInt("IsCloseAudio");
            if (s == 0)
            {
                isCloseAudio = false;
            }
            else
            {
                isCloseAudio = true;
            }
            return isCloseAudio;
        }
        set
        {

            isCloseAudio = value;
            if (isCloseAudio)
            {
                PlayerPrefs.SetInt("IsCloseAudio", 1);
                SoundController.instance.stopALlMusic();
            }
            else
            {
                PlayerPrefs.SetInt("IsCloseAudio", 0);
            }

        }
    }
    public bool IsCloseYinxiao
    {
        get
        {
            int s = PlayerPrefs.GetInt("IsCloseYinxiao");
            if (s == 1)
            {
                IsCloseYinxiao = true;
            }
            else
            {
                IsCloseYinxiao = false;
            }
            return isCloseYinxiao;
        }
        set
        {

            isCloseYinxiao = value;
            if (isCloseYinxiao)
            {
                PlayerPrefs.SetInt("IsCloseYinxiao", 1);
            }
            else
            {
                PlayerPrefs.SetInt("IsCloseYinxiao", 0);
            }

        }
    }

    public bool IsCloseEngineSound
    {
        get { return isCloseEngineSound; }
        set { isCloseEngineSound = value; }
    }
    #endregion
    #region 获取数据

    public string getCarName(int id)
    {
        CarConfig c = ConfigManager.GetInstance().carsConfig.GetCfg((uint)id);

        return c.name;
    }
    public string getCarNameByID(int id)
    {
        CarConfig c = ConfigManager.GetInstance().carsConfig.GetCfg(id);


        return c.name;
    }

    #endregion

    #region 按钮功能
    public void backEscape()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (currPopUI != null && currPopUI.isOpen)
            {
                currPopUI.Exit();
                currPopUI = null;
				if (Time.timeScale == 0) {
					Time.timeScale = 1;
				}
            }
            else
            {
                lastPage();
            }
        }
    }

    #endregion


    #region  网络链接
    IEnumerator linkQiandao()
    {
        Hashtable headers = new Hashtable();
        headers.Add("Content-Type", "application/x-www-form-urlencoded");
        string data = "token=" + SystemInfo.deviceUniqueIdentifier;
        byte[] bs = System.Text.Encoding.UTF8.GetBytes(data);
        WWW www = new WWW("http://game-server.example/api.php?action=sign_in&imei=" + SystemInfo.deviceUniqueIdentifier, bs, headers);
        yield return www;
        if (www.error != null || www.text == null || www.text == string.Empty)
        {
            yield return null;
        }

        if (www.text != null && www.text != string.Empty)
        {
            isConnect = true;
            JsonData listJson = JsonMapper.ToObject(www.text);
            string result = listJson["result"].ToString();
            if (result == "0")
            {

                days = int.Parse(listJson["days"].ToString()) - 1;
				UIManager.GetInstance().openUI(PageType.qiandao);
            }
        }

    }
    IEnumerator linkPlayer()
    {
        Hashtable headers = new Hashtable();
        headers.Add("Content-Type", "application/x-www-form-urlencoded");
        string data = "token=" + SystemInfo.deviceUniqueIdentifier;
        byte[] bs = System.Text.Encoding.UTF8.GetBytes(data);
        Debug.Log("imei---  " + SystemInfo.deviceUniqueIdentifier);
        WWW www = new WWW("http://game-server.example/api.php?action=checkuser&imei=" + SystemInfo.deviceUniqueIdentifier, bs, headers);
        yield return www;
        if (www.error != null || www.text == null || www.text == string.Empty)
        {
            yield return 1;
        }

        if (www.error == null || www.error == string.Empty)
        {
            if (www.text != null && www.text != string.Empty)
            {
                isConnect = true;
                JsonData listJson = JsonMapper.ToObject(www.text);
                string usename = listJson["name"].ToString();
                if (usename != string.Empty)
                {
                    pvpPlayer = usename;
                }
                else
                {
                    pvpPlayer = string.Empty;
                }

            }
        }


    }

    IEnumerator savePlayer(string n)
    {
        Hashtable headers = new Hashtable();
        headers.Add("Content-Type", "application/x-www-form-urlencoded");
        string data = "token=" + SystemInfo.deviceUniqueIdentifier;
        byte[] bs = System.Text.Encoding.UTF8.GetBytes(data);
        n = System.Uri.EscapeDataString(n);
        WWW www = new WWW("http://game-server.example/api.php?action=savename&imei=" + SystemInfo.deviceUniqueIdentifier + "&name=" + n, bs, headers);
        yield return www;
        if (www.error != null || www.text == null || www.text == string.Empty)
        {
            yield return null;
        }


        if (www.text != null && www.text != string.Empty)
        {
            JsonData listJson = JsonMapper.ToObject(www.text);
            string result = listJson["result"].ToString();
            if (result == "0")
            {

                xiugaitouxiangUI ui = UIManager.GetInstance().getUI(PageType.touxiang) as xiugaitouxiangUI;
                pvpPlayer = ui.nameL.text;
                ui.close();
            }
            else if (result == "1")
            {
                xiugaitouxiangUI ui = UIManager.GetInstance().getUI(PageType.touxiang) as xiugaitouxiangUI;
                ui.nameL.text = "不能含非法字符!";
            }
            else
            {
                xiugaitouxiangUI ui = UIManager.GetInstance().getUI(PageType.touxiang) as xiugaitouxiangUI;
                ui.nameL.text = "参数不能为空";
            }
        }


    }
    public void savePvpPlayer(string n)
    {
        StartCoroutine("savePlayer", n);
    }

    public void connetPlayer()
    {
        StartCoroutine("linkPlayer");
    }

    public void connectQiandao()
    {
        StartCoroutine("linkQiandao");
    }

    public void connectTehui()
    {
        StartCoroutine("linkTehui");
    }
    public void connectMonth()
    {
        StartCoroutine("linkMonth");
    }
    public void confirmMonthCard()
    {
        StartCoroutine("confirmMonth");
    }

    public void cnfirmLinqu()
    {
        StartCoroutine("confirmLinqu");
    }

    IEnumerator linkMonth()
    {
        Hashtable headers = new Hashtable();
        headers.Add("Content-Type", "application/x-www-form-urlencoded");
        string data = "token=" + SystemInfo.deviceUniqueIdentifier;
        byte[] bs = System.Text.Encoding.UTF8.GetBytes(data);
        WWW www = new WWW("http://game-server.example/api.php?action=monthcard&imei=" + SystemInfo.deviceUniqueIdentifier + "&check=0", bs, headers);
        yield return www;
        if (www.error != null || www.text == null || www.text == string.Empty)
        {
            isConnect = false;
            StopCoroutine("linkMonth");
            yield return null;
        }
        isConnect = true;
        JsonData listJson = JsonMapper.ToObject(www.text);
        string result = listJson["result"].ToString();
        if (result == "0")
        {
            cardstatus = 0;

        }
        else if (result == "1")
        {

            cardstatus = 1;

        }
        else if (result == "2")
        {
            cardstatus = 2;
        }

    }
    IEnumerator confirmMonth()
    {
        Hashtable headers = new Hashtable();
        headers.Add("Content-Type", "application/x-www-form-urlencoded");
        string data = "token=" + SystemInfo.deviceUniqueIdentifier;
        byte[] bs = System.Text.Encoding.UTF8.GetBytes(data);
        WWW www = new WWW("http://game-server.example/api.php?action=monthcard&imei=" + SystemInfo.deviceUniqueIdentifier + "&check=1", bs, headers);
        yield return www;
        if (www.error != null || www.text == null || www.text == string.Empty)
        {
            isConnect = false;
            StopCoroutine("confirmMonth");
            yield return null;
        }
        isConnect = true;
        JsonData listJson = JsonMapper.ToObject(www.text);
        string result = listJson["result"].ToString();
        ShangchengUI scUI = UIManager.GetInstance().getUI(PageType.shop) as ShangchengUI;
        if (result == "3")
        {
            cardstatus = 2;
            scUI.payJiangli();
        }
        else if (result == "4")
        {
            cardstatus = 2;
            scUI.payJiangli();
        }
    }
    IEnumerator linkTehui()
    {
        Hashtable headers = new Hashtable();
        headers.Add("Content-Type", "application/x-www-form-urlencoded");
        string data = "token=" + SystemInfo.deviceUniqueIdentifier;
        byte[] bs = System.Text.Encoding.UTF8.GetBytes(data);
        WWW www = new WWW("http://game-server.example/api.php?action=preferential&imei=" + SystemInfo.deviceUniqueIdentifier + "&sure=0", bs, headers);
        yield return www;
        if (www.error != null || www.text == null || www.text == string.Empty)
        {
            isConnect = false;
            StopCoroutine("linkTehui");
            yield return null;
        }
        isConnect = true;
        if (www == null)
            yield return null;

        JsonData listJson = JsonMapper.ToObject(www.text);
        string result = listJson["result"].ToString();
        if (result == "0")
        {
            isTehui = true;
        }
        else
        {
            isTehui = false;
        }

    }
    IEnumerator confirmLinqu()
    {
        Hashtable headers = new Hashtable();
        headers.Add("Content-Type", "application/x-www-form-urlencoded");
        string data = "token=" + SystemInfo.deviceUniqueIdentifier;
        byte[] bs = System.Text.Encoding.UTF8.GetBytes(data);
        WWW www = new WWW("http://game-server.example/api.php?action=preferential&imei=" + SystemInfo.deviceUniqueIdentifier + "&sure=1", bs, headers);
        yield return www;
        if (www.error != null || www.text == null || www.text == string.Empty)
        {
            isConnect = false;
            StopCoroutine("confirmLinqu");
            yield return null;
        }

        JsonData listJson = JsonMapper.ToObject(www.text);
        string result = listJson["result"].ToString();
        if (result == "0")
        {
            confirmTehui = 0;
            Instance.isTehui = false;
            UICarPort.Instance.meiritehuiBtn.gameObject.SetActive(false);
            MeiritehuiUI meiriUI = UIManager.GetInstance().getUI(PageType.tehui) as MeiritehuiUI;
            meiriUI.getBonus();
        }
        else
        {
            confirmTehui = 1;
            GameFacadeManager.Instance.openTipTxt("领取失败");

        }


    }
    public void duihuan(string codeStr)
    {

        StartCoroutine("duihuanLinqu", codeStr);

    }
    IEnumerator duihuanLinqu(string c)
    {
        Hashtable headers = new Hashtable();
        headers.Add("Content-Type", "application/x-www-form-urlencoded");
        string data = "token=" + SystemInfo.deviceUniqueIdentifier;
        byte[] bs = System.Text.Encoding.UTF8.GetBytes(data);
        WWW www = new WWW("http://game-server.example/api.php?action=recvcompensation&imei=" + SystemInfo.deviceUniqueIdentifier + "&code=" + c, bs, headers);
        Debug.Log("SystemInfo.deviceUniqueIdentifier " + SystemInfo.deviceUniqueIdentifier + "c  " + c);
        yield return www;
        if (www.error != null)
        {
            isConnect = false;
            StopCoroutine("duihuanLinqu");
            yield return null;
        }
        JsonData listJson = JsonMapper.ToObject(www.text);
        string result = listJson["result"].ToString();
        if (result == "0")
        {
            confirmTehui = 0;
            string price = listJson["price"].ToString();
            string carid = listJson["carid"].ToString();
            int id = int.Parse(carid);
            DuihuanUI ui = UIManager.GetInstance().openUI(PageType.duihuan) as DuihuanUI;
            int p = int.Parse(price) * 1000;
            ConfigManager.GetInstance().Money = p;
            if (id > 0)
            {
                ConfigManager.GetInstance().setUnlockCar(id);
            }

            ui.textL.text = "成功领取";
        }
        else if (result == "1")
        {
            confirmTehui = 1;
            DuihuanUI ui = UIManager.GetInstance().getUI(PageType.duihuan) as DuihuanUI;
            ui.textL.text = "参数格式不正确";

        }
        else if (result == "2")
        {
            confirmTehui = 1;
            DuihuanUI ui = UIManager.GetInstance().getUI(PageType.duihuan) as DuihuanUI;
            ui.textL.text = "兑换码错误";
        }

    }
    #endregion

    #region 状态机处理
    public void addGameState(GameState value)
    {
        if (value == currState)
        {
            return;
        }
        if (value == GameState.CarPort)
        {
            if (stateList.Count > 0)
            {
                while (stateList[stateList.Count - 1] != GameState.Login)
                {
                    stateList.Remove(stateList[stateList.Count - 1]);
                    if (stateList.Count <= 0)
                    {
                        break;
                    }
                }
            }


        }
        stateList.Add(value);
        currState = value;
    }
    public void popGameState()
    {
        int backValue = 0;
        if (stateList.Count - 1 > 0)
        {
            lastState = stateList[stateList.Count - 1];
        }


        if (lastState == GameState.scUI && stateList.Count > 1)
        {
            if (stateList[stateList.Count - 2] == GameState.LevelUI || stateList[stateList.Count - 2] == GameState.readyMatch)
            {
                backValue = 0;
            }
            else
            {
                backValue = -1;
            }
        }
        else
        {
            if (lastState == GameState.treasureUI || lastState == GameState.scUI || lastState == GameState.chengjiu)
            {
                backValue = -1;
            }
        }
        //在关卡页back
        stateList.RemoveAt(stateList.Count - 1);
        closeState();
        if (backValue == 0)
        {
            currState = stateList[stateList.Count - 1];

        }
        else
        {
            stateList.Clear();
            stateList.Add(GameState.Login);
            stateList.Add(GameState.CarPort);
            currState = stateList[stateList.Count - 1];
        }
    }



    public void lastPage()
    {
        popGameState();
        chanceState();
        pressBtn = null;
        TopUI top = UIManager.GetInstance().getUI(PageType.top) as TopUI;
        top.resetSp();
        UIManager.GetInstance().maskUI.gameObject.SetActive(false);
    }

    void Start()
    {
        if (isDebugTest == true)
        {

            testLevel();

        }
    }

    void testLevel()
    {
        if (isDebugTest == true)
        {
            ConfigManager.GetInstance().FinishLevel = 31;
            for (int i = 1; i < 46; i++)
            {
                ConfigManager.GetInstance().setPrefsLevelStar(i, 3);
            }
            for (int i = 1; i < 6; i++)
            {
                ConfigManager.GetInstance().setUnLockBigLevel(i);
            }
        }

    }


    public void peekGameState()
    {
        lastState = stateList[stateList.Count - 1];
        currState = stateList[stateList.Count - 2];


    }
    #endregion


    #region 换场景
    //进入相应比赛
    public void enterMatch(int Id = -1, int idx = -1)
    {
        CarConfig tmp = null;
        LevelConfig level = null;

        #region work 
        if (idx == -1)
        {
            tmp = ConfigManager.GetInstance().carsConfig.GetCfg((uint)ConfigManager.GetInstance().Idx);

        }
        else
        {
            tmp = ConfigManager.GetInstance().carsConfig.GetCfg(idx);
        }
        if (Id == -1)
        {
            Id = ConfigManager.GetInstance().CurrLevel;
        }
        ConfigManager.GetInstance().CurrLevel = Id;
        level = ConfigManager.GetInstance().levelsConfig.GetCfg(Id);
        if (tmp != null)
        {
            MatchManager.matchType = (MatchType)level.matchtype;
            EquipPart ep = new EquipPart();
            ep.CarID = tmp.ID;
            Player.GetInstance().UserMod.equipParts = ep;
            nextPage(GameState.Matching);
        }
        else
        {
            Debug.Log("不存在关卡ID----" + Id + "-----  " + idx);
        }

        #endregion
    }


    public static bool isShijia = true;
    public void nextGotoPage(GameState state)
    {
        if (stateList.Count > 0)
        {
            stateList.RemoveAt(stateList.Count - 1);
            addGameState(state);
            chanceState();
        }

    }

    public void nextPage(GameState state)
    {
        closeState();
        addGameState(state);
        chanceState();
    }

    public void pvpFinish()
    {
        while (stateList[stateList.Count - 1] != GameState.Login)
        {
            stateList.Remove(stateList[stateList.Count - 1]);
        }
        stateList.Add(GameState.CarPort);
        stateList.Add(GameState.jinjiUI);
        currState = GameState.jinjiUI;
        chanceState();
    }
    #endregion

    #region 提示框

    public void openTipTxt(string str)
    {
        Tip2UI tip = UIManager.GetInstance().openUI(PageType.tip2) as Tip2UI;
        tip.pushInfo(-1, 1, str);
        tip.startPop();
    }
    #endregion

    public void setItemNum(int type, int num)
    {
        switch (type)
        {
            case 1:
                ConfigManager.GetInstance().CurrItem1 = num;
                break;
            case 2:
                ConfigManager.GetInstance().CurrItem2 = num;
                break;
            case 3:
                ConfigManager.GetInstance().CurrItem3 = num;
                break;
        }
    }
    #region get 得到数据
    //技能1=》冲刺，技能2=无敌=》护盾，技能3=》闪电

    public string getSkillName(int n)
    {
        string str = string.Empty;
        switch (n)
        {
            case 1:
                str = "冲刺";
                break;
            case 2:
                str = "护盾";
                break;
            case 3:
                str = "闪电";
                break;

        }
        return str;
    }
    public string getSkillSpriteName(int n)
    {
        string str = string.Empty;
        switch (n)
        {
            case 1:
                str = "jiasu";
                break;
            case 2:
                str = "wudi";
                break;
            case 3:
                str = "hudun";
                break;
        }
        return str;
    }
    #endregion

    #region 道具购买和技能

    //进入关卡一次性购买物品
    public bool payFailByGotoShop(PageType p, bool gotoShop = true)
    {
        ConfigManager config = ConfigManager.GetInstance();
        PageConfig pc = config.pagesConfig.GetCfg(p.ToString());
        if (pc.priceMoney != null && pc.priceMoney != string.Empty)
        {
            if (config.Money >= int.Parse(pc.priceMoney))
            {
                ConfigManager.GetInstance().Money = int.Parse(pc.priceMoney) * -1;

            }
            else//金币不足
            {
                if (gotoShop)
                {
                    Instance.nextPage(GameState.scUI);
                }
                return false;
            }
        }

        if (pc.priceDiamond != null && pc.priceDiamond != string.Empty)
        {
            if (config.Diamond >= int.Parse(pc.priceDiamond))
            {
                ConfigManager.GetInstance().Diamond = int.Parse(pc.priceDiamond) * -1;

            }
            else//钻石不足
            {
                if (gotoShop)
                {
                    Instance.nextPage(GameState.scUI);
                }
                return false;
            }


        }
        return true;
    }

    public bool payFailByGotoShop(int priceMoney, int priceDiamond, bool gotoShop = true, bool isTip = true)
    {
        ConfigManager config = ConfigManager.GetInstance();

        if (priceMoney != 0)
        {
            if (config.Money >= priceMoney)
            {
                ConfigManager.GetInstance().Money = priceMoney * -1;
                return true;
            }
            else//金币不足
            {
                if (isTip)
                    openTipTxt("金币不足");
                return false;
            }
        }

        return true;
    }


    public bool payFailByGotoShop(int priceMoney, int priceDiamond, int type, bool isRetCalculateMoney = true)
    {
        ConfigManager config = ConfigManager.GetInstance();

        if (priceMoney != 0)
        {
            if (config.Money >= priceMoney && isRetCalculateMoney)
            {
                ConfigManager.GetInstance().Money = priceMoney * -1;
                return true;
            }
            else//金币不足
            {
                if (type == 1)
                {
                    GoumaiDefUI goum = UIManager.GetInstance().openUI(PageType.goumaidef) as GoumaiDefUI;
                    goum.setText(priceMoney);
                }
                else if (type == 2)
                {
                    openTipTxt("金币不足");
                }

                return false;
            }
        }


        return true;
    }



	public static void orderNotifyPrefProcesss()
	{
		UIManager.GetInstance().closeUI (PageType.goldtip);

	}


	public static void callAndroidPrefProcesss()
	{
		GlobalTipUI tip = UIManager.GetInstance ().openUI (PageType.goldtip) as GlobalTipUI;
		tip.transform.localPosition = Vector3.zero;
	}

    public static string convertRMB2Order(int type, int rmb)
    {
        if (type == 1)
        {//30  6  18
            if (rmb == 6)
            {
                return "10001";
            }
            else if (rmb == 18)
            {
                return "10002";
            }
            else if (rmb == 30)
            {
                return "10003";
            }
            else
            {
                return "0";
            }
        }
        else if (type == 2)
        {
            if (rmb == 10)
            {
                return "10007";
            }
            else if (rmb == 29)
            {
                return "10008";
            }
        }
        else if (type == 3)
        {
            if (rmb == 30)
            {
                return "10009";
            }
            else if (rmb == 20)
            {
                return "10010";
            }
        }
        else if (type == 4)
        {//12 7 26
            if (rmb == 7)
            {
                return "10011";
            }
            else if (rmb == 12)
            {
                return "10012";
            }
            else if (rmb == 20)
            {
                return "10013";
            }
            else if (rmb == 26)
            {
                return "10014";
            }
        }
        else
        {
            return "10015";
        }

        return "none";

    }


    #endregion


    #region 处理状态
    public void setCarColor(GameObject go, string c)
    {
        if (c != null && c != string.Empty)
        {
        }
    }
    private void closeState()
    {
        if (currState == GameState.readyMatch)
        {
            UIManager.GetInstance().closeUI(PageType.readymatch);
        }
        if (currState == GameState.treasureUI)
        {
            UIManager.GetInstance().closeUI(PageType.treasure);
        }
        else if (currState == GameState.chengjiu)
        {
            UIManager.GetInstance().closeUI(PageType.chengjiu);
        }
        else if (currState == GameState.CarPort)
        {
            UIManager.GetInstance().closeUI(PageType.carport);
        }
        else if (currState == GameState.scUI)
        {
            UIManager.GetInstance().closeUI(PageType.shop);
        }
        else if (currState == GameState.chengjiu)
        {
            UIManager.GetInstance().closeUI(PageType.chengjiu);
        }
        else if (currState == GameState.LevelUI)
        {
            UIManager.GetInstance().closeUI(PageType.level);
        }
        else if (currState == GameState.jinjiUI)
        {
            UIManager.GetInstance().closeUI(PageType.pvp);
        }
        else if (currState == GameState.readyMatch)
        {
            UIManager.GetInstance().closeUI(PageType.readymatch);
        }

    }
    //的到当前的GAMESTATE,打开新场景
    private void chanceState()
    {
        string name = Application.loadedLevelName;
        LevelConfig cfg = null;
        if (currState == GameState.treasureUI)
        {

            UIManager.GetInstance().openUI(PageType.treasure);

        }
        else if (currState == GameState.chengjiu)
        {
            UIManager.GetInstance().openUI(PageType.chengjiu);
        }

        else if (currState == GameState.backChuji)
        {

            StartCoroutine("backChuji");

        }
        else if (currState == GameState.CarPort)//load cheku
        {
            if (name == "cheku")
            {
                UIManager.GetInstance().openUI(PageType.carport);
            }
            else
            {
                UIManager.GetInstance().openUI(PageType.load);
                StartCoroutine("loadCheku");
            }

        }
        else if (currState == GameState.scUI)
        {
            UIManager.GetInstance().closeUI(PageType.carport);
            UIManager.GetInstance().openUI(PageType.shop);
        }
        else if (currState == GameState.backLevel)
        {
            StartCoroutine("backLevel");

        }
        else if (currState == GameState.backJinji)
        {
            UIManager.GetInstance().openUI(PageType.load);
            StartCoroutine("backJinji");
        }

        else if (currState == GameState.LevelUI)
        {
            UIManager.GetInstance().closeUI(PageType.carport);
            UIManager.GetInstance().openUI(PageType.level);
        }
        else if (currState == GameState.readyMatch)
        {
            UIManager.GetInstance().closeUI(PageType.level);
            UIManager.GetInstance().openUI(PageType.readymatch);
        }
        else if (currState == GameState.jinjiUI)
        {
            UIManager.GetInstance().closeUI(PageType.carport);
            UIManager.GetInstance().openUI(PageType.pvp);
        }

        else if (currState == GameState.Matching)
        {
            cfg = ConfigManager.GetInstance().levelsConfig.GetCfg(ConfigManager.GetInstance().CurrLevel);
            MatchManager.matchType = (MatchType)cfg.matchtype;
           
            SoundController.instance.stopALlMusic();
            loadContentV = Random.Range(1,15);
            UIManager.GetInstance().openUI(PageType.load);
            StartCoroutine("loadLevel", cfg);
        }

        else if (currState == GameState.JinjiMatching)
        {
            cfg = ConfigManager.GetInstance().levelsConfig.GetCfg(ConfigManager.GetInstance().CurrLevel);
            MatchManager.matchType = MatchType.JINJI_MATCH;
          
            SoundController.instance.stopALlMusic();

            StartCoroutine("loadLevel", cfg);
        }

        else if (currState == GameState.Login)
        {
            StartCoroutine("loadLogin");
        }


    }

    IEnumerator loadLevel(LevelConfig cfg)
    {
        int r = Random.Range(1, 7);
        string str = string.Empty;
        if (MatchManager.matchType == MatchType.JINJI_MATCH)
        {
            str = "map6";
        }
        else
        {
            str = cfg.sceneID;
        }
        theAsync = Application.LoadLevelAsync(str);
        while (!theAsync.isDone)
        {
            yield return 0;
        }
        Resources.UnloadUnusedAssets();
        System.GC.Collect();

        //load carBornPoint
        GameObject carBornPoint;
        if (MatchManager.matchType == MatchType.KILL_MATCH)
        {

            carBornPoint = Instantiate(Resources.Load(ResourcePathDefine.ResourceBornPointPath + "kill_" + str + "_" + cfg.saidao)) as GameObject;



        }
        else if (MatchManager.matchType == MatchType.LAP_MATCH)
        {

            carBornPoint = Instantiate(Resources.Load(ResourcePathDefine.ResourceBornPointPath + "lap_" + str + "_" + cfg.saidao)) as GameObject;

        }
        else if (MatchManager.matchType == MatchType.TAOTAI_MATCH)
        {
            carBornPoint = Instantiate(Resources.Load(ResourcePathDefine.ResourceBornPointPath + "taotai_" + str + "_" + cfg.saidao)) as GameObject;


        }
        else if (MatchManager.matchType == MatchType.TIME_MATCH || MatchManager.matchType == MatchType.ADDTIME_MATCH)
        {
            carBornPoint = Instantiate(Resources.Load(ResourcePathDefine.ResourceBornPointPath + "time_" + str + "_" + cfg.saidao)) as GameObject;


        }
        else if (MatchManager.matchType == MatchType.PAOKU_MATCH)
        {
            carBornPoint = Instantiate(Resources.Load(ResourcePathDefine.ResourceBornPointPath + "paoku_" + str + "_" + cfg.saidao)) as GameObject;


        }
        else if (MatchManager.matchType == MatchType.GOLD_MATCH)
        {
            carBornPoint = Instantiate(Resources.Load(ResourcePathDefine.ResourceBornPointPath + "lap_" + str + "_" + cfg.saidao)) as GameObject;

        }
        else if (MatchManager.matchType == MatchType.JINJI_MATCH)
        {

            switch (r)
            {
                case 1:
                    carBornPoint = Instantiate(Resources.Load(ResourcePathDefine.ResourceBornPointPath + "jinji_" + str + "_1")) as GameObject;
                    MatchManager.pvpsaidao = 1;
                    break;
                case 2:
                    carBornPoint = Instantiate(Resources.Load(ResourcePathDefine.ResourceBornPointPath + "jinji_" + str + "_1")) as GameObject;
                    MatchManager.pvpsaidao = 1;
                    break;
                case 3:
                    carBornPoint = Instantiate(Resources.Load(ResourcePathDefine.ResourceBornPointPath + "jinji_" + str + "_1")) as GameObject;
                    MatchManager.pvpsaidao = 1;
                    break;
                case 4:
                    carBornPoint = Instantiate(Resources.Load(ResourcePathDefine.ResourceBornPointPath + "jinji_" + str + "_1")) as GameObject;
                    MatchManager.pvpsaidao = 1;
                    break;
                case 5:
                    carBornPoint = Instantiate(Resources.Load(ResourcePathDefine.ResourceBornPointPath + "jinji_" + str + "_1")) as GameObject;
                    MatchManager.pvpsaidao = 1;
                    break;
                case 6:
                    carBornPoint = Instantiate(Resources.Load(ResourcePathDefine.ResourceBornPointPath + "jinji_" + str + "_1")) as GameObject;
                    MatchManager.pvpsaidao = 1;
                    break;

            }


        }

        StopCoroutine("loadLevel");
    }

    IEnumerator backChuji()
    {
        theAsync = Application.LoadLevelAsync("cheku");
        isLoad = true;
        while (!theAsync.isDone)
        {
            yield return 0;
        }
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
        SoundController.instance.PlayBgmSound("zhujiemian", true);
        isLoad = false;
        while (stateList[stateList.Count - 1] != GameState.Login)
        {
            stateList.Remove(stateList[stateList.Count - 1]);
        }
        if (!UIManager.GetInstance().isExistPage(PageType.top))
        {
            UIManager.GetInstance().openUI(PageType.top);
        }
        stateList.Add(GameState.CarPort);
        nextPage(GameState.readyMatch);




        StopCoroutine("backChuji");
    }

    IEnumerator backJinji()
    {
        theAsync = Application.LoadLevelAsync("cheku");
        isLoad = true;
        while (!theAsync.isDone)
        {
            yield return 0;
        }
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
        SoundController.instance.PlayBgmSound("zhujiemian", true);
        isLoad = false;
        while (stateList[stateList.Count - 1] != GameState.Login)
        {
            stateList.Remove(stateList[stateList.Count - 1]);
        }
        if (!UIManager.GetInstance().isExistPage(PageType.top))
        {
            UIManager.GetInstance().openUI(PageType.top);
        }
        stateList.Add(GameState.CarPort);
        nextPage(GameState.jinjiUI);

        StopCoroutine("backJinji");
    }
    IEnumerator backLevel()
    {
        theAsync = Application.LoadLevelAsync("cheku");

        isLoad = true;
        while (!theAsync.isDone)
        {
            yield return 0;
        }
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
        SoundController.instance.PlayBgmSound("zhujiemian", true);
        isLoad = false;
        if (stateList.Count > 0)
        {
            while (stateList[stateList.Count - 1] != GameState.Login)
            {
                stateList.Remove(stateList[stateList.Count - 1]);
                if (stateList.Count <= 0)
                {
                    break;
                }
            }
        }
        if (!UIManager.GetInstance().isExistPage(PageType.top))
        {
            UIManager.GetInstance().openUI(PageType.top);
        }
        stateList.Add(GameState.CarPort);
        nextPage(GameState.LevelUI);

        StopCoroutine("backLevel");


    }
    IEnumerator loadCheku()
    {

        theAsync = Application.LoadLevelAsync("cheku");

        isLoad = true;
        while (!theAsync.isDone)
        {
            yield return 0;
        }
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
        SoundController.instance.PlayBgmSound("zhujiemian", true);
        isLoad = false;
        UIManager.GetInstance().getUI(PageType.carport);
        if (!UIManager.GetInstance().isExistPage(PageType.top))
        {
            UIManager.GetInstance().openUI(PageType.top);
        }

        StopCoroutine("cheku");
    }
    IEnumerator loadLogin()
    {
        theAsync = Application.LoadLevelAsync("login");
        isLoad = true;
        while (!theAsync.isDone)
        {
            yield return 0;
        }

        isLoad = false;
        StopCoroutine("login");
    }
    IEnumerator loadGuanka()
    {
        theAsync = Application.LoadLevelAsync("level");
        isLoad = true;
        while (!theAsync.isDone)
        {
            yield return 0;
        }

        isLoad = false;

    }
    IEnumerator loadPvp()
    {
        theAsync = Application.LoadLevelAsync("pvp");
        isLoad = true;
        while (!theAsync.isDone)
        {
            yield return 0;
        }

        isLoad = false;
        UIManager.GetInstance().openUI(PageType.pvp);
    }


    #endregion



    #region  全局方法
    public string getMatchName(int n)
    {

        if (n == 6)
        {
            return "Classic mode";
        }
        else if (n == 2)
        {
            return "classic match";
        }
        else if (n == 1)
        {
            return "versus mode";
        }
        else if (n == 5)
        {
            return "elimination mode";
        }
        else if (n == 3)
        {
            return "knockdown mode";
        }



        return string.Empty;
    }

    public string getTiliValueTxt()
    {
        return ConfigManager.GetInstance().Tili.ToString() + "/" + 10.ToString();
    }
    public float getTiliBarValue()
    {
        return ConfigManager.GetInstance().Tili / 10f;
    }
    public void xiaohaoTili(int n = 100)
    {
        ConfigManager.GetInstance().Tili = ConfigManager.GetInstance().Tili - n;
    }
    public ItemConfig getSkillItem(SkillType t, int ID = -1)
    {

        if (ID == -1)
        {
            return ConfigManager.GetInstance().itemsConfig.getItems((int)t, ConfigManager.GetInstance().getPrefsLevelSkill((int)t));
        }
        else
        {
            return ConfigManager.GetInstance().itemsConfig.getItems((int)t, ID);
        }

    }
    public QianghuaConfig getCarQianghuaConfig()
    {
        if (Player.GetInstance().UserMod.equipParts.testCarID != -1)
            return ConfigManager.GetInstance().qianghuasConfig.GetCfg(Player.GetInstance().UserMod.equipParts.testCarID, 0);
        else
            return ConfigManager.GetInstance().qianghuasConfig.GetCfg(ConfigManager.GetInstance().Idx, ConfigManager.GetInstance().getCarLevel(ConfigManager.GetInstance().Idx));
    }
    public QianghuaConfig getCarQianghuaConfig(int carId)
    {
        return ConfigManager.GetInstance().qianghuasConfig.GetCfg(carId, ConfigManager.GetInstance().getCarLevel(carId));
    }
    public bool toStrongSkill(SkillType t)
    {
        ConfigManager config = ConfigManager.GetInstance();
        int idDY = config.getPrefsLevelSkill((int)t);
        idDY++;
        ItemConfig cfg = config.itemsConfig.getItems((int)t, idDY);
        if (cfg == null)
        {
            return true;
        }

        Debug.Log("dang qian level " + idDY);
        config.setPrefsLevelSkill((int)t, idDY);

        return false;
    }


    public void loadPVPLevel()
    {
        CarConfig tmp = ConfigManager.GetInstance().carsConfig.GetCfg((uint)MatchManager.playerCarID);

        MatchManager.matchType = MatchType.JINJI_MATCH;

        if (tmp != null)
        {
            EquipPart ep = new EquipPart();
            ep.CarID = tmp.ID;
            Player.GetInstance().UserMod.equipParts = ep;
            Instance.nextPage(GameState.JinjiMatching);
        }
    }

    public void loadShijiaLevel(int ID)
    {
        int shijiaIndex = ConfigManager.GetInstance().ShijiaNum;
        ConfigManager.currShijia = ID;
        EquipPart ep = new EquipPart();
        ep.testCarID = ID;
        Player.GetInstance().UserMod.equipParts = ep;

        Instance.nextPage(GameState.Matching);
        ConfigManager.GetInstance().ShijiaNum++;
    }


    public void clearCarInfo(Transform r)
    {
        if (r.childCount > 0)
        {
            for (int i = 0; i < r.childCount; i++)
            {
                Destroy(r.GetChild(i).gameObject);
            }
        }
    }

    //实例一个carInfo对象
    public Transform UpdateCarInfo(Transform r, int carID, Vector3 localP, Vector3 eularP,
        Vector3 scaleP, bool isClear = true)
    {
        if (isClear == true)
        {
            clearCarInfo(r);
        }
        r.gameObject.SetActive(true);
        CarConfig cf = ConfigManager.GetInstance().carsConfig.GetCfg((uint)carID);
        GameObject go = null;
        if (cf != null)
        {

            go = Instantiate(Resources.Load(ResourcePathDefine.ResourceCarPrefabPath + cf.model)) as GameObject;
            go.transform.parent = r;
            go.layer = LayerMask.NameToLayer("UI");
            go.transform.localPosition = localP;
            go.transform.localEulerAngles = eularP;
            go.transform.localScale = scaleP;

            Transform[] chaild = go.GetComponentsInChildren<Transform>();
            Transform[] chaild2 = null;
            Transform[] chaild3 = null;
            for (int i = 0; i < chaild.Length; i++)
            {
                chaild[i].gameObject.layer = LayerMask.NameToLayer("UI");
                chaild2 = chaild[i].GetComponentsInChildren<Transform>();
                for (int j = 0; j < chaild2.Length; j++)
                {
                    chaild2[j].gameObject.layer = LayerMask.NameToLayer("UI");
                    chaild3 = chaild2[j].GetComponentsInChildren<Transform>();
                    if (chaild3 != null)
                    {
                        for (int n = 0; n < chaild3.Length; n++)
                        {
                            chaild3[n].gameObject.layer = LayerMask.NameToLayer("UI");
                        }
                    }


                }
            }

        }
        return go != null ? go.transform : null;
    }

    public Transform shijiaUpdateCarInfo(Transform r, Vector3 localP, Vector3 eularP,
        Vector3 scaleP, bool shijieEnd = false)
    {
        return null;
    }

    public bool isEnoughMoney(int p)
    {
        int left = ConfigManager.GetInstance().Money - p;
        if (left < 0)
        {
            return false;
        }
        return true;
    }

    public bool isEnoughDiamond(int p)
    {
        int left = ConfigManager.GetInstance().Diamond - p;
        if (left < 0)
        {
            return false;
        }
        return true;
    }


    #endregion
	#region 礼包面板显示处理
	public void carPortliboName(UILabel libaoL, UILabel right_libaoL, UIButton libaoBtn, UIButton libaoLbjnBtn)
	{

	}

    public void carPortliboName(UILabel libaoL, UIButton libaoBtn)
    {
        if (ConfigManager.GetInstance().Libao30 == 0)
        {
            libaoL.text = "超值大礼包";
        }
        else if (ConfigManager.GetInstance().LibaoWuDi == 0)
        {
            libaoL.text = "新手无敌大礼包";
        }
        else if (ConfigManager.GetInstance().Libao20 == 0 || ConfigManager.GetInstance().Libao20 == 1)
        {
            libaoL.text = "金币大礼包";
        }
        else
        {
            if (libaoBtn.gameObject.activeSelf)
                libaoBtn.gameObject.SetActive(false);
        }
        return;
    }


	public void popLibaoManagerBai(PageType type)
	{
		if (type == PageType.dslb_xinshou)
		{
			popDslb("dslb_xinshou");
		}
		else if (type == PageType.dslb_wudi)
		{
			popDslb("dslb_wudi");
		}
		else if (type == PageType.dslb_mkl)
		{
			popDslb("dslb_mkl");
		}
		else if (type == PageType.dslb_lbjntg)
		{
			popDslb("dslb_lbjntg");
		}
		else if (type == PageType.dslb_lbjn)
		{
			popDslb("dslb_lbjn");
		}
		else if (type == PageType.dslb_xianshi)
		{
			popDslb("dslb_xianshi");
		}
		else if (type == PageType.dslb_vip)
		{
			popDslb("dslb_vip");
		}
	}

    public void popLibaoHomeManager()
    {
    }


    public bool popLibaoHomeAndQiandaoProcess()
    {
        if (GameObject.Find("libao_xinshou(Clone)") != null || GameObject.Find("libao_xinshou_m(Clone)") != null)
        {
            return true;
        }
        return false;
    }




    #region pop main libao

    //pop一次过关礼包
    private void popHomeHazy()
    {
        Debug.Log("ConfigManager.GetInstance().Libao_guoguan===>>" + ConfigManager.GetInstance().Libao_guoguan);
        if (ConfigManager.GetInstance().Libao_guoguan == 0)
        {
            UIManager.GetInstance().openUI(PageType.libao_guoguan);
        }
    }
    #endregion pop main libao








    #region pop lbjn mkl libao
    private string getOrder13_10()
    {
        if (Instance.controlLibaoReplaceStatus == 1)
        {
            if (ConfigManager.GetInstance().Libao_wudi == 0)
            {
                return "libao_wudi";
            }
            if (ConfigManager.GetInstance().Libao_mkl == 0)
            {
                return "libao_mkl";
            }
            return null;
        }
        if (ConfigManager.GetInstance().Libao_mkl == 0)
        {
            return "libao_mkl";
        }
        return null;

    }

    private string popOrder10_11_13(int gw)
    {
        string first = null;
        if (Instance.controlLibaoReplaceStatus == 1)
        {//测试替换操作
            first = getOrder13_10();
        }
        else
        {//正常操作
            first = getOrder10();
        }
        string second = getOrder11_13_8_select();
        if (first != null && second != null)
        {
            if (gw % 2 == 0)
            {
                return second;
            }
            else
            {
                return first;
            }
        }
        else if (first != null)
        {
            return first;
        }
        else if (second != null)
        {
            return second;
        }
        return null;
    }

    private string getOrder10()
    {
        if (ConfigManager.GetInstance().Libao_mkl == 0)
        {
            return "libao_mkl";
        }
        return null;
    }

    private string getOrder11_13_8_select()
    {
        if (Instance.controlLibaoReplaceStatus == 0 ||
                        (Instance.controlLibaoReplaceStatus == 2 && buy29LibaoCount() == 0))
        {
            if (ConfigManager.GetInstance().Libao_lbjn == 0)
            {
                return "libao_lbjn";
            }
            else if (ConfigManager.GetInstance().Libao_wudi == 0)
            {
                return "libao_wudi";
            }
            else if (ConfigManager.GetInstance().Libao_chaoji == 0)
            {
                return "libao_chaoji";
            }
        }
        else if (Instance.controlLibaoReplaceStatus == 1)
        {
            if (ConfigManager.GetInstance().Libao_wudi == 0)
            {
                return "libao_wudi";
            }
            else if (ConfigManager.GetInstance().Libao_chaoji == 0)
            {
                return "libao_chaoji";
            }
        }
        else if (Instance.controlLibaoReplaceStatus == 2
                && buy29LibaoCount() > 0)
        {
            if (ConfigManager.GetInstance().Libao_wudi == 0)
            {
                return "libao_wudi";
            }
            else if (ConfigManager.GetInstance().Libao_chaoji == 0)
            {
                return "libao_chaoji";
            }
        }
        return null;
    }





    private string getOrder9_13_8_select()
    {
        if (Instance.controlLibaoReplaceStatus == 0 ||
           (Instance.controlLibaoReplaceStatus == 2 && buy29LibaoCount() == 0))
        {//不测试情况和 开启测试9.91 但是没有购买9.9
            if (ConfigManager.GetInstance().Libao_haohua == 0)
            {
                return "libao_haohua";
            }
            else if (ConfigManager.GetInstance().Libao_wudi == 0)
            {
                return "libao_wudi";
            }
            else if (ConfigManager.GetInstance().Libao_chaoji == 0)
            {
                return "libao_chaoji";
            }
        }
        else if (Instance.controlLibaoReplaceStatus == 1)
        {
            if (ConfigManager.GetInstance().Libao_wudi == 0)
            {
                return "libao_wudi";
            }
            else if (ConfigManager.GetInstance().Libao_chaoji == 0)
            {
                return "libao_chaoji";
            }
        }
        else if (Instance.controlLibaoReplaceStatus == 2
            && buy29LibaoCount() > 0)
        {
            if (ConfigManager.GetInstance().Libao_wudi == 0)
            {
                return "libao_wudi";
            }
            else if (ConfigManager.GetInstance().Libao_chaoji == 0)
            {
                return "libao_chaoji";
            }
        }
        return null;
    }

    private string getOrder11_13_bak()
    {
        if (ConfigManager.GetInstance().Libao_lbjn == 0)
        {
            if (Instance.controlLibaoReplaceStatus == 1)
            {
                if (ConfigManager.GetInstance().Libao_wudi == 0)
                {
                    return "libao_wudi";
                }
            }
            else
            {
                return "libao_lbjn";
            }
        }
        else
        {
            if (ConfigManager.GetInstance().Libao_wudi == 0)
            {
                return "libao_wudi";
            }
        }
        return null;
    }


    private string getOrder9_13_bak()
    {
        if (ConfigManager.GetInstance().Libao_haohua == 0)
        {
            if (Instance.controlLibaoReplaceStatus == 1)
            {
                if (ConfigManager.GetInstance().Libao_wudi == 0)
                {
                    return "libao_wudi";
                }
            }
            else
            {
                return "libao_haohua";
            }
        }
        else
        {
            if (ConfigManager.GetInstance().Libao_wudi == 0)
            {
                return "libao_wudi";
            }
        }
        return null;
    }


    #endregion



    #region pop ready match pop match end libao

    private void popMatchEndOrder1andRelate()
    {
        if (ConfigManager.GetInstance().Libao_xinshou == 0)
        {
            popHazy("libao_xinshou");
        }
    }

    private bool isGwDifficulty(int level)
    {
        QianghuaConfig carConfigs = ConfigManager.GetInstance().qianghuasConfig.GetCfg(ConfigManager.GetInstance().Idx,
                    ConfigManager.GetInstance().getCarLevel(ConfigManager.GetInstance().Idx));
        LevelConfig levelConfigs = ConfigManager.GetInstance().levelsConfig.GetCfg(level);
        if (carConfigs != null && levelConfigs != null)
        {
            string aicars = levelConfigs.aicars;
            int speedAll = 0;
            int cnt = 0;
            if (aicars != null && aicars.IndexOf(',') > -1)
            {
                string[] idArr = aicars.Split(',');
                if (idArr != null)
                {
                    int temaiccars = 0;
                    for (int i = 0 ; i < idArr.Length; i++)
                    {
                        if (int.TryParse(idArr[i], out temaiccars))
                        {
                            speedAll += ConfigManager.GetInstance().aicarsConfig.GetCfg(temaiccars).maxspeed;
                            cnt++;
                        }
                    }
                }
                if (speedAll > 0)
                {
                    float f = (speedAll * 0.828f) / cnt + 3.0f;
                    if (level == 6)
                    {
                        f += 0.1f;
                    }
                    Debug.Log("???????????====>" + carConfigs.speed + "    " + f + "   " + speedAll);
                    if (f > carConfigs.speed)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    private string getOrder8()
    {
        if (ConfigManager.GetInstance().Libao_chaoji == 0)
        {
            return "libao_chaoji";
        }
        return null;
    }

    private string getOrder13_8()
    {
        if (Instance.controlLibaoReplaceStatus == 1)
        {
            if (ConfigManager.GetInstance().Libao_wudi == 0)
            {
                return "libao_wudi";
            }
            if (ConfigManager.GetInstance().Libao_mkl == 0)
            {
                return "libao_mkl";
            }
            return null;
        }
        if (ConfigManager.GetInstance().Libao_mkl == 0)
        {
            return "libao_chaoji";
        }
        return null;
    }

    private string popOrder8_9_13(int gw)
    {
        string first = null;
        if (Instance.controlLibaoReplaceStatus == 1)
        {//测试替换操作
            first = getOrder13_8();
        }
        else
        {//正常操作
            first = getOrder8();
        }
        string second = getOrder9_13_8_select();
        if (first != null && second != null)
        {
            if (gw % 2 == 0)
            {
                return second;
            }
            else
            {
                return first;
            }
        }
        else if (first != null)
        {
            return first;
        }
        else if (second != null)
        {
            return second;
        }
        return null;
    }
    //pop ready matchs order 3
    public bool matchReadyPopLibao(int gw)
    {
        if (Instance.isControlOpenLibao)
        {
            if (gw < 3)
            {
                return true;
            }
            bool isDifficultyPop = false;
            //关卡大于等于7的时候 pop任务赢得比赛 难度大于当前车辆约束3级 弹出libao_lbjn?libao_mkl 和 忘剑(9.25)
            if (gw >= 7)
            {
                if (isGwDifficulty(gw))
                {
                    string strLb_lbjn1 = popOrder10_11_13(gw);
                    if (strLb_lbjn1 != null)
                    {
                        popHazy(strLb_lbjn1);
                        isDifficultyPop = true;
                    }
                }
                if (!isDifficultyPop)
                {
                    string strLb_LbjnMk2 = popOrder8_9_13(gw);
                    if (strLb_LbjnMk2 != null)
                    {
                        popHazy(strLb_LbjnMk2);
                    }
                }
            }
            else
            {
                string strLb_LbjnMk = popOrder8_9_13(gw);
                if (strLb_LbjnMk != null)
                {
                    popHazy(strLb_LbjnMk);
                }
            }

            //notify UI for releadCount
            string name = getPrefberCloneGameName("libao_lbjn");
            GameObject go = GameObject.Find(name);
            if (go != null && go.activeSelf)
            {
                LibaoAllUI ui = go.GetComponent<LibaoAllUI>();
                if (ui != null)
                {
                    ui.notifyUI();
                }
            }
            name = getPrefberCloneGameName("libao_mkl");
            go = GameObject.Find(name);
            if (go != null && go.activeSelf)
            {
                LibaoAllUI ui = go.GetComponent<LibaoAllUI>();
                if (ui != null)
                {
                    ui.notifyUI();
                }
            }
            return true;
        }
        return false;
    }

    //pop match end order9
    public bool matchEndPopLibaoFail(int gw)
    {
        if (Instance.isControlOpenLibao)
        {
            if (gw == 1)
            {
                return true;
            }
            string strMatchEndPop = popOrder10_11_13(gw);
            if (strMatchEndPop != null)
            {
                popHazy(strMatchEndPop);
            }
            return true;
        }
        return false;
    }

    //pop shijia end of 10
    public bool matchEndShijiPop(int shijiaIndex)
    {
        if (Instance.hazyControlStatus == 0)
        {
            if (shijiaIndex == 1)
            {
                if (ConfigManager.GetInstance().Libao_mkl == 0
                    && UIManager.GetInstance().isExistPage(PageType.libao_mkl) == false)
                {
                    popHazy("libao_mkl"); return true;
                }
            }
            else if (shijiaIndex == 2)
            {
                if (ConfigManager.GetInstance().Libao_lbjn == 0
                    && UIManager.GetInstance().isExistPage(PageType.libao_lbjn) == false)
                {
                    popHazy("libao_lbjn"); return true;
                }
            }
        }
        else
        {
            if (shijiaIndex == 1)
            {
                if (ConfigManager.GetInstance().Libao_mkl == 0 && UIManager.GetInstance().isExistPage(PageType.libao_mkl_m) == false)
                {
                    popHazy("libao_mkl");
                    return true;
                }
            }
            else if (shijiaIndex == 2)
            {
                if (ConfigManager.GetInstance().Libao_lbjn == 0 && UIManager.GetInstance().isExistPage(PageType.libao_lbjn_m) == false)
                {
                    popHazy("libao_lbjn");
                    return true;
                }
            }
        }
        return false;
    }
    public void matchEndPopLibaoFirstGw()
    {
        if (Instance.isControlOpenLibao)
        {
            popMatchEndOrder1andRelate();
        }
    }

    public void matchEndPopLibaoSucess(int gw, string checkcode = "10")
    {
    }
    #endregion pop ready match pop match end libao


    #region pop other libao
    private void popDslb(string name)
    {
        if (name == "dslb_xinshou")
        {
            UIManager.GetInstance().openUI(PageType.dslb_xinshou);
        }
        else if (name == "dslb_wudi")
        {
            UIManager.GetInstance().openUI(PageType.dslb_wudi);
        }
        else if (name == "dslb_mkl")
        {
            UIManager.GetInstance().openUI(PageType.dslb_mkl);
        }
        else if (name == "dslb_lbjntg")
        {
            UIManager.GetInstance().openUI(PageType.dslb_lbjntg);
        }
        else if (name == "dslb_lbjn")
        {
            UIManager.GetInstance().openUI(PageType.dslb_lbjn);
        }
        else if (name == "dslb_xianshi")
        {
            UIManager.GetInstance().openUI(PageType.dslb_xianshi);
        }
        else if (name == "dslb_vip")
        {
            UIManager.GetInstance().openUI(PageType.dslb_vip);
        }
    }

    private void popHazy(string name)
    {
        if (Instance.hazyControlStatus == 0)
        {
            if (name == "libao_haohua")
            {
                UIManager.GetInstance().openUI(PageType.libao_haohua);
            }
            else if (name == "libao_mkl")
            {
                UIManager.GetInstance().openUI(PageType.libao_mkl);
            }
            else if (name == "libao_lbjn")
            {
                UIManager.GetInstance().openUI(PageType.libao_lbjn);
            }
            else if (name == "libao_guoguan")
            {
                UIManager.GetInstance().openUI(PageType.libao_guoguan);
            }
            else if (name == "libao_wudi")
            {
                UIManager.GetInstance().openUI(PageType.libao_wudi);
            }
            else if (name == "libao_xinshou")
            {
                UIManager.GetInstance().openUI(PageType.libao_xinshou);
            }
            else if (name == "libao_chaoji")
            {
                UIManager.GetInstance().openUI(PageType.libao_chaoji);
            }
        }
        else
        {
            if (name == "libao_haohua")
            {
                UIManager.GetInstance().openUI(PageType.libao_haohua_m);
            }
            else if (name == "libao_mkl")
            {
                UIManager.GetInstance().openUI(PageType.libao_mkl_m);
            }
            else if (name == "libao_lbjn")
            {
                UIManager.GetInstance().openUI(PageType.libao_lbjn_m);
            }
            else if (name == "libao_guoguan")
            {
                UIManager.GetInstance().openUI(PageType.libao_guoguan_m);
            }
            else if (name == "libao_wudi")
            {
                UIManager.GetInstance().openUI(PageType.libao_wudi_m);
            }
            else if (name == "libao_xinshou")
            {
                UIManager.GetInstance().openUI(PageType.libao_xinshou_m);
            }
            else if (name == "libao_chaoji")
            {
                UIManager.GetInstance().openUI(PageType.libao_chaoji_m);
            }
        }
    }

    private void popHazy()
    {
        if (ConfigManager.GetInstance().Libao30 == 0)
        {
            if (Instance.hazyControlStatus == 0)
            {
                UIManager.GetInstance().openUI(PageType.libao);
            }
            else
            {
                UIManager.GetInstance().openUI(PageType.libao_m);
            }
        }
        else if (ConfigManager.GetInstance().LibaoWuDi == 0)
        {
            if (Instance.hazyControlStatus == 0)
            {
                UIManager.GetInstance().openUI(PageType.libaowudi);
            }
            else
            {
                UIManager.GetInstance().openUI(PageType.libaowudi_m);
            }
        }
        else if (ConfigManager.GetInstance().Libao20 == 0 || ConfigManager.GetInstance().Libao20 == 1)
        {
            isFinalMatchPopLibao = false;
            if (Instance.hazyControlStatus == 0)
            {
                UIManager.GetInstance().openUI(PageType.libao2);
            }
            else
            {
                UIManager.GetInstance().openUI(PageType.libao2_m);
            }
        }
    }

    public void popLibaoZuashi(int type, int nameValue)
    {
        if (type == 0)
        {
            if (Instance.isControlOpenLibao)
            {
                bool bossUnlock = ConfigManager.GetInstance().isUnlockCar(8);
                if (bossUnlock)
                {
                    ConfigManager.GetInstance().ZuashiLibao = 1;
                }
                if (ConfigManager.GetInstance().ZuashiLibao == 0)
                {
                    popHazyOtherLibao(nameValue);
                }
                else if (ConfigManager.GetInstance().ZuashiLibao == 1)
                {
                    if (ConfigManager.GetInstance().Libao20 == 0 || ConfigManager.GetInstance().Libao20 == 1)
                    {
                        isFinalMatchPopLibao = true;
                        if (Instance.hazyControlStatus == 0)
                        {
                            UIManager.GetInstance().openUI(PageType.libao2);
                        }
                        else
                        {
                            UIManager.GetInstance().openUI(PageType.libao2_m);
                        }
                    }
                }
            }
        }
    }

    private void popHazyOtherLibao(int nameValue)
    {
        if (Instance.hazyControlStatus == 0)
        {
            UIManager.GetInstance().openUI(PageType.libaozuanshi);
        }
        else
        {
            UIManager.GetInstance().openUI(PageType.libaozuanshi_m);
        }
    }
    #endregion



    public static void setUpdateLibaoCar(int id)
    {
        if (id == 1)
        {
            if (ConfigManager.GetInstance().Dslb_thxs == 0)
            {
                ConfigManager.GetInstance().Dslb_thxs = 1;
            }
        }
        else if (id == 2)
        {
            if (ConfigManager.GetInstance().Dslb_xinshou == 0)
            {
                ConfigManager.GetInstance().Dslb_xinshou = 1;
            }
        }
        else if (id == 3)
        {
            if (ConfigManager.GetInstance().Dslb_wudi == 0)
            {
                ConfigManager.GetInstance().Dslb_wudi = 1;
            }
        }
        else if (id == 6)
        {
            if (ConfigManager.GetInstance().Dslb_lbjngld == 0)
            {
                ConfigManager.GetInstance().Dslb_lbjngld = 1;
            }
        }
        else if (id == 7)
        {
            if (ConfigManager.GetInstance().Dslb_mklcg == 0)
            {
                ConfigManager.GetInstance().Dslb_mklcg = 1;
            }
        }
        else if (id == 8)
        {
            if (ConfigManager.GetInstance().Dslb_lbjntg == 0)
            {
                ConfigManager.GetInstance().Dslb_lbjntg = 1;
            }
        }
        else if (id == 9)
        {
            if (ConfigManager.GetInstance().Dslb_vip == 0)
            {
                ConfigManager.GetInstance().Dslb_vip = 1;
            }
        }

    }

    public string getShopLibaoOrder(string name)
    {
        if (name == "libao_haohua" || name == "libao_haohua_m")
        {
            return "10009";
        }
        else if (name == "libao_mkl" || name == "libao_mkl_m")
        {
            return "10010";
        }
        else if (name == "libao_lbjn" || name == "libao_lbjn_m")
        {
            return "10011";
        }
        else if (name == "libao_guoguan" || name == "libao_guoguan_m")
        {
            return "10012";
        }
        else if (name == "libao_wudi" || name == "libao_wudi_m")
        {
            return "10013";
        }
        else if (name == "libao_xinshou" || name == "libao_xinshou_m")
        {
            return "10007";
        }
        else if (name == "libao_chaoji" || name == "libao_chaoji_m")
        {
            return "10008";
        }
        return "30000";
    }

    public string getShopLibaoObjNameHazy(string name)
    {
        name += "(Clone)";
        return name;
    }

    private string getPrefberCloneGameName(string name)
    {
        if (Instance.hazyControlStatus == 1)
        {
            name += "_m";
        }
        name += "(Clone)";
        return name;
    }
    public int setShopLibao(string name)
    {
        if (name == "libao_haohua")
        {
            ConfigManager.GetInstance().Libao_haohua = 1;
            return 1;
        }
        else if (name == "libao_mkl")
        {
            ConfigManager.GetInstance().Libao_mkl = 1;
            return 2;
        }
        else if (name == "libao_lbjn")
        {
            ConfigManager.GetInstance().Libao_lbjn = 1;
            return 2;
        }
        else if (name == "libao_guoguan")
        {
            ConfigManager.GetInstance().Libao_guoguan = 1;
            return 2;
        }
        else if (name == "libao_wudi")
        {
            ConfigManager.GetInstance().Libao_wudi = 1;
            return 2;
        }
        else if (name == "libao_xinshou")
        {
            ConfigManager.GetInstance().Libao_xinshou = 1;
            return 2;
        }
        else if (name == "libao_chaoji")
        {
            ConfigManager.GetInstance().Libao_chaoji = 1;
            return 2;
        }

        if (name == "libao_haohua_m")
        {
            ConfigManager.GetInstance().Libao_haohua = 1;
            return 1;
        }
        else if (name == "libao_mkl_m")
        {
            ConfigManager.GetInstance().Libao_mkl = 1;
            return 2;
        }
        else if (name == "libao_lbjn_m")
        {
            ConfigManager.GetInstance().Libao_lbjn = 1;
            return 2;
        }
        else if (name == "libao_guoguan_m")
        {
            ConfigManager.GetInstance().Libao_guoguan = 1;
            return 2;
        }
        else if (name == "libao_wudi_m")
        {
            ConfigManager.GetInstance().Libao_wudi = 1;
            return 2;
        }
        else if (name == "libao_xinshou_m")
        {
            ConfigManager.GetInstance().Libao_xinshou = 1;
            return 2;
        }
        else if (name == "libao_chaoji_m")
        {
            ConfigManager.GetInstance().Libao_chaoji = 1;
            return 2;
        }
        return 0;
    }

    public void jinbiShopBiaoQianShowOrHidden(GameObject[] biaoQianArr)
    {
        if (biaoQianArr != null)
        {
            if (Instance.isControlOpenLibao)
            {
                for (int i = 0, size = biaoQianArr.Length; i < size; i++)
                {
                    biaoQianArr[i].SetActive(true);
                }
            }
            else
            {
                for (int i = 0, size = biaoQianArr.Length; i < size; i++)
                {
                    biaoQianArr[i].SetActive(false);
                }
            }
        }
    }

    public bool isBuyShopLibao(string name)
    {
        if (name == "libao_haohua")
        {
            return false;
        }
        else if (name == "libao_mkl")
        {
            return ConfigManager.GetInstance().Libao_mkl == 1 || ConfigManager.GetInstance().isUnlockCar(7);
        }
        else if (name == "libao_lbjn")
        {
            return ConfigManager.GetInstance().Libao_lbjn == 1 || ConfigManager.GetInstance().isUnlockCar(8);
        }
        else if (name == "libao_guoguan")
        {
            return ConfigManager.GetInstance().Libao_guoguan == 1 || ConfigManager.GetInstance().isUnlockCar(6);
        }
        else if (name == "libao_wudi")
        {
            return ConfigManager.GetInstance().Libao_wudi == 1;
        }
        return false;
    }

    private int buy29LibaoCount()
    {
        int bycount = 0;
        if (ConfigManager.GetInstance().Libao_haohua > 0)
        {
            bycount++;
        }
        if (ConfigManager.GetInstance().Libao_lbjn > 0)
        {
            bycount++;
        }
        return bycount;
    }
    #endregion
    

    
}
