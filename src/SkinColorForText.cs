/*
 * Sets this UILabel's color from the shared SkinNumber, with one fixed RGB color per skin 1 to 3.
 */
using UnityEngine;

public class SkinColorForText : MonoBehaviour {

	
	private int savedSkinNumber;
	
	void Start () {
		
	}
	
	void Update () {
		if(savedSkinNumber != ChangeSkin_ButtonScript.SkinNumber)
		{
			
			switch(ChangeSkin_ButtonScript.SkinNumber)
			{
				case 1:
					// Channels are 0-255 values divided by 255 into Unity's 0-1 range; other skin
					// numbers leave the color unchanged.
					GetComponent<UILabel>().color = new Vector4(43.0f/255.0f,61.0f/255.0f,96.0f/255.0f,1);
					break;
				case 2:
					GetComponent<UILabel>().color = new Vector4(54.0f/255.0f,143.0f/255.0f,43.0f/255.0f,1);
					break;
				case 3:
					GetComponent<UILabel>().color = new Vector4(13.0f/255.0f,152.0f/255.0f,191.0f/255.0f,1);
					break;
			}
		
			
			
		}
	}
}
