using System;
using NativeConst;
using UnityEngine;

public class GoumaiDefUI : PopBase
{
	public UIButton closeBtn;

	public UIButton confirmBtn;

	public UILabel jinbibzL;

	public UILabel jinb2yL;

	public UILabel y2jinbL;

	public UILabel title;

	private UIBase fatherUI;

	public int popType;

	private int money;

	private PageConfig p;

	private int[] rmbYIniArr;

	private int[] jinbiIniArr;

	private void Start()
	{
		UIEventListener.Get(closeBtn.gameObject).onClick = closeDown;
		UIEventListener.Get(confirmBtn.gameObject).onClick = confirmDown;
		initPeizhi();
	}

	public void setFatherUI(UIBase fatherPop)
	{
		fatherUI = fatherPop;
	}

	private void closeDown(GameObject go)
	{
		Exit();
		if (fatherUI != null && popType != 1 && popType != 2)
		{
			fatherUI.Exit();
			fatherUI.exitAfter();
			fatherUI = null;
		}
	}

	private void confirmDown(GameObject go)
	{
		if (fatherUI != null)
		{
			if (popType == 0)
			{
				int[] array = convert2Text();
				string text = GameFacadeManager.convertRMB2Order(1, array[1]);
                orderNotify("1|");
			}
			else if (popType == 1)
			{
				string text2 = GameFacadeManager.convertRMB2Order(2, money);
                orderNotify("1|");
			}
			else if (popType == 2)
			{
				fatherUI.matchContinue(true);
				fatherUI = null;
				Exit();
			}
		}
		else if (popType == 0)
		{
			int[] array2 = convert2Text();
			string text3 = GameFacadeManager.convertRMB2Order(1, array2[1]);
            orderNotify("1|");
		}
		else if (popType == 1)
		{
			string text4 = GameFacadeManager.convertRMB2Order(2, money);
            orderNotify("1|");
		}
		else if (popType == 2)
		{
			Exit();
		}
	}

	private void orderNotify(string str)
	{
		GameFacadeManager.isOrderHit = false;
		Exit();
		GameFacadeManager.orderNotifyPrefProcesss();
		if (str.EndsWith("1|"))
		{
			GameFacadeManager.Instance.openTipTxt("successful");
			if (fatherUI != null)
			{
				if (popType == 0)
				{
					int[] array = convert2Text();
					ConfigManager.GetInstance().Money = array[2];
				}
				fatherUI.matchContinue(true);
				fatherUI = null;
			}
			else if (popType == 0)
			{
				int[] array2 = convert2Text();
				ConfigManager.GetInstance().Money = array2[2];
			}
		}
		else
		{
			if (fatherUI != null)
			{
				fatherUI.matchContinue(false);
				fatherUI = null;
			}
			GameFacadeManager.Instance.openTipTxt("purchase was unsuccessful");
		}
	}

	public void setText(int m, int outType = 0, string tip = null, string level = null)
	{
		money = m;
		if (popType == 0)
		{
			int[] array = convert2Text();
			jinbibzL.text = array[0] + string.Empty;
			jinb2yL.text = array[1] + string.Empty;
			y2jinbL.text = array[2] + "coin";
		}
		else if (popType == 1)
		{
			jinbibzL.text = money + string.Empty;
			jinb2yL.text = tip;
			title.text = level.Substring(level.Length - 1, 1).ToUpper();
		}
		else if (popType == 2)
		{
			jinbibzL.text = tip;
		}
	}

	private void Update()
	{
	}

	public static int[] ToIntArray(string[] Content)
	{
		int[] array = new int[Content.Length];
		for (int i = 0; i < Content.Length; i++)
		{
			array[i] = Convert.ToInt32(Content[i].ToString());
		}
		return array;
	}

	private void initPeizhi()
	{
		if (p == null)
		{
			p = ConfigManager.GetInstance().pagesConfig.GetCfg(PageType.shop.ToString());
			string[] array = p.peizhi.Split(',');
			string[] array2 = p.czpeizhi.Split(',');
			if (array == null || array2 == null || array2.Length != array.Length)
			{
				Debug.LogError("config error！！！");
				Debug.Break();
			}
			rmbYIniArr = ToIntArray(array);
			jinbiIniArr = ToIntArray(array2);
		}
	}

	private int[] convert2Text()
	{
		initPeizhi();
		int[] array = new int[3];
		int money = ConfigManager.GetInstance().Money;
		int num = this.money - money;
		if (num > 0)
		{
			array[0] = num;
			if (num > jinbiIniArr[jinbiIniArr.Length - 1])
			{
				array[1] = rmbYIniArr[jinbiIniArr.Length - 1];
				array[2] = jinbiIniArr[jinbiIniArr.Length - 1];
			}
			else
			{
				for (int i = 0; i < jinbiIniArr.Length; i++)
				{
					if (num <= jinbiIniArr[i])
					{
						array[1] = rmbYIniArr[i];
						array[2] = jinbiIniArr[i];
						break;
					}
				}
			}
		}
		return array;
	}
}
