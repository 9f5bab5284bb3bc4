using UnityEngine;

public class ChengjiuItem : MonoBehaviour {
  
    public UILabel finishL;
    public UIButton linquBtn;
    public UILabel conditionL;
    public UILabel coinL;
    public GameObject yilinquObj;
    public GameObject weifinishObj;
    public CjConfig cj;

    private ChengjiuUI ui;
    private TopUI top;
    
    public string lingQu = "0_0";
    void Start()
    {

        UIEventListener.Get(linquBtn.gameObject).onClick = linquDown;

        top = UIManager.GetInstance().getUI(PageType.top) as TopUI;
    }

    private void linquDown(GameObject go)
    {
        if (cj.chengjiuType == (int)ChengjiuType.dayType)
        {
            ConfigManager.GetInstance().setFinishDayChengjiu(cj, 1);
            lingQu = "2" + "_" + lingQu.Substring(lingQu.IndexOf('_') + 1);

            ConfigManager.GetInstance().isDayRedSp();

        }
        else if (cj.chengjiuType == (int)ChengjiuType.historyType)
        {
            ConfigManager.GetInstance().setFinishHistoryChengjiu(cj, 1);
            lingQu = "2" + "_" + lingQu.Substring(lingQu.IndexOf('_') + 1);

            ConfigManager.GetInstance().isHistoryRedSp();
        }

        ui = UIManager.GetInstance().getUI(PageType.chengjiu) as ChengjiuUI;


         
        getJiangli(cj.jiangliType1, 1);
        
        if (cj.jiangliNum2 != 0)
        {
            getJiangli(cj.jiangliType2, 2);
        }
      
        linquCj();
        ConfigManager.GetInstance().isRedSp();
        
    }

    private void setTip()
    {
    }

    private void getJiangli(int t,int n)
    {
        int num = 0;
        if(n==1)
        {
            num = cj.jiangliNum1;
        }else
        {
            num = cj.jiangliNum2;
        }
        if (t == 1)
        {
            ConfigManager.GetInstance().Money = num;
            GameFacadeManager.Instance.openTipTxt("coin+ " + num);

        }
        else if (t == 6)
        {
            ConfigManager.GetInstance().setUnlockCar(num);
            GameFacadeManager.Instance.openTipTxt("a free car "+GameFacadeManager.Instance.getCarName(num));
        }
        else if (t == 3)
        {
            ConfigManager.GetInstance().CurrItem1 = num;
            GameFacadeManager.Instance.openTipTxt("sprint+ " + num);
        }
        else if (t == 4)
        {
            ConfigManager.GetInstance().CurrItem2 = num;
            GameFacadeManager.Instance.openTipTxt("shield+ " + num);
        }
        else if (t == 5)
        {
            ConfigManager.GetInstance().CurrItem3 = num;
            GameFacadeManager.Instance.openTipTxt("lighting+ " + num);
        }
    }

    public void linquCj()
    {
        weifinishObj.gameObject.SetActive(false);
        yilinquObj.gameObject.SetActive(true);
        finishL.gameObject.SetActive(false);
        linquBtn.gameObject.SetActive(false);
    }

    public void closeCj()
    {        
        finishL.gameObject.SetActive(true);
        int mNum = cj.conditionNum;
        int nn = ConfigManager.GetInstance().getCurrFinishedNum(cj.chengjiuType,cj.conditionType);
        finishL.text = nn + "/" + mNum;
        linquBtn.gameObject.SetActive(false);
    }

    public void nofinishCj()
    {
        weifinishObj.gameObject.SetActive(true);
        yilinquObj.gameObject.SetActive(false);
        linquBtn.gameObject.SetActive(false);
        finishL.gameObject.SetActive(true);
        int nn = ConfigManager.GetInstance().getCurrFinishedNum(cj.chengjiuType, cj.conditionType);
        int mNum = cj.conditionNum;

        finishL.text = nn + "/" + mNum;
    }

    public void openCj()
    {        
        weifinishObj.gameObject.SetActive(true);
        yilinquObj.gameObject.SetActive(false);        
        linquBtn.gameObject.SetActive(true);
        finishL.gameObject.SetActive(false);
    }
   
}
