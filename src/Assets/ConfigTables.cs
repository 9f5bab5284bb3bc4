using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// a table keyed by ID (cars, levels, AI cars)
/// </summary>
public class IdConfigs<T> where T : class
{
    protected Dictionary<int, T> cfgs = new Dictionary<int, T>();

    public T GetCfg(int id)
    {
        T c = null;
        cfgs.TryGetValue(id, out c);
        return c;
    }

    public int GetCount()
    {
        return cfgs.Count;
    }
}

/// <summary>
/// 车辆配置 (Config/cars.txt)
/// </summary>
public class CarConfig
{
    public int ID;
    public string name;
    public string cname;
    public string carname;
    public string carlogo;
    public string model;
    public string level;
}

public class CarsConfig : IdConfigs<CarConfig>
{
    public void ParseConfig(string cfg)
    {
        foreach (string[] l in ConfigManager.ReadRows(cfg))
        {
            CarConfig c = new CarConfig();
            c.ID = int.Parse(l[0]);
            c.name = l[1];
            c.cname = l[2];
            c.carname = l[3];
            c.carlogo = l[4];
            c.model = l[5];
            c.level = l[6];
            cfgs[c.ID] = c;
        }
    }

    public CarConfig GetCfg(uint id)
    {
        return GetCfg((int)id);
    }
}

/// <summary>
/// 车辆强化配置 (Config/qianghua.txt): level 0 = the car's price, rmb 1 = sold for money
/// </summary>
public class QianghuaConfig
{
    public int carID;
    public int level;
    public int rmb;
    public int money;
    public int speed;
    public int xianshiSpeed;
    public int acc;
}

public class QianghuasConfig
{
    private List<QianghuaConfig> cfgs = new List<QianghuaConfig>();

    public void ParseConfig(string cfg)
    {
        foreach (string[] l in ConfigManager.ReadRows(cfg))
        {
            QianghuaConfig c = new QianghuaConfig();
            c.carID = int.Parse(l[0]);
            c.level = int.Parse(l[1]);
            c.rmb = int.Parse(l[2]);
            c.money = int.Parse(l[3]);
            c.speed = int.Parse(l[4]);
            c.xianshiSpeed = int.Parse(l[5]);
            c.acc = int.Parse(l[6]);
            cfgs.Add(c);
        }
    }

    public QianghuaConfig GetCfg(int carId, int level)
    {
        return cfgs.Find(c => c.carID == carId && c.level == level);
    }

    public QianghuaConfig GetMaxLevel(int carId)
    {
        QianghuaConfig max = null;
        foreach (QianghuaConfig c in cfgs)
        {
            if (c.carID == carId && (max == null || c.level > max.level))
                max = c;
        }
        return max;
    }
}

/// <summary>
/// 关卡配置 (Config/levels.txt), ids 1..n
/// </summary>
public class LevelConfig
{
    public int ID;
    public string name;
    public string sceneID;
    public string aicars;
    public string mapbg;
    public int matchtype;
    public int saidao;
    public int finishLapNum;
    public int finishStar;
    public int star1num;
    public int star2num;
    public int star3num;
    public float limittime;
}

public class LevelsConfig : IdConfigs<LevelConfig>
{
    public void ParseConfig(string cfg)
    {
        foreach (string[] l in ConfigManager.ReadRows(cfg))
        {
            LevelConfig c = new LevelConfig();
            c.ID = int.Parse(l[0]);
            c.name = l[1];
            c.sceneID = l[2];
            c.aicars = l[3];
            c.mapbg = l[4];
            c.matchtype = int.Parse(l[5]);
            c.saidao = int.Parse(l[6]);
            c.finishLapNum = int.Parse(l[7]);
            c.finishStar = int.Parse(l[8]);
            c.star1num = int.Parse(l[9]);
            c.star2num = int.Parse(l[10]);
            c.star3num = int.Parse(l[11]);
            c.limittime = float.Parse(l[12], CultureInfo.InvariantCulture);
            cfgs[c.ID] = c;
        }
    }
}

/// <summary>
/// 道具配置 (Config/items.txt): type = SkillType, ID = item level
/// </summary>
public class ItemConfig
{
    public int type;
    public int ID;
}

public class ItemsConfig
{
    private List<ItemConfig> cfgs = new List<ItemConfig>();

    public void ParseConfig(string cfg)
    {
        foreach (string[] l in ConfigManager.ReadRows(cfg))
        {
            ItemConfig c = new ItemConfig();
            c.type = int.Parse(l[0]);
            c.ID = int.Parse(l[1]);
            cfgs.Add(c);
        }
    }

    public ItemConfig getItems(int type, int id)
    {
        return cfgs.Find(c => c.type == type && c.ID == id);
    }
}

/// <summary>
/// AI车辆配置 (Config/aicars.txt)
/// </summary>
public class AicarConfig
{
    public int ID;
    public int maxspeed;
}

public class AicarsConfig : IdConfigs<AicarConfig>
{
    public void ParseConfig(string cfg)
    {
        foreach (string[] l in ConfigManager.ReadRows(cfg))
        {
            AicarConfig c = new AicarConfig();
            c.ID = int.Parse(l[0]);
            c.maxspeed = int.Parse(l[1]);
            cfgs[c.ID] = c;
        }
    }
}

/// <summary>
/// 成就配置 (Config/chengjiu.txt): chengjiuType 1 day, 2 history; isFinish/isLinqu are the saved state
/// </summary>
public class CjConfig
{
    public int ID;
    public int chengjiuType;
    public int conditionType;
    public int conditionNum;
    public string content;
    public string endcontent;
    public int jiangliType1;
    public int jiangliNum1;
    public int jiangliType2;
    public int jiangliNum2;

    // 0 open, 1 finished, 2 claimed
    private int state
    {
        get { return PlayerPrefs.GetInt("Chengjiu" + ID); }
        set { PlayerPrefs.SetInt("Chengjiu" + ID, value); }
    }

    public bool isFinish
    {
        get { return state > 0; }
        set { if (value != isFinish) state = value ? 1 : 0; }
    }

    public bool isLinqu
    {
        get { return state == 2; }
        set { if (value != isLinqu) state = value ? 2 : 1; }
    }
}

public class CjsConfig
{
    public List<CjConfig> cjs = new List<CjConfig>();

    public void ParseConfig(string cfg)
    {
        foreach (string[] l in ConfigManager.ReadRows(cfg))
        {
            CjConfig c = new CjConfig();
            c.ID = int.Parse(l[0]);
            c.chengjiuType = int.Parse(l[1]);
            c.conditionType = int.Parse(l[2]);
            c.conditionNum = int.Parse(l[3]);
            c.content = l[4];
            c.endcontent = l[5];
            c.jiangliType1 = int.Parse(l[6]);
            c.jiangliNum1 = int.Parse(l[7]);
            c.jiangliType2 = int.Parse(l[8]);
            c.jiangliNum2 = int.Parse(l[9]);
            cjs.Add(c);
        }
    }

    public int GetCount()
    {
        return cjs.Count;
    }
}

/// <summary>
/// 已完成的成就 (ConfigManager.finishDayDict / finishHistoryDict)
/// </summary>
public class Chengjiu
{
    public bool isFinish;
    public bool isLinqu;
}
