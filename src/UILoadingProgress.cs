using UnityEngine;
using System.Collections.Generic;

public class UILoadingProgress : MonoBehaviour {

	public TweenRotation progress;
	
	public UIButton mBackgroud;
	
	public BackButton mBack;
	
	public List<EventDelegate> onShow;
	
	void Start () {
		
		// Stretches the background to the first UIRoot.
		mBackgroud.GetComponent<UIWidget>().SetAnchor(UIRoot.list[0].transform);
		mBack = UIRoot.list[0].GetComponent<BackButton>();
		TweenScale tween=transform.GetComponent<TweenScale>();
		// onShow fires when the opening scale tween finishes.
		EventDelegate.Add(tween.onFinished,() =>{
			EventDelegate.Execute(onShow);
		});
	}
	
	public void Close() //call in inspector
    { 
		OnCancel();
	}
	
	/// <summary>
	/// Plays the scale tween in reverse and destroys the object when it ends, in place of the show
	/// handler; go is captured for the lambda.
	/// </summary>
	void OnCancel()
	{
		TweenScale tween=transform.GetComponent<TweenScale>();
		GameObject go = gameObject;
		EventDelegate.Set(tween.onFinished,() =>{
			Destroy(go);
		});
		tween.PlayReverse();
	}
}
