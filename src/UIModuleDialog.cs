/*
 * Runs a dialog that closes itself with a reverse scale tween. Each button in mButtons stores its
 * index in position, runs OnItemClick, then closes; the cancel button and the background close
 * without choosing, leaving position at -1.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIModuleDialog : MonoBehaviour {
	
	public UIButton[] mButtons;
	
	public UIButton mCancel;
	
	public UIButton mBackgroud;
	
	//点击事件结果
	[HideInInspector]
	public int position;
	
	public List<EventDelegate> OnItemClick = new List<EventDelegate>();
	
	void Start () {
		position = -1;
		for(int i = 0; i < mButtons.Length; i++){ 
			// Copies i so each lambda keeps its own index instead of the loop's final value.
			int index = i;
			EventDelegate.Add(mButtons[i].onClick, () => {
				OnClickModule(index);
			});
		}
		if(mCancel != null)
			EventDelegate.Add(mCancel.onClick, () => {
				OnCancel();
			});
		mBackgroud.GetComponent<UITexture>().SetAnchor(UIRoot.list[0].transform);
		EventDelegate.Add(mBackgroud.onClick, () => {
				OnCancel();
			});

	} 
	void OnClickModule(int position){
		this.position = position;
		EventDelegate.Execute(OnItemClick);
		OnCancel();
	}
	
	void OnCancel()
	{
		TweenScale tween=GetComponent<TweenScale>();
		GameObject go = gameObject;
		EventDelegate.Add(tween.onFinished,()=>{
		 Destroy(go);
		});
		tween.PlayReverse();
	}
}
