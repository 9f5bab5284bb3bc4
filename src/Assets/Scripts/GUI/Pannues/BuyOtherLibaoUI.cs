using UnityEngine;

public class BuyOtherLibaoUI : PopBase
{
    public string pagetype;
    public UIButton confirmBtn;
    public UIButton closeBtn;
    private PageConfig config;
    private string[] peizhiArr;
    void Start()
    {
        UIEventListener.Get(closeBtn.gameObject).onClick = closeDown;
        UIEventListener.Get(confirmBtn.gameObject).onClick = confirmDown;
    }

    private void closeDown(GameObject go)
    {
        this.Exit();
    }

    private void confirmDown(GameObject go)
    {

        string order = GameFacadeManager.Instance.getShopLibaoOrder(go.name) ;
        Debug.Log("试驾礼包=====》》" + go.name + "  " + order);
        string err = string.Empty;
		orderNotify("1|");
    }

    public override void Exit()
    {
        base.Exit();
    }

    private void orderNotify(string str)
    {
        GameFacadeManager.isOrderHit = false;
        this.Exit();
        GameFacadeManager.orderNotifyPrefProcesss();
        if (str.EndsWith("1|"))
        {
            int money = int.Parse(peizhiArr[1]);
            int tiemtiger = int.Parse(peizhiArr[2]);
            int supperspeed = int.Parse(peizhiArr[3]);
            int addshield = int.Parse(peizhiArr[4]);
            int countcar = int.Parse(peizhiArr[5]);
            int otheritem = int.Parse(peizhiArr[6]);

            if (money > 0)
            {
                ConfigManager.GetInstance().Money = money;
            }
            if (tiemtiger > 0)
            {
                ConfigManager.GetInstance().CurrItem1 = tiemtiger;
            }
            if (supperspeed > 0)
            {
                ConfigManager.GetInstance().CurrItem2 = supperspeed;
            }
            if (addshield > 0)
            {
                ConfigManager.GetInstance().CurrItem3 = addshield;
            }
            if (countcar > 0)
            {
                ConfigManager.GetInstance().setUnlockCar(countcar);
            }
            if (otheritem > 0)
            {
                ConfigManager.GetInstance().CurrItem4ChouCi = otheritem;
            }
            GameFacadeManager.Instance.setShopLibao(pagetype);
            GameFacadeManager.Instance.openTipTxt("successful");
        }
        else
        {
            GameFacadeManager.Instance.openTipTxt("支付失败");
        }
    }

    public override void Refresh(object refreshData)
    {
        base.Refresh(refreshData);

        UIManager.GetInstance().maskPanel.depth = 400;
        UIManager.GetInstance().maskUI.gameObject.SetActive(true);

        config = ConfigManager.GetInstance().pagesConfig.GetCfg(pagetype);





        peizhiArr = config.peizhi.Split(',');


    }

    void openMask()
    {
        if (isOpen)
        {
            UIManager.GetInstance().maskUI.gameObject.SetActive(true);
        }
    }

    public void open()
    {
        Time.timeScale = 1f;
    }



}
