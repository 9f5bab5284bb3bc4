using UnityEngine;

public class BuyShijiaUI : PopBase
{
    public UIButton closeBtn;
    public UIButton confirmBtn;
    public int N;
    private string[] peizhiArr;
    private PageConfig config;
    void Start()
    {
        UIEventListener.Get(closeBtn.gameObject).onClick = closeDown;
        UIEventListener.Get(confirmBtn.gameObject).onClick = confirmDown;
    }

    public override void Exit()
    {
        base.Exit();
        UIManager.GetInstance().maskUI.gameObject.SetActive(false);
        UIManager.GetInstance().setMaskDepth(23);

    }

    public override void Refresh(object refreshData)
    {
        base.Refresh(refreshData);

        UIManager.GetInstance().setMaskDepth(500);
        UIManager.GetInstance().maskUI.gameObject.SetActive(true);

        if (N == 2)
        {
            config = ConfigManager.GetInstance().pagesConfig.GetCfg(PageType.shijia1.ToString());
        }
        else if (N == 3)
        {
            config = ConfigManager.GetInstance().pagesConfig.GetCfg(PageType.shijia2.ToString());
        }
        else if (N == 4)
        {
            config = ConfigManager.GetInstance().pagesConfig.GetCfg(PageType.shijia3.ToString());
        }
        else if (N == 5)
        {
            config = ConfigManager.GetInstance().pagesConfig.GetCfg(PageType.shijia4.ToString());
        }
        peizhiArr = config.peizhi.Split(',');
    }

    private void closeDown(GameObject go)
    {
        this.Exit();

        ShijieEndUI ui = UIManager.GetInstance().openUI(PageType.shijiaend) as ShijieEndUI;
        ui.endShijia = this;
        ui.exec += Exit;
    }

    private void confirmDown(GameObject go)
   {
        int n = N;
        int bzj = 26;
        string productid = "4";
        if (n == 2)
        {
            bzj = 7;
            productid = "1";
        }
        else if (n == 3)
        {
            bzj = 12;
            productid = "2";
        }
        else if (n == 4)
        {
            bzj = 20;
            productid = "3";
        }

        string order = GameFacadeManager.convertRMB2Order(4, bzj) ;

        orderNotify("1|");
    }

    private void orderNotify(string str)
    {

        GameFacadeManager.isOrderHit = false;
        this.Exit();
        GameFacadeManager.orderNotifyPrefProcesss();
        if (str.EndsWith("1|"))
        {
            ConfigManager.GetInstance().Idx = N;
            ConfigManager.GetInstance().setUnlockCar(N);
            GameFacadeManager.Instance.openTipTxt("successful");
            ConfigManager.GetInstance().Money = int.Parse(peizhiArr[0]);
            ConfigManager.GetInstance().CurrItem1 = int.Parse(peizhiArr[1]);
            ConfigManager.GetInstance().CurrItem2 = int.Parse(peizhiArr[2]);
            ConfigManager.GetInstance().CurrItem3 = int.Parse(peizhiArr[3]);
        }
        else
        {
            GameFacadeManager.Instance.openTipTxt("支付失败");
        }
    }

    
}
