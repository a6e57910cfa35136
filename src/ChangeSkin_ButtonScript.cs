/*
 * Cycles the shared static SkinNumber 1, 2, 3, then back to 1 on each release, after Start resets
 * it to 1.
 */
using UnityEngine;

public class ChangeSkin_ButtonScript : MonoBehaviour {

	public static int SkinNumber;
	
	void Start () 
	{
		SkinNumber = 1;
	}
	
	void Update () 
	{
		
	}
	
	private void OnPress(bool pressed)
	{
		if(pressed == false)
		{		
			if(SkinNumber  == 3)
			{
				SkinNumber = 1;
			} else {
				SkinNumber += 1;
			}
			
			
		}
	}
}
