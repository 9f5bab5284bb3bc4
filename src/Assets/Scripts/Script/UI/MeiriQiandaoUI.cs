/*
 * Shows the daily sign-in popup for seven days. Start takes the current day index n from
 * GameFacadeManager.days and reads the qiandao page config, whose peizhi (reward types) and
 * songpeizhi (amounts) are parallel comma lists indexed by day. It then fills the labels and marks
 * each day slot. Confirm adds to the sign-in total, reports achievement progress, grants day n's
 * reward and exits. Exit lets popLibaoHomeAndQiandaoProcess choose how the popup closes.
 */
using UnityEngine;
public class MeiriQiandaoUI : PopBase {
    public UIButton confirmBtn;    
    PagesConfig pages;
    string[] peizhiArr;
    string[] songpeizhiArr;
    public UILabel[] introArrL;
    public UILabel contentL;
    public GameObject[] txArr;
    public GameObject[] gouArr;
    private int skillNum = 3;
    private int jinbiNum = 100;
    int n;

	void Start () {
        GameFacadeManager.Instance.tv_amount = 0;
        n = GameFacadeManager.Instance.days;        

        UIEventListener.Get(confirmBtn.gameObject).onClick = confirmDown;
        pages = ConfigManager.GetInstance().pagesConfig;
        PageConfig page = pages.GetCfg(PageType.qiandao.ToString());
        peizhiArr = page.peizhi.Split(new char[] { ',' });
        songpeizhiArr = page.songpeizhi.Split(new char[] { ',' });

        string desc = string.Empty;
        // introArrL must be no longer than peizhiArr and songpeizhiArr, because each label index
        // reads both.
        for (int i = 0; i < introArrL.Length; i++)
        {
            if (peizhiArr[i] == "0")
            {
                desc = "";
            }else if (peizhiArr[i] == "1")
            {
                desc = "";
            }else if (peizhiArr[i] == "2")
            {
                desc = "";
            }
            else if (peizhiArr[i] == "3")
            {
                desc = "";
            }
            introArrL[i].text = desc + songpeizhiArr[i];
        }

        // Example: with n = 3, days 0 to 2 show a tick and day 3 shows the current-day marker;
        // txArr and gouArr need at least 7 entries.
        for(int i=0;i<7;i++){
            if(n== i){
				txArr[i].SetActive(true);
			}
            if (n > i)
            {
				gouArr[i].SetActive(true);
			}
		}
	}

	/// <summary>
	/// Types "0" to "3" set Money or CurrItem1 to CurrItem3 to the parsed amount. The tip shows the
	/// day counted from 1; for example, h = 2 with type "1" and amount "5" shows "day 3 sprint +5".
	/// </summary>
	void getJiangli(int h){

        string p = peizhiArr[h];
        string num = songpeizhiArr[h];

        if (p == "0")
        {
            ConfigManager.GetInstance().Money = int.Parse(num);
            GameFacadeManager.Instance.openTipTxt("day " + (1 + h) + " " + "coin +"+num);

        }
        else if (p == "1")
        {
            ConfigManager.GetInstance().CurrItem1 = int.Parse(num);
            GameFacadeManager.Instance.openTipTxt("day " + (1 + h) + " " + "sprint +" + num);

        }
        else if (p == "2")
        {
            ConfigManager.GetInstance().CurrItem2 = int.Parse(num);
            GameFacadeManager.Instance.openTipTxt("day " + (1 + h) + " " + "shield +" + num);

        }
        else if (p == "3")
        {
            ConfigManager.GetInstance().CurrItem3 = int.Parse(num);
            GameFacadeManager.Instance.openTipTxt("day " + (1 + h) + " " + "lighting +" + num);

        }
        contentL.text = chanceTxt(p, num);        
    }    
    
    /// <summary>
    /// Returns the reward name followed by two spaces and the amount; an unknown type gives an
    /// empty name, for example "  5".
    /// </summary>
    string chanceTxt(string a,string b){
		string str =string.Empty;
		switch(a){
            case "0":
                str = "coin";
				break;
			case "1":
                str = "sprint";
				break;
			case "2":
                str = "shield";
				break;
			case "3":
                str = "lighting";
				break;
            case "4":
                str = "gold bonus";
                break;
		}

		return str+"  "+b;
	}

	/// <summary>
	/// The sign-in count is raised and reported before the reward is granted and the popup closes.
	/// </summary>
	void confirmDown(GameObject go){
        ConfigManager.GetInstance().QiandaoHistoryNum++;
        ConfigManager.GetInstance().isChengjiuConditionFinish((byte)Achievement.acNewSystem, (int)NewChengJiuEnum.signInTotalNum, ConfigManager.GetInstance().QiandaoHistoryNum);        
		getJiangli(n);
		Exit();
	}

	void closeDown(GameObject go){
		Exit();
	}

    /// <summary>
    /// If popLibaoHomeAndQiandaoProcess returns true, the popup closes by clearing isOpen and
    /// calling OnExit instead of base.Exit.
    /// </summary>
    public override void Exit()
    {
		if (GameFacadeManager.Instance.popLibaoHomeAndQiandaoProcess())
        {
            isOpen = false;
            OnExit();
        }
        else
        {
            base.Exit();
        }
       
    }

}
