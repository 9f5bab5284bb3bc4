using UnityEngine;

/// <summary>
/// 解锁章节
/// </summary>
public class JiesuoZhangjie : UIBase
{
    public UILabel contentL;
    public UIButton jiesuoBtn;
    private int bigLevel;

    void Start()
    {
        UIEventListener.Get(jiesuoBtn.gameObject).onClick = jiesuoDown;
    }

    public void UpdateContent()
    {
        NewLevelUI levelUI = UIManager.GetInstance().getUI(PageType.level) as NewLevelUI;
        bigLevel = levelUI.Bindex;
        contentL.text = "season " + bigLevel + " is locked";
    }

    void jiesuoDown(GameObject go)
    {
        LockMatchUI lockUI = UIManager.GetInstance().openUI(PageType.lockmatch) as LockMatchUI;
        lockUI.bigLebel = bigLevel;
    }

    void Update()
    {
        if (isOpen && ConfigManager.GetInstance().getBigLevel(bigLevel) == 1)
        {
            Exit();
        }
    }
}
