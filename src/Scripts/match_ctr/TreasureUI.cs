/*
 * Runs a 16-cell prize wheel as a per-frame state machine: Update calls whatever method exec
 * holds, and each phase advances the draw by assigning the next one. A paid draw calls
 * resetDuobao, which picks a weighted target cell and adds eight laps. A fast phase shortens the
 * step delay, a slow phase lengthens it, and the cell where the steps run out is awarded. A multi
 * draw repeats this M times with a one-second pause and records results in bonuList, and the jump
 * button can skip its remaining spins.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TreasureUI : UIBase
{

	public UILabel oneL;
	public UILabel mutiL;

	public int oneMoney;
	public int mutiMoney;

	TopUI topUI;
    public UIButton jumpBtn;
	string[] typeArr;
    string[] numArr;
    string[] rankArr;

    public TreasureItem[] treasureArr;

    public UIButton oneBtn;
	public UIButton mutibtn;
	public Transform caport;
	public UISprite sp;

    /// <summary>
    /// exec holds idle, a wheel phase, jiangli or wait, and the phases replace it to move the draw
    /// along.
    /// </summary>
    delegate void runMeth();

    runMeth exec;


    float ss;
    float beishu;

    /// <summary>
    /// Cells won in the current multi draw, in order. The list is cleared once a multi draw is paid
    /// for, and jumpCalc appends to it on a skip.
    /// </summary>
    List<int> bonuList = new List<int>();
	public UILabel label;
	public int cc;

    bool isBtnEnabled = true;
    /// <summary>
    /// The setter returns early on an unchanged value. On a real change it also locks or unlocks
    /// the top bar, so topUI must already have been looked up by Refresh.
    /// </summary>
    public bool IsBtnEnabled
    {
        get { return isBtnEnabled; }
        set
        {
            if (isBtnEnabled == value)
            {
                return;
            }
            isBtnEnabled = value;
            oneBtn.enabled = isBtnEnabled;
            mutibtn.enabled = isBtnEnabled;
            oneBtn.isEnabled = isBtnEnabled;
            mutibtn.isEnabled = isBtnEnabled;
            topUI.setBtnEnabled(isBtnEnabled);
        }
    }

	/// <summary>
	/// Only acts while buttons are locked, which is during a draw. It stops the wheel, rolls
	/// results for the remaining spins and hands them with the current spin number to the jump
	/// page; this method grants none of those rewards itself.
	/// </summary>
	void jumpDown(GameObject go)
	{
        if (!isBtnEnabled)
        {
            exec = idle;
            jumpCalc();
            LianxuChoujiang jump = UIManager.GetInstance().openUI(PageType.jump) as LianxuChoujiang;
            jump.startIndex = mutiIndex;
            jump.setContent(bonuList);
            IsBtnEnabled = true;
            resetDuobao();
            jumpBtn.gameObject.SetActive(false);
        }
	}

	public override void Exit()
	{
		base.Exit();
		UIManager.GetInstance().maskUI.gameObject.SetActive(false);
		if (topUI == null)
		{
			topUI = UIManager.GetInstance().getUI(PageType.top) as TopUI;
		}
		topUI.openNoAddPane();
	}

	public override void Refresh(object refreshData)
	{
		base.Refresh(refreshData);
		UIEventListener.Get(jumpBtn.gameObject).onClick = jumpDown;
		exec = idle;
		UIManager.GetInstance().maskUI.gameObject.SetActive(true);
		if (topUI == null)
		{
			topUI = UIManager.GetInstance().getUI(PageType.top) as TopUI;
		}
		topUI.closeNoAddPane();
		jumpBtn.gameObject.SetActive(false);
		label.text = string.Empty;
		oneL.text = oneMoney.ToString();
		mutiL.text = mutiMoney.ToString();
	}

    public TreasureItem getItem(int n)
    {
        if (n == -1)
        {
            n = 15;
        }
        return treasureArr[n];
    }
	
	void Start()
	{
		exec = idle;
		UIEventListener.Get(oneBtn.gameObject).onClick = oneDown;
		UIEventListener.Get(mutibtn.gameObject).onClick = muitiDown;



		// Three parallel comma-separated lists are read: peizhi gives each cell's type, dhpeizhi
		// its number, and czpeizhi the weights used by backJilv. numArr and treasureArr need at
		// least as many entries as typeArr, and int.Parse throws on a non-numeric entry.
		PageConfig cpageConfig = ConfigManager.GetInstance().pagesConfig.GetCfg(PageType.treasure.ToString());
		typeArr = cpageConfig.peizhi.Split(',');
        numArr = cpageConfig.dhpeizhi.Split(',');
        rankArr = cpageConfig.czpeizhi.Split(',');
        int type;
        int num;
		for (int i = 0; i < typeArr.Length; i++)
		{

            type = int.Parse(typeArr[i]);
            num = int.Parse(numArr[i]);
            
            treasureArr[i].setSp(type,num,i);
		}
    }

	void Update()
	{
		// Runs the current phase once per frame. Escape handling is only offered while no draw is
		// running.
		exec();

        if (isBtnEnabled)
        {
            GameFacadeManager.Instance.backEscape();
        }
		
	}

    

	public void scDown(GameObject go)
	{
		this.Exit();
        GameFacadeManager.Instance.nextPage(GameState.scUI);
	}

    public void backDown(GameObject go)
    {
    }

    void idle()
    {

    }

    /// <summary>
    /// Lights cell n, clears cell n-1 and copies n's sprite and name into the preview. At n = 0
    /// nothing is cleared here; cell 15 is cleared when index wraps in duobao or mduobao. currPane
    /// is stored so that resetDuobao can clear it.
    /// </summary>
    private void setItem(int n)
    {
        int n1 = n - 1;
        if (n1 > -1)
        {
            treasureArr[n1].dangban.gameObject.SetActive(false);
        }
        treasureArr[n].dangban.gameObject.SetActive(true);
        sp.atlas = treasureArr[n].sp.atlas;
        sp.spriteName = treasureArr[n].sp.spriteName;
        label.text = treasureArr[n].treasureNameLab.text;
        currPane = n;
    }

    public void oneDown(GameObject go)
    {
        if (!GameFacadeManager.Instance.payFailByGotoShop(oneMoney, 0, false, true))
        {
            GameFacadeManager.Instance.openTipTxt("金币不足");
            return;
        }
        startOneDuobao();
    }

	public void muitiDown(GameObject go)
	{
        if (!GameFacadeManager.Instance.payFailByGotoShop(mutiMoney, 0, false, true))
        {
            GoumaiDefUI goumaidefUI = UIManager.GetInstance().openUI(PageType.goumaidef) as GoumaiDefUI;
            goumaidefUI.setText(mutiMoney, 0);
            return;
        }
        bonuList.Clear();
        startMutiDuobao();
	}

	public void duihuanDown(GameObject go)
	{
		this.Exit();
		GameFacadeManager.Instance.nextPage(GameState.scUI);
	}

    private void startOneDuobao()
    {
        // Every phase advances on Time.deltaTime, which is zero when timeScale is 0, so the scale
        // is forced to 1 first.
        Time.timeScale = 1;
        speed = 0.2f;
        IsBtnEnabled = false;
        resetDuobao();
        exec = quickDuobao;
    }

    /// <summary>
    /// Single-draw reward taken from the cell's itemType: 0 to 3 pass item.Num to the money or to
    /// one of three item properties, and 4 unlocks car item.Num. Any type still re-enables the
    /// buttons and returns exec to idle.
    /// </summary>
    void JiangliType(int n)
    {
        TreasureItem item = treasureArr[n];
        if (item.itemType == 0)
        {
            ConfigManager.GetInstance().Money = item.Num;
            GameFacadeManager.Instance.openTipTxt("金币 +" + item.Num);
        }
		else if (item.itemType == 1)
        {
            ConfigManager.GetInstance().CurrItem1 = item.Num;
            GameFacadeManager.Instance.openTipTxt("氮气 +" + item.Num);
        }
		else if (item.itemType == 2)
        {
            ConfigManager.GetInstance().CurrItem2 = item.Num;
            GameFacadeManager.Instance.openTipTxt("护盾 +" + item.Num);
        }
		else if (item.itemType == 3)
        {
            ConfigManager.GetInstance().CurrItem3 = item.Num;
            GameFacadeManager.Instance.openTipTxt("导弹 +" + item.Num);
        }
		else if (item.itemType == 4)
        {
            ConfigManager.GetInstance().setUnlockCar(item.Num);

            GameFacadeManager.Instance.openTipTxt("恭喜抽中" + item.carname);
        }
		IsBtnEnabled = true;
        exec = idle;
    }
	
	/// <summary>
	/// Weighted cell pick: the roll is matched against consecutive ranges built from rankArr. With
	/// weights 10,0,30,60, rolls 1-10 give cell 0, cell 1 gets no range, 11-40 give cell 2 and
	/// 41-100 give cell 3.
	/// </summary>
	int backJilv()
	{
        // The integer Random.Range excludes its upper bound, so rank runs from 1 to 100.
        int rank = UnityEngine.Random.Range(1, 101);
        int length = rankArr.Length;
        int left = 0;
        int right = 0;
        int itemRank = 0;
        for (int i = 0; i < length; i++)
        {
            itemRank = int.Parse(rankArr[i]);
            if (itemRank == 0)
            {
                continue;
            }
            left = right + 1;
            right = right + itemRank;
            if (rank >= left && rank <= right)
            {
                return i;
            }
        }

		// If the weights sum to less than 100 and the roll lands past them, cell 0 is returned.
		return 0;
	}

	int currPane = 0;

	float tt;
	int index;
    int N;

	/// <summary>
	/// One step of a single draw: index moves on, wrapping from 16 to 0 and taking one lap off N.
	/// Starting at N = 133 (cell 5 plus 8 laps), eight wraps leave N = 5, and the step that reaches
	/// index 6 awards cell 5, which is still the lit cell.
	/// </summary>
	void duobao()
	{
        tt = 0;
        index++;
        if (index == 16)
        {
            treasureArr[index - 1].dangban.gameObject.SetActive(false);
            index = 0;
            N = N - 16;
            // For target cell 15, index never exceeds N. The award therefore comes at the wrap
            // that takes N from 15 to -1, and N is set back to 15.
            if (N < 0)
            {
                N = 15;
                JiangliType(N);
                return;
            }
        }
        if (index > N)
        {
            JiangliType(N);
        }
	}

    /// <summary>
    /// Seconds between steps: starts at 0.2, drops by 0.01 per fast step to a floor of 0.01, then
    /// rises by 0.1 per slow step to a cap of 0.3.
    /// </summary>
    float speed = 0.2f;
    float tmpspeed = 0.1f;

    int mutiIndex;

    private void startMutiDuobao()
    {
		jumpBtn.gameObject.SetActive(true);
        Time.timeScale = 1;
        speed = 0.2f;
        cc = 0;
        IsBtnEnabled = false;
        mutiIndex = 0;
        resetDuobao();
        exec = runQuickMutiDuobao;
    }

    /// <summary>
    /// Prepares one spin by zeroing tt, cc and index and clearing the last lit cell. N is set to
    /// the weighted target plus 16 * 8, so the wheel runs eight full laps before stopping on the
    /// target.
    /// </summary>
    private void resetDuobao()
    {
        tt = 0;
        cc = 0;
        index = 0;
        treasureArr[currPane].dangban.gameObject.SetActive(false);
        N = backJilv();
        N = N + 16 * 8;
    }

    private void jumpCalc()
    {
        for (int i = mutiIndex; i < 10; i++)
        {
            bonuList.Add(backJilv());
        }
    }

    private void quickDuobao()
    {
		// About twenty steps bring speed down to 0.01. The slow phase takes over only after cc has
		// also passed 128 steps, with tt reset.
		if (speed <= 0.01f) {
			speed = 0.01f;
			if (cc > 16 * 8) {
				tt = 0;
				exec = slowDuobao;
				return;
			}
			
		}

        tt += Time.deltaTime;
        setItem(index);

        if (tt > speed)
        {
            cc++;
            speed -= 0.01f;
            duobao();
        }

    }

    private void slowDuobao()
    {
        tt += Time.deltaTime;
        setItem(index);

        if (tt > speed)
        {
            speed += 0.1f;
            if (speed > 0.3f)
            {
                speed = 0.3f;
            }
            duobao();
        }
    }

    private void runSlowMutiDuobao()
    {
        tt += Time.deltaTime;
        setItem(index);

        if (tt > speed)
        {
            speed += 0.1f;
            if (speed > 0.3f)
            {
                speed = 0.3f;
            }
            mduobao();
        }
    }

    private void runQuickMutiDuobao()
    {
		if (speed <= 0.01f) {
			speed = 0.01f;
			if (cc > 16 * 8) {
				tt = 0;
				exec = runSlowMutiDuobao;
				return;
			}
		}
        tt += Time.deltaTime;


        setItem(index);

        if (tt > speed)
        {
            cc++;
            speed -= 0.01f;
            mduobao();
        }
    }

    /// <summary>
    /// Uses the same wrap and lap counting as duobao, but it only switches exec to jiangli, so the
    /// reward is granted on the next frame. After the N-below-zero branch, index is 0 and N is 15,
    /// so the second check does not fire.
    /// </summary>
    private void mduobao()
    {
        tt = 0;
        index++;
		if (index == 16) {
			treasureArr [index - 1].dangban.gameObject.SetActive (false);
			index = 0;
			N = N - 16;
			if (N < 0) {
				N = 15;
				exec = jiangli;
			}

		}
		if (index > N)
		{
			exec = jiangli;
		}
    }

    /// <summary>
    /// Runs for one frame: it records the won cell, and JiangliMutiType then replaces exec so the
    /// reward is not granted twice.
    /// </summary>
    private void jiangli()
    {
        bonuList.Add(N);
        JiangliMutiType(N);
    }

    /// <summary>
    /// Multi-draw rewards come from this fixed table keyed by cell index, not from the cells'
    /// configured type and number; indices outside 0 to 15 grant nothing.
    /// </summary>
    void JiangliMutiType(int N)
    {
        cc = 0;
        speed = 0.2f;
        switch (N)
        {
            case 0:
                ConfigManager.GetInstance().Money = 5000;
                GameFacadeManager.Instance.openTipTxt("Get +5000");
                break;

            case 1:
                ConfigManager.GetInstance().setUnlockCar(5);
                GameFacadeManager.Instance.openTipTxt("congratulations to get a car");
                break;

            case 2:
                ConfigManager.GetInstance().Money = 3000;
                GameFacadeManager.Instance.openTipTxt("Get +3000");
                break;

            case 3:
                ConfigManager.GetInstance().setUnlockCar(9);
                GameFacadeManager.Instance.openTipTxt("congratulations to get a car");
                break;

            case 4:
                ConfigManager.GetInstance().CurrItem1 = 3;
                GameFacadeManager.Instance.openTipTxt("sprint +3");
                break;

            case 5:
                ConfigManager.GetInstance().Money = 20000;
                GameFacadeManager.Instance.openTipTxt("Get +20000");
                break;

            case 6:
                ConfigManager.GetInstance().CurrItem2 = 3;
                GameFacadeManager.Instance.openTipTxt("Defence +3");
                break;

            case 7:
                ConfigManager.GetInstance().Money = 5000;
                GameFacadeManager.Instance.openTipTxt("Get +5000");
                break;

            case 8:
                ConfigManager.GetInstance().setUnlockCar(6);
                GameFacadeManager.Instance.openTipTxt("congratulations to get a car");
                break;

            case 9:
                ConfigManager.GetInstance().CurrItem3 = 3;
                GameFacadeManager.Instance.openTipTxt("lighting +3");
                break;

            case 10:
                ConfigManager.GetInstance().Money = 10000;
                GameFacadeManager.Instance.openTipTxt("Get +10000");
                break;

            case 11:
                ConfigManager.GetInstance().CurrItem1 = 3;
                GameFacadeManager.Instance.openTipTxt("sprint +3");
                break;

            case 12:
                ConfigManager.GetInstance().Money = 3000;
                GameFacadeManager.Instance.openTipTxt("Get +3000");
                break;

            case 13:
                ConfigManager.GetInstance().setUnlockCar(4);
                GameFacadeManager.Instance.openTipTxt("congratulations to get a car");
                break;

            case 14:
                ConfigManager.GetInstance().Money = 9000;
                GameFacadeManager.Instance.openTipTxt("Get +9000");
                break;

            case 15:
                ConfigManager.GetInstance().CurrItem3 = 3;
                GameFacadeManager.Instance.openTipTxt("lighting +3");
                break;

            default:
                break;
        }
        mutiIndex++;

        // After M spins the jump button is hidden and the page unlocks; otherwise wait pauses
        // before the next spin.
        if (mutiIndex >= M)
        {
			jumpBtn.gameObject.SetActive(false);
            IsBtnEnabled = true;
            exec = idle;
        }
        else
        {
            exec = wait;
        }
    }

    int M = 10;
    /// <summary>
    /// Pauses one second between multi-draw spins, then rolls a new target and restarts the fast
    /// phase.
    /// </summary>
    private void wait()
    {
        ss += Time.deltaTime;
        if (ss > 1f)
        {
            ss = 0;
            resetDuobao();
            exec = runQuickMutiDuobao;
        }
    }
}
