/*
 * Season reward popup. Closing it exits and refreshes endShijia with null. Confirming exits, runs
 * the optional exec callback, opens the settlement page with the match result, then closes the
 * fail and victory pages.
 */
using UnityEngine;

/// <summary>
/// 赛季奖励
/// </summary>
public class ShijieEndUI : PopBase
{
	public UIButton closeBtn;
	public UIButton confirmBtn;
    public fuckMethod exec;
    public BuyShijiaUI endShijia;
    void Start()
	{
		UIEventListener.Get(closeBtn.gameObject).onClick = closeDown;
		UIEventListener.Get(confirmBtn.gameObject).onClick = confirmDown;
	}

    public override void Refresh(object refreshData)
    {
        base.Refresh(refreshData);
    }

	void closeDown(GameObject go)
	{
		this.Exit();
        endShijia.Refresh(null);
        
	}

	void confirmDown(GameObject go)
	{
		this.Exit();
        if (exec != null)
        {
            exec();
        }
        // The cast result is used without a check, so openUI must return a Jiesuan here.
        Jiesuan jiesuan = UIManager.GetInstance().openUI(PageType.jiesuan) as Jiesuan;
        jiesuan.IsSuccess = MatchControllderBase.instance.isSuccess;
        UIManager.GetInstance().closeUI(PageType.fail);
        UIManager.GetInstance().closeUI(PageType.victory);
	}

    public delegate void fuckMethod();
}
