/*
 * Lays out a scrollable two-column grid of gift-pack buttons and handles buying them. On enable,
 * packs already bought are hidden and the rest are placed after the first button. A click stores
 * the button and goes straight to orderNotify with a success result. orderNotify asks
 * GameFacadeManager to record the pack, then grants the rewards listed in that pack's page config.
 * The other button swaps the shop root from the gift view to the coin view.
 */
using System;

using UnityEngine;

/// <summary>
/// 活动页面
/// </summary>
public class ShangchenglibaoScrollUI : DangPage
{
	private ShangchengRootUI shangChengRoot;
	public UIButton[] btnArr;
	public UIButton JbSwitchBtn;
	public UIScrollView scrollPane;
	public float firstYPost = -65.2f;
	public float padingLeft = 648.7f;
	public float padingTop = -372.9f;

	void Start () 
	{
        // The shop root must sit exactly three parents up; the coin switch uses it.
        shangChengRoot = transform.parent.parent.parent.GetComponent<ShangchengRootUI>();

		for (int i = 0; i < btnArr.Length; i++)
		{
			UIEventListener.Get(btnArr[i].gameObject).onClick = btnDown;
		}
		UIEventListener.Get(JbSwitchBtn.gameObject).onClick = btnJbSwitch;
	}

	public void btnJbSwitch(GameObject go)
	{
        shangChengRoot.libao.transform.gameObject.SetActive(false);
        shangChengRoot.jibi.transform.gameObject.SetActive(true);
	}
	GameObject goBar;

	public void btnDown(GameObject go)
	{
        // goBar is kept in a field because orderNotify reads the clicked button from it rather
        // than from a parameter.
        goBar = go;
        string danxuan = GameFacadeManager.Instance.getShopLibaoOrder(go.name);

        Debug.Log("礼包=====》》" + go.name + "  " + danxuan);

        orderNotify("1|");

	}

	void orderNotify(string str)
	{
		GameFacadeManager.isOrderHit = false;
		GameFacadeManager.orderNotifyPrefProcesss ();
		// Only a result ending in "1|" counts as paid; any other result shows the failure tip.
		if (str.EndsWith ("1|")) {
            if(goBar!=null)
			{
                string name = goBar.name;
                int s = GameFacadeManager.Instance.setShopLibao(name);
                if (s >= 1)
                {
                    PagesConfig cpagesConfig = ConfigManager.GetInstance().pagesConfig;
                    Debug.Log("pagetype.ToString() " + name);
                    PageConfig cpageConfig = cpagesConfig.GetCfg(name.Trim());
                    // peizhi needs at least seven comma-separated fields. Index 0 is skipped, and
                    // indices 1 to 6 are money, three item counts, a car to unlock and a draw
                    // count. int.Parse throws on any non-numeric field.
                    string[] peizhi = cpageConfig.peizhi.Split(',');
                    if (peizhi != null && peizhi.Length > 6)
                    {
                        int money = int.Parse(peizhi[1]);
                        int CurrItem1 = int.Parse(peizhi[2]);
                        int CurrItem2 = int.Parse(peizhi[3]);
                        int CurrItem3 = int.Parse(peizhi[4]);
                        int unlockCar = int.Parse(peizhi[5]);
                        int CurrItem4 = int.Parse(peizhi[6]);

                        // A zero or negative field leaves that setting unchanged.
                        if (money > 0) ConfigManager.GetInstance().Money = money;
                        if (CurrItem1 > 0) ConfigManager.GetInstance().CurrItem1 = CurrItem1;
                        if (CurrItem2 > 0) ConfigManager.GetInstance().CurrItem2 = CurrItem2;
                        if (CurrItem3 > 0) ConfigManager.GetInstance().CurrItem3 = CurrItem3;
                        if (unlockCar > 0) ConfigManager.GetInstance().setUnlockCar(unlockCar);
                        if (CurrItem4 > 0) ConfigManager.GetInstance().CurrItem4ChouCi = CurrItem4;
                    }
                    // When setShopLibao returns more than 1, the button stops taking clicks and
                    // its second child is hidden.
                    if (s > 1)
                    {
                        goBar.transform.GetComponent<BoxCollider>().enabled = false;
                        goBar.transform.GetChild(1).gameObject.SetActive(false);
                    }
                }
			   GameFacadeManager.Instance.openTipTxt("successful");
			}
		}
		else {
		   GameFacadeManager.Instance.openTipTxt("支付失败");
		}
	}

    /// <summary>
    /// 语言-兼容盖住无法滚动
    /// </summary>
    public void OnEnable()
    {
        float firstYPost2 = firstYPost;
        btnArr[0].transform.localPosition = new Vector3(0, firstYPost,0);
        //填补 - 购买不可显示的dp
        string danxuan = string.Empty;
        int j = 0;
        // Button 0 holds the top-left cell, so odd j goes right on the current row and then moves
        // y down by padingTop, while even j goes left. With the defaults, button 0 is at
        // (0,-65.2), j=1 at (648.7,-65.2) and j=2 at (0,-438.1).
        for (int i = 1; i < btnArr.Length; i++)
        {
            danxuan = btnArr[i].transform.name;
            bool payFlag = GameFacadeManager.Instance.isBuyShopLibao(danxuan);
            
            if (!payFlag)
            {
                j++;
                if (j % 2 == 0)
                {
                    btnArr[i].transform.localPosition = new Vector3(0, firstYPost2, 0);
                }
                else
                {
                    btnArr[i].transform.localPosition = new Vector3(padingLeft, firstYPost2, 0);
                    firstYPost2 += padingTop;
                }

            }
            else
            {
                btnArr[i].transform.gameObject.SetActive(false);
            }
            
        }

        scrollPane.SetDragAmount(0, 0, false);
    }


    void Update()
	{
		GameFacadeManager.Instance.backEscape();
	}

    public override void Refresh(object refreshData)
    {
        base.Refresh(refreshData);
    }
}
