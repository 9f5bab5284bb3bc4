using UnityEngine;

public class PopBase : UIBase
{
	public override void Refresh(object refreshData)
	{
		base.Refresh(refreshData);
		openTween();
	}

	// the popup comes up (scale tween if the prefab has one) and becomes the one Escape closes
	public void openTween()
	{
		GameFacadeManager.Instance.currPopUI = this;
		TweenScale tween = GetComponent<TweenScale>();
		if (tween != null)
		{
			tween.ResetToBeginning();
			tween.PlayForward();
		}
	}
}
