// Stand-in for NGUI's widgets and panels (not NGUI's code): only the members the game calls.
using System;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = new Color(1f, 1f, 1f, 1f);

	public float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}

	// no art sizes here: snaps the position to whole pixels
	public void MakePixelPerfect()
	{
		Vector3 p = transform.localPosition;
		transform.localPosition = new Vector3((float)Math.Round(p.x), (float)Math.Round(p.y), p.z);
	}
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UIAtlas : MonoBehaviour
{
}

public class UISprite : UIWidget
{
	public string spriteName = "";
	public UIAtlas atlas { get; set; }
}

public class UIPanel : MonoBehaviour
{
	public int depth;
}
