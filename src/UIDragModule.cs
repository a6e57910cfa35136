/*
 * Records the latest NGUI press state and drag delta in its fields, then runs the matching
 * EventDelegate list so handlers can read them.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class UIDragModule : MonoBehaviour {
	
	public List<EventDelegate> onPress;
	public List<EventDelegate> onDrag;
	
	[HideInInspector]
	public bool pressed;
	[HideInInspector]
	public Vector2 delta;
	
	void Start()
	{ 
		pressed = false;
		delta = new Vector2();
	}
	//重写OnPress事件 可选 
	private void OnPress(bool pressed)
	{
		this.pressed = pressed;
		EventDelegate.Execute(onPress);
	} 
	//重写onDrag事件 可选 
	private void OnDrag(Vector2 delta)
	{
		this.delta = delta;
		EventDelegate.Execute(onDrag);
	}
} 
