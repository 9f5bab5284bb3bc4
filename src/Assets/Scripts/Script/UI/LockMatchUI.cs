/*
 * Popup that asks the player to pay to unlock a big level. Start reads the lockmatch page config,
 * parses priceMoney into the cost l and shows the raw text. Confirm closes the popup, then tries
 * the payment, and on success unlocks bigLebel and refreshes the level UI.
 */
using UnityEngine;

public class LockMatchUI : PopBase {

    public UIButton closeBtn;
    public UIButton confirmBtn;
    public UILabel diamondL;

    private int l;

    public int bigLebel;

    void Start()
    {
        UIEventListener.Get(closeBtn.gameObject).onClick = closeDown;
        UIEventListener.Get(confirmBtn.gameObject).onClick = confirmDown;
        ConfigManager conf = ConfigManager.GetInstance();
        PageConfig page = conf.pagesConfig.GetCfg(PageType.lockmatch.ToString());        
        // int.Parse throws if priceMoney is not a whole number, and the button listeners are
        // already wired by then.
        l = int.Parse(page.priceMoney);
        diamondL.text = page.priceMoney;
    }

    void closeDown(GameObject go)
    {
        Exit();
    }

	private void confirmDown(GameObject go){
		Exit();
		// Exit runs before payment, so the mask depth is already back to 23 whatever the result.
		bool s = GameFacadeManager.Instance.payFailByGotoShop(l,0,false,true);
		if(s){
            ConfigManager.GetInstance().setUnLockBigLevel(bigLebel);
			NewLevelUI _levelUI = UIManager.GetInstance().getUI(PageType.level) as NewLevelUI;
            _levelUI.updateUI();
		}else{
			GameFacadeManager.Instance.openTipTxt("金币不足");
		}
	}

	public override void Refresh(object refreshData)
    {        
        base.Refresh(refreshData);
        UIPanel p = UIManager.GetInstance().maskUI.GetComponent<UIPanel>();
        // Lifts the shared mask panel to depth 90 while this popup shows; Exit puts it back to 23.
        p.depth = 90;
    }
    
    void Update()
    {

    }

	public override void Exit(){
		base.Exit ();
		UIPanel p = UIManager.GetInstance().maskUI.GetComponent<UIPanel>();
		p.depth = 23;
	}
}
