using System.Collections.Generic;
using UnityEngine;

// in every race scene: builds the race of matchType (the player's car, the AI cars, the controller)
public class MatchManager : MonoBehaviour
{
    public static MatchType matchType;
    public static int pvpsaidao;
    public static int playerCarID;
    public static MatchManager Instance;

    public MatchControllderBase current;
    public List<Car> cars = new List<Car>();

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        ConfigManager cm = ConfigManager.GetInstance();
        LevelConfig level = cm.levelsConfig.GetCfg(cm.CurrLevel);
        EquipPart ep = Player.GetInstance().UserMod.equipParts;
        int carID = ep.testCarID != -1 ? ep.testCarID : ep.CarID;
        QianghuaConfig q = ep.testCarID != -1 ? GameFacadeManager.Instance.getCarQianghuaConfig() : GameFacadeManager.Instance.getCarQianghuaConfig(carID);

        Car mycar = addCar<Car>("PlayerCar", q.speed, q.acc);
        mycar.tag = "Player";
        CarConfig carCfg = cm.carsConfig.GetCfg((uint)carID);
        if (carCfg != null)
        {
            GameObject model = Instantiate(Resources.Load(ResourcePathDefine.ResourceCarPrefabPath + carCfg.model)) as GameObject;
            model.transform.parent = mycar.transform;
        }

        if (matchType == MatchType.JINJI_MATCH)
        {
            PvpMatchControler pvp = gameObject.AddComponent<PvpMatchControler>();
            pvp.enemy = addCar<AIDriver>("AICar1", mycar.maxSpeed, mycar.AccSpeed);
            current = pvp;
        }
        else
        {
            foreach (string s in level.aicars.Split(','))
            {
                int id;
                if (int.TryParse(s, out id))
                {
                    addCar<AIDriver>("AICar" + cars.Count, cm.aicarsConfig.GetCfg(id).maxspeed, 0f);
                }
            }
            if (matchType == MatchType.TIME_MATCH)
                current = gameObject.AddComponent<TimeMatchController>();
            else if (matchType == MatchType.PAOKU_MATCH)
                current = gameObject.AddComponent<PaokuMatchManager>();
            else if (matchType == MatchType.TAOTAI_MATCH)
                current = gameObject.AddComponent<TaotaiController>();
            else if (matchType == MatchType.KILL_MATCH)
                current = gameObject.AddComponent<KillMatchController>();
            else if (matchType == MatchType.ADDTIME_MATCH)
                current = gameObject.AddComponent<AddTimeMatchController>();
            else
                current = gameObject.AddComponent<MatchControllderBase>();
        }
        current.mycar = mycar;
        current.config = level;
        current.matchUI = UIManager.GetInstance().openUI(PageType.match) as NewMatchUI;
    }

    private T addCar<T>(string carName, float speed, float acc) where T : Car
    {
        GameObject go = new GameObject(carName);
        go.AddComponent<BoxCollider>();
        T car = go.AddComponent<T>();
        car.maxSpeed = speed;
        car.AccSpeed = acc;
        cars.Add(car);
        return car;
    }
}
