// Stand-in for NGUI's tweens, not NGUI itself: while enabled, a tween moves its transform's value
// between from and to over its duration, then disables itself and runs onFinished.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1.0f;
	// 0 is at from, 1 at to.
	public float tweenFactor;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	private float direction = 1.0f;

	public void Play() { direction = 1.0f; enabled = true; }

	public void PlayReverse() { direction = -1.0f; enabled = true; }

	protected void Update()
	{
		tweenFactor = Mathf.Clamp01(tweenFactor + direction * Time.deltaTime / duration);
		Apply(tweenFactor);
		if (tweenFactor == (direction > 0 ? 1.0f : 0.0f))
		{
			enabled = false;
			EventDelegate.Execute(onFinished);
		}
	}

	protected abstract void Apply(float factor);
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	protected override void Apply(float factor) { transform.localPosition = Vector3.Lerp(from, to, factor); }
}

public class TweenScale : UITweener
{
	public Vector3 from = new Vector3(1, 1, 1), to = new Vector3(1, 1, 1);
	protected override void Apply(float factor) { transform.localScale = Vector3.Lerp(from, to, factor); }
}

public class TweenRotation : UITweener
{
	public Vector3 from, to;
	protected override void Apply(float factor) { transform.localEulerAngles = Vector3.Lerp(from, to, factor); }
}
