/*
 * Guide popup. The confirm and close buttons do the same thing: each calls TaskManager's
 * skillGuidDriftDown and then Exit. Refresh moves the shared mask panel to depth 400, shows the
 * mask and places the popup 300 units above centre.
 */
using UnityEngine;

public class StudyGuideUI : PopBase
{
	public UIButton confirmBtn;
	public UIButton closeBtn;

	void Start()
	{
		UIEventListener.Get(confirmBtn.gameObject).onClick = confirmDown;
		UIEventListener.Get(closeBtn.gameObject).onClick = closeDown;
	}

    void closeDown(GameObject go)
    {
        TaskManager.Instance.skillGuidDriftDown();
        this.Exit();
    }
    void confirmDown(GameObject go)
    {
        TaskManager.Instance.skillGuidDriftDown();
        this.Exit();
    }

    public override void Exit()
    {
        base.Exit();
    }




    public override void Refresh(object refreshData)
    {
        base.Refresh(refreshData);
		// Mask depth, visibility and tint are set on every Refresh because the mask belongs to
		// UIManager, and other pages such as TreasureUI switch it on and off.
		UIManager.GetInstance ().maskPanel.depth = 400;
        UIManager.GetInstance().maskUI.gameObject.SetActive(true);
        transform.localPosition = new Vector3(0f, 300f, 0);
        UIManager.GetInstance().maskUI.color = new Color(255, 255, 255, 0.2f);
    }

    private void openMask()
    {
        if (isOpen)
        {
            UIManager.GetInstance().maskUI.gameObject.SetActive(true);
        }
    }

    public void open()
    {
        Time.timeScale = 1;
    }

	public void driftOp()
	{
	}
}
