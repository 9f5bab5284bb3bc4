using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 配置表和存档 (PlayerPrefs, read and written on each access)
/// </summary>
public class ConfigManager
{
    private static ConfigManager instance = null;

    public static int currShijia;
    public static int maxLevel = 100;

    public PagesConfig pagesConfig = new PagesConfig();
    public CarsConfig carsConfig = new CarsConfig();
    public LevelsConfig levelsConfig = new LevelsConfig();
    public ItemsConfig itemsConfig = new ItemsConfig();
    public QianghuasConfig qianghuasConfig = new QianghuasConfig();
    public AicarsConfig aicarsConfig = new AicarsConfig();
    public CjsConfig cjsConfig = new CjsConfig();

    public string[] unlockCar;

    private static readonly string[] dayKeys = { "StrongCarDayNum", "FinishTimeDayNum", "FinishTaotaiDayNum", "FinishJinjiDayNum" };

    public static ConfigManager GetInstance()
    {
        if (instance == null)
        {
            instance = new ConfigManager();
        }
        instance.checkDay();
        return instance;
    }

    private ConfigManager()
    {
        pagesConfig.ParseConfig(loadText("pages"));
        carsConfig.ParseConfig(loadText("cars"));
        levelsConfig.ParseConfig(loadText("levels"));
        itemsConfig.ParseConfig(loadText("items"));
        qianghuasConfig.ParseConfig(loadText("qianghua"));
        aicarsConfig.ParseConfig(loadText("aicars"));
        cjsConfig.ParseConfig(loadText("chengjiu"));
    }

    private static string loadText(string name)
    {
        return (Resources.Load(ResourcePathDefine.ResourceCfgPath + name) as TextAsset).text;
    }

    // tab-separated rows after the header line
    public static List<string[]> ReadRows(string cfg)
    {
        List<string[]> rows = new List<string[]>();
        string[] row = cfg.Split('\n');
        for (int i = 1; i < row.Length; i++)
        {
            if (row[i].Trim() != string.Empty)
                rows.Add(row[i].TrimEnd('\r').Split('\t'));
        }
        return rows;
    }

    #region 存档
    private static int Today
    {
        get { return (int)(DateTime.Now.Date.Ticks / TimeSpan.TicksPerDay); }
    }

    // day counters and day achievements start again on a new day
    private void checkDay()
    {
        if (PlayerPrefs.GetInt("Day") == Today)
            return;
        PlayerPrefs.SetInt("Day", Today);
        foreach (string k in dayKeys)
            PlayerPrefs.DeleteKey(k);
        foreach (CjConfig cj in cjsConfig.cjs)
        {
            if (cj.chengjiuType == (int)ChengjiuType.dayType)
                cj.isFinish = false;
        }
    }

    private int Get(string key, int def = 0)
    {
        return PlayerPrefs.GetInt(key, def);
    }

    private void Set(string key, int v)
    {
        PlayerPrefs.SetInt(key, v);
    }

    // setters that add what they are given
    public int Money { get { return Get("Money", 3000); } set { Set("Money", Money + value); } }
    public int Diamond { get { return Get("Diamond"); } set { Set("Diamond", Diamond + value); } }
    public int Tili { get { return Get("Tili", 10); } set { Set("Tili", Mathf.Clamp(Tili + value, 0, 10)); } }
    public int CurrItem1 { get { return Get("CurrItem1", 2); } set { Set("CurrItem1", CurrItem1 + value); } }
    public int CurrItem2 { get { return Get("CurrItem2", 2); } set { Set("CurrItem2", CurrItem2 + value); } }
    public int CurrItem3 { get { return Get("CurrItem3", 2); } set { Set("CurrItem3", CurrItem3 + value); } }
    public int CurrItem4ChouCi { get { return Get("CurrItem4ChouCi"); } set { Set("CurrItem4ChouCi", CurrItem4ChouCi + value); } }

