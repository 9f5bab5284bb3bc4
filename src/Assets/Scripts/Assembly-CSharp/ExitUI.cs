using NativeConst;
using UnityEngine;

public class ExitUI : PopBase
{
	public UIButton confirmBtn;

	public UIButton cancelBtn;

	public UIButton closeBtn;

	private void Start()
	{
		UIEventListener.Get(closeBtn.gameObject).onClick = closeDown;
		UIEventListener.Get(cancelBtn.gameObject).onClick = cancelDown;
		UIEventListener.Get(confirmBtn.gameObject).onClick = confirmDown;
	}

	private void closeDown(GameObject go)
	{
		Exit();
	}

	private void cancelDown(GameObject go)
	{
		Exit();
	}

	private void confirmDown(GameObject go)
	{
		Exit();
        Application.Quit();
	}
}
