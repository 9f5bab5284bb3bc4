// Stand-in for NGUI's tweeners (not NGUI's code): values move from 'from' to 'to' over 'duration' while enabled.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	float factor;

	protected abstract void OnUpdate(float f);

	public void ResetToBeginning()
	{
		factor = 0f;
		OnUpdate(0f);
	}

	public void PlayForward()
	{
		enabled = true;
	}

	void Update()
	{
		factor = duration > 0f ? factor + Time.deltaTime / duration : 1f;
		if (factor >= 1f) factor = 1f;
		OnUpdate(factor);
		if (factor >= 1f) enabled = false;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = new Vector3(1f, 1f, 1f);
	public Vector3 to = new Vector3(1f, 1f, 1f);

	protected override void OnUpdate(float f)
	{
		transform.localScale = from + (to - from) * f;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float f)
	{
		transform.localPosition = from + (to - from) * f;
	}

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition t = go.GetComponent<TweenPosition>();
		if (t == null) t = go.AddComponent<TweenPosition>();
		t.from = go.transform.localPosition;
		t.to = pos;
		t.duration = duration;
		t.ResetToBeginning();
		t.enabled = true;
		return t;
	}
}