    // setters that store what they are given
    public int Exp { get { return Get("Exp"); } }
    public int PlayerLevel { get { return Get("PlayerLevel", 1); } }
    public int Idx { get { return Get("Idx"); } set { Set("Idx", value); } }
    public int CurrLevel { get { return Get("CurrLevel", 1); } set { Set("CurrLevel", value); } }
    public int FinishLevel { get { return Get("FinishLevel"); } set { Set("FinishLevel", value); } }
    public int Ticket { get { return Get("Ticket"); } set { Set("Ticket", value); } }
    public int ShijiaNum { get { return Get("ShijiaNum"); } set { Set("ShijiaNum", value); } }
    public int Leijimoney { get { return Get("Leijimoney"); } }
    public int BuyMeiritehui { get { return Get("BuyMeiritehui"); } set { Set("BuyMeiritehui", value); } }
    public int StrongCarHistoryNum { get { return Get("StrongCarHistoryNum"); } set { Set("StrongCarHistoryNum", value); } }
    public int StrongCarDayNum { get { return Get("StrongCarDayNum"); } set { Set("StrongCarDayNum", value); } }
    public int FinishJinjiDayNum { get { return Get("FinishJinjiDayNum"); } set { Set("FinishJinjiDayNum", value); } }
    public int FinishJinjiHistoryNum { get { return Get("FinishJinjiHistoryNum"); } set { Set("FinishJinjiHistoryNum", value); } }
    public int FinishTaotaiDayNum { get { return Get("FinishTaotaiDayNum"); } set { Set("FinishTaotaiDayNum", value); } }
    public int FinishTaotaiHistoryNum { get { return Get("FinishTaotaiHistoryNum"); } set { Set("FinishTaotaiHistoryNum", value); } }
    public int FinishTimeDayNum { get { return Get("FinishTimeDayNum"); } set { Set("FinishTimeDayNum", value); } }
    public int FinishTimeHistoryNum { get { return Get("FinishTimeHistoryNum"); } set { Set("FinishTimeHistoryNum", value); } }
    public int Libao30 { get { return Get("Libao30"); } set { Set("Libao30", value); } }
    public int LibaoWuDi { get { return Get("LibaoWuDi"); } set { Set("LibaoWuDi", value); } }
    public int Libao20 { get { return Get("Libao20"); } set { Set("Libao20", value); } }
    public int ZuashiLibao { get { return Get("ZuashiLibao"); } set { Set("ZuashiLibao", value); } }
    public int Libao_guoguan { get { return Get("Libao_guoguan"); } set { Set("Libao_guoguan", value); } }
    public int Libao_wudi { get { return Get("Libao_wudi"); } set { Set("Libao_wudi", value); } }
    public int Libao_mkl { get { return Get("Libao_mkl"); } set { Set("Libao_mkl", value); } }
    public int Libao_lbjn { get { return Get("Libao_lbjn"); } set { Set("Libao_lbjn", value); } }
    public int Libao_chaoji { get { return Get("Libao_chaoji"); } set { Set("Libao_chaoji", value); } }
    public int Libao_haohua { get { return Get("Libao_haohua"); } set { Set("Libao_haohua", value); } }
    public int Libao_xinshou { get { return Get("Libao_xinshou"); } set { Set("Libao_xinshou", value); } }
    public int Dslb_thxs { get { return Get("Dslb_thxs"); } set { Set("Dslb_thxs", value); } }
    public int Dslb_xinshou { get { return Get("Dslb_xinshou"); } set { Set("Dslb_xinshou", value); } }
    public int Dslb_wudi { get { return Get("Dslb_wudi"); } set { Set("Dslb_wudi", value); } }
    public int Dslb_lbjngld { get { return Get("Dslb_lbjngld"); } set { Set("Dslb_lbjngld", value); } }
    public int Dslb_mklcg { get { return Get("Dslb_mklcg"); } set { Set("Dslb_mklcg", value); } }
    public int Dslb_lbjntg { get { return Get("Dslb_lbjntg"); } set { Set("Dslb_lbjntg", value); } }
    public int Dslb_vip { get { return Get("Dslb_vip"); } set { Set("Dslb_vip", value); } }

    // 签到: taking the day's reward counts the sign-in and records the day
    public int QiandaoHistoryNum
    {
        get { return Get("QiandaoHistoryNum"); }
        set { Set("QiandaoHistoryNum", value); Set("QiandaoDay", Today); }
    }

    public bool isAreadyQiandao()
    {
        return Get("QiandaoDay", -1) == Today;
    }

    public int getPrefsHeadImg()
    {
        return Get("HeadImg", 1);
    }

    public void setPrefsHeadImg(int b)
    {
        Set("HeadImg", b);
    }
    #endregion

    #region 车辆
    public void getUnlockCar()
    {
        unlockCar = PlayerPrefs.GetString("UnlockCar").Split(',');
    }

    public bool isUnlockCar(int id)
    {
        return ("," + PlayerPrefs.GetString("UnlockCar")).Contains("," + id + ",");
    }

    public void setUnlockCar(int id)
    {
        if (!isUnlockCar(id))
        {
            PlayerPrefs.SetString("UnlockCar", PlayerPrefs.GetString("UnlockCar") + id + ",");
            GameFacadeManager.setUpdateLibaoCar(id);
        }
    }

    public int getCarLevel(int carId)
    {
        return Get("CarLevel" + carId);
    }

