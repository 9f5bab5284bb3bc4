using UnityEngine;

public class GlobalTipUI : PopBase
{
	public UISprite waitSprite;

	private void Start()
	{
	}

	private void Update()
	{
		waitSprite.transform.Rotate(new Vector3(0f, 0f, 20f));
	}

	public override void Refresh(object refreshData)
	{
		base.Refresh(refreshData);
		UIManager.GetInstance().maskPanel.depth = GameFacadeManager.GLOBAL_TIP_MSKPANEL_DEPTH;
		UIManager.GetInstance().maskUI.gameObject.SetActive(true);
	}

	public override void Exit()
	{
		base.Exit();
		isOpen = false;
	}
}
