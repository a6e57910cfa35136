/*
 * Switches its UISprite between ActiveSprite and DiactiveSprite on press events and records the
 * state in buttonPressed. With LongPress each press-down flips the state; otherwise press-down
 * turns it on and release turns it off, unless OncePressable keeps it on.
 */
using UnityEngine;

public class ButtonPressScript : MonoBehaviour {

	public Sprite ActiveSprite;
	public Sprite DiactiveSprite;
	
	[HideInInspector]
	public bool BUTTON_EVENT; 

	public bool LongPress;

	public bool OncePressable;
	
	public bool buttonPressed;	
	
	void Start () {
		buttonPressed = false;
		
		GetComponent<UISprite>().spriteName = DiactiveSprite.name;
	}
	
	void Update () {
		
	}

	
	public void OnPress(bool pressed)
	{
		if(pressed == true)
		{
			if(LongPress == true)
			{
				if(buttonPressed == false)
				{
					GetComponent<UISprite>().spriteName = ActiveSprite.name;
					buttonPressed = true;
				} else {
					GetComponent<UISprite>().spriteName = DiactiveSprite.name;
					buttonPressed = false;
				}
			} else {
				GetComponent<UISprite>().spriteName = ActiveSprite.name;
				buttonPressed = true;
			}
			
			// Set on each press-down, whichever branch ran; nothing in this class clears it.
			BUTTON_EVENT = true ; 
		}
		else 
		{
			if((LongPress != true)&&(OncePressable != true))
			{
				GetComponent<UISprite>().spriteName = DiactiveSprite.name;
				buttonPressed = false;
			}
		}	
	}
}
