// Stand-in for NGUI, not NGUI itself: the widgets and event lists that the scripts call, written from
// their callers. There is no renderer: a widget keeps its colour, size and anchor for whoever reads them.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = new Vector4(1, 1, 1, 1);
	public int width;
	public Transform anchor;

	public float alpha { get { return color.a; } set { color.a = value; } }

	public void SetAnchor(Transform target) { anchor = target; }
}

public class UISprite : UIWidget
{
	public string spriteName;
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

public class UILabel : UIWidget
{
	public string text;
}

public class UIPanel : MonoBehaviour
{
	public float alpha = 1.0f;
}

public class UISlider : MonoBehaviour
{
	private float _value;

	public float value { get { return _value; } set { _value = Mathf.Clamp01(value); } }
}

public class UIButton : MonoBehaviour
{
	public List<EventDelegate> onClick = new List<EventDelegate>();

	private void OnClick() { EventDelegate.Execute(onClick); }
}

public class UIRoot : MonoBehaviour
{
	public static List<UIRoot> list = new List<UIRoot>();

	private void Awake() { list.Add(this); }

	private void OnDestroy() { list.Remove(this); }
}

public class EventDelegate
{
	public delegate void Callback();

	private readonly Callback callback;

	public EventDelegate(Callback callback) { this.callback = callback; }

	public static void Add(List<EventDelegate> list, Callback callback) { list.Add(new EventDelegate(callback)); }
	public static void Set(List<EventDelegate> list, Callback callback) { list.Clear(); Add(list, callback); }

	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		foreach (EventDelegate d in list.ToArray())
			d.callback();
	}
}
