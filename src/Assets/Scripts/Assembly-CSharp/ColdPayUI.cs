using UnityEngine;

public class ColdPayUI : UIBase
{
	public UIButton closeBtn;

	public UIButton confirmBtn;

	public UISprite[] sp;

	private void Start()
	{
		Refresh(null);
	}

	private void Update()
	{
	}
}
