using NativeConst;
using UnityEngine;

public class GoumaiCarUI : PopBase
{
	public UIButton closeBtn;

	public UIButton confirmBtn;

	private int carId;

	private int money;

	public UILabel myL;

	private void Start()
	{
		UIEventListener.Get(closeBtn.gameObject).onClick = closeDown;
		UIEventListener.Get(confirmBtn.gameObject).onClick = confirmDown;
	}

	public override void Refresh(object refreshData)
	{
		base.Refresh(refreshData);
	}

	public void open(int n, int M)
	{
		money = M;
		if (n == 1)
		{
			myL.text = "Your coin is less than，\nif you want to spend" + money / 10000 + "\nget" + money + "coin";
		}
		else
		{
			myL.text = "pay" + money + "\nto unlock the vehicle";
		}
	}

	private void closeDown(GameObject go)
	{
		Exit();
	}

	private void confirmDown(GameObject go)
	{
		Exit();
	}

	private void Update()
	{
	}
}
