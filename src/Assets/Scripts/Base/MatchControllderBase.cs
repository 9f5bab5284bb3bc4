using UnityEngine;

// the race's rules; also runs LAP and GOLD races: finish the laps, stars by place
public class MatchControllderBase : MonoBehaviour
{
    public static MatchControllderBase instance;

    public bool isStartMatch = false;
    public float currTime;
    public bool isSuccess = false;
    public Car mycar;
    public bool isPrepare = false;
    public LevelConfig config;
    public float limitT;
    public int currStar;
    public NewMatchUI matchUI;
    public float useTime;
    public Tip1UI tipUI;

    private bool isStart = false;
    private bool isEnd = false;

    void Awake()
    {
        instance = this;
    }

    // cars still racing
    public int getCarNum()
    {
        return MatchInfo.PlayerCount;
    }

    // drops the last-placed car; true when that is the player's car (its race is decided)
    public bool deleteAICarIndex()
    {
        Car last = null;
        foreach (Car c in MatchManager.Instance.cars)
        {
            if (c.gameObject.activeSelf && (last == null || c.lapPos < last.lapPos))
            {
                last = c;
            }
        }
        if (last == mycar)
        {
            return true;
        }
        last.gameObject.SetActive(false);
        return false;
    }

    // goes on racing after an extension: limitT, given as seconds from now, becomes the limit on useTime
    public void reset()
    {
        limitT += useTime;
        isSuccess = false;
        isEnd = false;
    }

    protected bool isTimeOut()
    {
        if (isStartMatch)
        {
            useTime += Time.deltaTime;
        }
        if (useTime > limitT)
        {
            isSuccess = false;
            return true;
        }
        return false;
    }

    private int getFinishNum()
    {
        int n = 0;
        foreach (Car c in MatchManager.Instance.cars)
        {
            if (c != mycar && c.finishLapNum >= config.finishLapNum)
            {
                n++;
            }
        }
        return n;
    }

    // stars for a time or a place: at most star3num / star2num / star1num
    private int getStar(float v)
    {
        if (v <= config.star3num)
        {
            return 3;
        }
        if (v <= config.star2num)
        {
            return 2;
        }
        if (v <= config.star1num)
        {
            return 1;
        }
        return 0;
    }

    // stars for a count (cars knocked out, laps done): at least star1num / star2num / star3num
    protected int getCountStar(int n)
    {
        return n >= config.star3num ? 3 : (n >= config.star2num ? 2 : (n >= config.star1num ? 1 : 0));
    }

    protected virtual void startMatchUI()
    {
        Time.timeScale = 1f;
    }

    protected virtual void PreMatch_End()
    {
        if (config != null)
        {
            limitT = config.limittime;
        }
    }

    protected virtual void Match_Start()
    {
        foreach (Car c in MatchManager.Instance.cars)
        {
            c.finishLapNum = Mathf.Max(c.finishLapNum, 0);
        }
    }

    protected virtual void Update()
    {
        if (isEnd)
        {
            return;
        }
        if (!isPrepare)
        {
            startMatchUI();
            isPrepare = true;
            PreMatch_End();
        }
        if (isStartMatch && !isStart)
        {
            isStart = true;
            Match_Start();
        }
        if (isFailue() || isFinishSuccess())
        {
            isEnd = true;
            Match_End();
        }
    }

    // lost once the player can no longer finish within star1num place, or (gold) when the level's time limit runs out
    protected virtual bool isFailue()
    {
        if (config.limittime > 0 && isTimeOut() || getFinishNum() + 1 > config.star1num)
        {
            isSuccess = false;
            return true;
        }
        return false;
    }

    protected virtual bool isFinishSuccess()
    {
        if (mycar.finishLapNum >= config.finishLapNum)
        {
            currStar = getStar(getFinishNum() + 1);
            isSuccess = true;
            return true;
        }
        return false;
    }

    protected virtual void Match_End()
    {
        ConfigManager cm = ConfigManager.GetInstance();
        UIManager ui = UIManager.GetInstance();
        int level = cm.CurrLevel;
        int testCar = Player.GetInstance().UserMod.equipParts.testCarID;
        if (isSuccess)
        {
            matchChengjiu();
        }
        if (MatchManager.matchType == MatchType.JINJI_MATCH)
        {
            if (isSuccess)
            {
                GameFacadeManager.Instance.pvpFinish();
            }
            else
            {
                ui.openUI(PageType.lose);
            }
            return;
        }
        if (isSuccess)
        {
            if (currStar == 0)
            {
                currStar = getStar(useTime);
            }
            cm.setPrefsLevelStar(level, currStar);
            if (level > cm.FinishLevel && currStar > 0)
            {
                cm.FinishLevel = level;
            }
            ui.openUI(PageType.victory);
        }
        else if (testCar == -1 && (this is TimeMatchController || this is KillMatchController || this is AddTimeMatchController))
        {
            // a timed race ran out, or a time race finished with no star: offer more time (SaicheJyUI)
            Time.timeScale = 0f;
            ui.openUI(PageType.sckeepgoing);
            return;
        }
        else if (testCar == -1 && GameFacadeManager.shijiaFailIndex++ == 0)
        {
            // the test-drive offer (NewCarDriverUI), whose close opens the fail page
            ui.openUI(PageType.newgift);
        }
        else
        {
            ui.openUI(PageType.fail);
            GameFacadeManager.Instance.matchEndPopLibaoFail(level);
        }
        if (testCar != -1)
        {
            // after a test drive: the offer to buy that car (BuyShijiaUI N = car id 2..5)
            PageType[] shijia = { PageType.shijia1, PageType.shijia2, PageType.shijia3, PageType.shijia4 };
            if (testCar >= 2 && testCar <= 5)
            {
                ui.openUI(shijia[testCar - 2]);
            }
            GameFacadeManager.Instance.matchEndShijiPop(cm.ShijiaNum);
        }
    }

    protected virtual void matchChengjiu()
    {
    }
}
