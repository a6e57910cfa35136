using UnityEngine;

/// <summary>
/// A knob with a value of 0..1, turned by dragging up or down.
/// </summary>
public class UIFader : MonoBehaviour {

	public float value = 0.5f;

	void OnDrag(Vector2 delta)
	{
		// A hundred units of drag turn it from end to end.
		value = Mathf.Clamp01(value + delta.y * 0.01f);
	}
}
