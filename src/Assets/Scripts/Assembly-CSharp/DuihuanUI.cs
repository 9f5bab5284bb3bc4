using UnityEngine;

public class DuihuanUI : PopBase
{
	public UIButton closebtn;

	public UIButton confirmBtn;

	public UILabel textL;

	private int l;

	private void Start()
	{
		UIEventListener.Get(closebtn.gameObject).onClick = closeDown;
		UIEventListener.Get(confirmBtn.gameObject).onClick = confirmDown;
		Refresh(null);
	}

	public void open()
	{
		Refresh(null);
	}

	public override void Refresh(object refreshData)
	{
		base.Refresh(refreshData);
		textL.text = string.Empty;
	}

	private void closeDown(GameObject go)
	{
		Exit();
	}

	private void confirmDown(GameObject go)
	{
		GameFacadeManager.Instance.duihuan(textL.text);
	}

	private void Update()
	{
	}
}
