// Stand-in for NGUI's buttons, progress bar, scroll view and event listener (not NGUI's code).
using System;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	// a disabled button lets no click through (see UIEventListener.OnClick)
	public bool isEnabled
	{
		get { return enabled; }
		set { enabled = value; }
	}
}

public class UIProgressBar : MonoBehaviour
{
	float mValue;

	public float value
	{
		get { return mValue; }
		set { mValue = Math.Clamp(value, 0f, 1f); }
	}
}

public class UIScrollView : MonoBehaviour
{
	Vector3 origin;

	void Awake()
	{
		origin = transform.localPosition;
	}

	// no content bounds here: any drag amount shows the content from its start
	public void SetDragAmount(float x, float y, bool updateScrollbars)
	{
		transform.localPosition = origin;
	}

	public void MoveRelative(Vector3 relative)
	{
		transform.localPosition = transform.localPosition + relative;
	}
}

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);

	public VoidDelegate onClick;

	public static UIEventListener Get(GameObject go)
	{
		UIEventListener l = go.GetComponent<UIEventListener>();
		if (l == null) l = go.AddComponent<UIEventListener>();
		return l;
	}

	// reached by SendMessage("OnClick") on the clicked object
	public void OnClick()
	{
		if (!gameObject.activeInHierarchy) return;
		UIButton b = GetComponent<UIButton>();
		if (b != null && !b.isEnabled) return;
		if (onClick != null) onClick(gameObject);
	}
}
