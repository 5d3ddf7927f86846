// Stand-in for NGUI, the UI library the scripts draw with (no registry serves it). Not NGUI: plain
// components written from the calls in src/, holding what a widget shows; nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = new Color(1f, 1f, 1f, 1f);

	public float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}
}

public class UISprite : UIWidget
{
	public UIAtlas atlas;
	public string spriteName;
}

public class UILabel : UIWidget
{
	public string text;
}

/// <summary>The component on an atlas prefab.</summary>
public class UIAtlas : MonoBehaviour
{
}

public class UIButtonSound : MonoBehaviour
{
	public AudioClip audioClip;
}

/// <summary>The touch being handled; whoever routes a touch sets it.</summary>
public class UICamera : MonoBehaviour
{
	public class MouseOrTouch
	{
		public Vector2 pos;
	}

	public static int currentTouchID;
	public static MouseOrTouch currentTouch = new MouseOrTouch();
}
