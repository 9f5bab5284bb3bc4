using System;
using NativeConst;
using UnityEngine;

/// <summary>
/// Pre-match popup for three items. Cost is the count in the selected slot times that slot's unit
/// price from the page config peizhi field.
/// </summary>
public class DaojuUI : PopBase
{
	public UISprite skillSp;

	private string[] peizhiArr;

	public UILabel numL;

	public UILabel countL;

	public UIButton leftBtn;

	public UIButton rightBtn;

	public UIButton closeBtn;

	public UIButton confirmBtn;

	public UIButton cancelBtn;

	public UIButton skillBtn;

	private int[] skillArr = new int[3] { 10, 10, 10 };

	private int num = 10;

	private int bindex;

	public int Num
	{
		get
		{
			return num;
		}
		set
		{
			// Negative counts clamp to 0. peizhi must hold at least three comma-separated integers
			// and is split only once. Example: with price 50 and count 10, countL shows "500".
			num = value;
			if (num < 0)
			{
				num = 0;
			}
			skillArr[bindex] = num;
            Debug.Log("bindex " + bindex);
			if (peizhiArr == null)
			{
				PageConfig cfg = ConfigManager.GetInstance().pagesConfig.GetCfg(PageType.daoju.ToString());
				peizhiArr = cfg.peizhi.Split(',');
			}
			int unitPrice = int.Parse(peizhiArr[bindex]);
			countL.text = (skillArr[bindex] * unitPrice).ToString();
			numL.text = num.ToString();
		}
	}

	private int Bindex
	{
		get
		{
			return bindex;
		}
		set
		{
			// Wraps around, so 3 becomes 0 and -1 becomes 2. The Num assignment then refreshes the
			// cost and count labels for the new slot.
			bindex = value;
			if (value > 2)
			{
				bindex = 0;
			}
			if (value < 0)
			{
				bindex = 2;
			}
			Num = skillArr[bindex];
			if (bindex == 0)
			{
				skillSp.spriteName = "ui_quanchangtisu";
			}
			else if (bindex == 1)
			{
				skillSp.spriteName = "ui_fangyu";
			}
			else if (bindex == 2)
			{
				skillSp.spriteName = "ui_leidian";
			}
		}
	}

	private void Start()
	{
		UIEventListener.Get(skillBtn.gameObject).onClick = skillDown;
		UIEventListener.Get(leftBtn.gameObject).onClick = leftDown;
		UIEventListener.Get(rightBtn.gameObject).onClick = rightDown;
		UIEventListener.Get(closeBtn.gameObject).onClick = closeDown;
		UIEventListener.Get(confirmBtn.gameObject).onClick = confirmDown;
		UIEventListener.Get(cancelBtn.gameObject).onClick = cancelDown;
	}

	public void open(int n)
	{
		GameFacadeManager.Instance.IsCloseEngineSound = true;
		switch (n)
		{
		case 1:
			// Only the chosen slot starts at 10, and the other slots go to 0.
			skillArr = new int[3] { 10, 0, 0 };
			Bindex = 0;
			break;
		case 2:
			skillArr = new int[3] { 0, 10, 0 };
			Bindex = 1;
			break;
		case 3:
			skillArr = new int[3] { 0, 0, 10 };
			Bindex = 2;
			break;
		}
	}

	public void syMoney()
	{
		int num = ConfigManager.GetInstance().Money - int.Parse(countL.text);
	}

	public override void Refresh(object refreshData)
	{
		base.Refresh(refreshData);
		syMoney();
		// Pauses game time while the popup is open. Exit sets it back to 1.
		Time.timeScale = 0f;
		CarCamera.Instance.bShakeByHit = false;
	}

	public override void Exit()
	{
		base.Exit();
		GameFacadeManager.Instance.IsCloseEngineSound = false;
		Time.timeScale = 1f;
	}

	private void skillDown(GameObject go)
	{
		Bindex++;
	}

	private void leftDown(GameObject go)
	{
		// Decrement stops at 1.
		if (skillArr[bindex] > 1)
		{
			Num--;
		}
		syMoney();
	}

	private void rightDown(GameObject go)
	{
		Num++;
		syMoney();
	}

	private void closeDown(GameObject go)
	{
		Exit();
	}

	private void confirmDown(GameObject go)
	{
		// The price is read back from the displayed label text, so countL must always hold a plain
		// integer.
		int num = int.Parse(countL.text);
		bool flag = GameFacadeManager.Instance.isEnoughMoney(num);
		if (!flag)
		{
			// When money is short this popup goes inactive and is handed to the purchase page as
			// its father.
			active = false;
			GoumaiDefUI goumaiDefUI = UIManager.GetInstance().openUI(PageType.goumaidef) as GoumaiDefUI;
			goumaiDefUI.setFatherUI(this);
			goumaiDefUI.setText(num);
		}
		else
		{
			matchContinue(true);
		}
	}

	private void cancelDown(GameObject go)
	{
		Exit();
	}

	private void Update()
	{
	}

	public override void matchContinue(bool isContinue)
	{
		if (isContinue)
		{
			int num = int.Parse(countL.text);
			ConfigManager.GetInstance().Money = -num;
			ConfigManager.GetInstance().CurrItem1 = skillArr[0];
			ConfigManager.GetInstance().CurrItem2 = skillArr[1];
			ConfigManager.GetInstance().CurrItem3 = skillArr[2];
			NewMatchUI newMatchUI = UIManager.GetInstance().getUI(PageType.match) as NewMatchUI;
			newMatchUI.chanceItemLabel(newMatchUI.item1L, ConfigManager.GetInstance().CurrItem1);
			newMatchUI.chanceItemLabel(newMatchUI.item2L, ConfigManager.GetInstance().CurrItem2);
			newMatchUI.chanceItemLabel(newMatchUI.item3L, ConfigManager.GetInstance().CurrItem3);
			Exit();
		}
		else
		{
			Exit();
		}
		if (UIManager.GetInstance().isExistPage(PageType.matchsz))
		{
			UIManager.GetInstance().closeUI(PageType.matchsz);
		}
	}
}
