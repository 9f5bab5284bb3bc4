using UnityEngine;

/// <summary>
/// 修改名字
/// </summary>
public class xiugaitouxiangUI : PopBase
{
    public UILabel nameL;
    public UIButton confirmBtn;
    public UIButton closeBtn;

    void Start()
    {
        UIEventListener.Get(confirmBtn.gameObject).onClick = confirmDown;
        UIEventListener.Get(closeBtn.gameObject).onClick = closeDown;
    }

    void confirmDown(GameObject go)
    {
        GameFacadeManager.Instance.savePvpPlayer(nameL.text);
    }

    void closeDown(GameObject go)
    {
        close();
    }

    // closes the page; the profile page under it shows the new name
    public void close()
    {
        Exit();
        if (UIManager.GetInstance().isExistPage(PageType.vip) && UIManager.GetInstance().getUI(PageType.vip).isOpen)
        {
            UIManager.GetInstance().getUI(PageType.vip).Refresh(null);
        }
    }
}
