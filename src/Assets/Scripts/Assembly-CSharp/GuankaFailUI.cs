using System;
using UnityEngine;

public class GuankaFailUI : PopBase
{
	public UIButton backBtn;

	public UILabel shijiaL;

	public UILabel lostL;

	public UIButton shijiaBtn;

	public GameObject shijiaObj;

	public UISprite carportSp;

	private string[] peizhiArr;

	private int shijiaID;

	public UILabel fuckL;

	private int ShijiaNumLimit = 2;

	private void Start()
	{
	}

	public void UpdateShijia()
	{
		CarConfig cfg = ConfigManager.GetInstance().carsConfig.GetCfg((uint)shijiaID);
		carportSp.spriteName = cfg.carlogo;
		shijiaL.text = cfg.name;
	}

	public bool isFuckLockCar()
	{
		shijiaID = int.Parse(peizhiArr[ConfigManager.GetInstance().ShijiaNum]);
		bool flag = ConfigManager.GetInstance().isUnlockCar(shijiaID);
		while (flag)
		{
			ConfigManager.GetInstance().ShijiaNum++;
			if (ConfigManager.GetInstance().ShijiaNum >= ShijiaNumLimit)
			{
				return false;
			}
			shijiaID = int.Parse(peizhiArr[ConfigManager.GetInstance().ShijiaNum]);
			flag = ConfigManager.GetInstance().isUnlockCar(shijiaID);
		}
		if (ConfigManager.GetInstance().ShijiaNum >= ShijiaNumLimit)
		{
			return false;
		}
		return true;
	}

	public override void Refresh(object refreshData)
	{
		base.Refresh(refreshData);
		PageConfig cfg = ConfigManager.GetInstance().pagesConfig.GetCfg(PageType.fail.ToString());
		peizhiArr = cfg.peizhi.Split(',');
		if (ConfigManager.GetInstance().CurrLevel == 1)
		{
			UIEventListener.Get(backBtn.gameObject).onClick = backDown;
			GameFacadeManager.Instance.matchEndPopLibaoFirstGw();
			shijiaObj.SetActive(false);
		}
		else
		{
			Debug.Log("ConfigManager.GetInstance().CurrLevel==>" + ConfigManager.GetInstance().CurrLevel);
			GameFacadeManager.Instance.matchEndPopLibaoSucess(ConfigManager.GetInstance().CurrLevel, "11");
			UIEventListener.Get(backBtn.gameObject).onClick = backDown;
			shijiaObj.SetActive(false);
		}
		if (MatchManager.matchType == MatchType.TAOTAI_MATCH)
		{
			lostL.text = "淘汰";
		}
		SoundController.instance.PlayBgmSound("lose", true);
	}

	private void shijiaDown(GameObject go)
	{
		GameFacadeManager.isShijia = true;
		GameFacadeManager.Instance.loadShijiaLevel(shijiaID);
	}

	private void backDown(GameObject go)
	{
		Exit();
		Jiesuan jiesuan = UIManager.GetInstance().openUI(PageType.jiesuan) as Jiesuan;
		jiesuan.IsSuccess = false;
	}
}
