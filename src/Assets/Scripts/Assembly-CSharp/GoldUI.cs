using System;
using NativeConst;
using UnityEngine;

public class GoldUI : PopBase
{
	public UIButton closeBtn;

	public UIButton confirmBtn;

	public int bigLebel;

	private int l;

	private void Start()
	{
		UIEventListener.Get(closeBtn.gameObject).onClick = closeDown;
		UIEventListener.Get(confirmBtn.gameObject).onClick = confirmDown;
		ConfigManager instance = ConfigManager.GetInstance();
		PageConfig cfg = instance.pagesConfig.GetCfg(PageType.gold.ToString());
		l = int.Parse(cfg.priceMoney);
	}

	private void closeDown(GameObject go)
	{
		Exit();
	}

	public override void Refresh(object refreshData)
	{
		base.Refresh(refreshData);
		UIPanel component = UIManager.GetInstance().maskUI.GetComponent<UIPanel>();
		component.depth = 500;
	}

	public override void Exit()
	{
		base.Exit();
		UIPanel component = UIManager.GetInstance().maskUI.GetComponent<UIPanel>();
		component.depth = 23;
	}

	private void Update()
	{
	}

	private void confirmDown(GameObject go)
	{
		string text = "10014";
		Debug.Log("门票=====》》10014");
		orderNotify("1|");
	}

	private void orderNotify(string str)
	{
		GameFacadeManager.isOrderHit = false;
		Exit();
		GameFacadeManager.orderNotifyPrefProcesss();
		if (str.EndsWith("1|"))
		{
			GameFacadeManager.Instance.openTipTxt("successful");
			ConfigManager.GetInstance().Ticket++;
		}
		else
		{
			GameFacadeManager.Instance.openTipTxt("支付失败");
		}
	}
}