    public void setCarLevel(int carId, int level)
    {
        Set("CarLevel" + carId, level);
    }

    public void chanceCartype(int idx)
    {
        Idx = idx;
    }

    public int getPrefsLevelSkill(int type)
    {
        return Get("LevelSkill" + type, 1);
    }

    public void setPrefsLevelSkill(int type, int id)
    {
        Set("LevelSkill" + type, id);
    }
    #endregion

    #region 关卡
    // keeps the best stars of a level
    public void setPrefsLevelStar(int level, int star)
    {
        if (star > getPrefsLevelStar(level))
            Set("LevelStar" + level, star);
    }

    public int getPrefsLevelStar(int level)
    {
        return Get("LevelStar" + level);
    }

    public int getLeijiZhangStar(int startL, int endL)
    {
        int star = 0;
        for (int i = startL; i <= endL; i++)
            star += getPrefsLevelStar(i);
        return star;
    }

    public int getLeijiStar()
    {
        return getLeijiZhangStar(1, levelsConfig.GetCount());
    }

    public int StarCountNum
    {
        get { return getLeijiStar(); }
    }

    public void setUnLockBigLevel(int big)
    {
        Set("BigLevel" + big, 1);
    }

    public int getBigLevel(int big)
    {
        return big <= 1 ? 1 : Get("BigLevel" + big);
    }
    #endregion

    #region 成就
    public static Dictionary<int, Chengjiu> finishDayDict
    {
        get { return finishDict((int)ChengjiuType.dayType); }
    }

    public static Dictionary<int, Chengjiu> finishHistoryDict
    {
        get { return finishDict((int)ChengjiuType.historyType); }
    }

    private static Dictionary<int, Chengjiu> finishDict(int type)
    {
        Dictionary<int, Chengjiu> dict = new Dictionary<int, Chengjiu>();
        foreach (CjConfig cj in GetInstance().cjsConfig.cjs)
        {
            if (cj.chengjiuType == type && cj.isFinish)
            {
                Chengjiu c = new Chengjiu();
                c.isFinish = true;
                c.isLinqu = cj.isLinqu;
                dict[cj.ID] = c;
            }
        }
        return dict;
    }

    public void isChengjiuConditionFinish(int chengjiuType, int conditionType, int num)
    {
        foreach (CjConfig cj in cjsConfig.cjs)
        {
            if (cj.chengjiuType == chengjiuType && cj.conditionType == conditionType && num >= cj.conditionNum)
                cj.isFinish = true;
        }
    }

    public void setFinishDayChengjiu(CjConfig cj, int v)
    {
        cj.isLinqu = v == 1;
    }

    public void setFinishHistoryChengjiu(CjConfig cj, int v)
    {
        cj.isLinqu = v == 1;
    }

    public int getCurrFinishedNum(int chengjiuType, int conditionType)
    {
        string t = chengjiuType == (int)ChengjiuType.dayType ? "Day" : "History";
        switch (conditionType)
        {
            case 16:
                return Get("StrongCar" + t + "Num");
            case 19:
                return Get("FinishTime" + t + "Num");
            case 20:
                return Get("FinishJinji" + t + "Num");
            case 32:
                return Get("FinishTaotai" + t + "Num");
            case (int)NewChengJiuEnum.signInTotalNum:
                return QiandaoHistoryNum;
            case (int)NewChengJiuEnum.buyLibaoNum:
                return BuyMeiritehui;
        }
        return 0;
    }

    private bool hasLinqu(int type)
    {
        foreach (CjConfig cj in cjsConfig.cjs)
        {
            if (cj.chengjiuType == type && cj.isFinish && !cj.isLinqu)
                return true;
        }
        return false;
    }

    private UIBase existPage(PageType p)
    {
        UIManager ui = UIManager.GetInstance();
        return ui != null && ui.isExistPage(p) ? ui.getUI(p) : null;
    }

    public void isRedSp()
    {
        TopUI top = existPage(PageType.top) as TopUI;
        if (top != null)
            top.redSp.gameObject.SetActive(hasLinqu((int)ChengjiuType.dayType) || hasLinqu((int)ChengjiuType.historyType));
    }

    public void isDayRedSp()
    {
        ChengjiuUI ui = existPage(PageType.chengjiu) as ChengjiuUI;
        if (ui != null)
            ui.redDaySp.SetActive(hasLinqu((int)ChengjiuType.dayType));
    }

    public void isHistoryRedSp()
    {
        ChengjiuUI ui = existPage(PageType.chengjiu) as ChengjiuUI;
        if (ui != null)
            ui.redHistorySp.SetActive(hasLinqu((int)ChengjiuType.historyType));
    }
    #endregion
}
