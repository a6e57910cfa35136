/*
 * Acts as one preset selector: pressing it writes personalPresetNumber into the shared
 * PresetContorller.choosedPresetNumber. Each instance polls that value and, when it changes, sets
 * its Button child to the parent controller's active or inactive sprite. The selected instance
 * then copies its line's 16 dot states into MainMassive.DotsMassive and mirrors them onto Button1
 * through Button16.
 */
using UnityEngine;

public class PresetButtonScript : MonoBehaviour {

	
	private int savedPresetNumber;
	public int personalPresetNumber;
	
	void Start () {
		// Starts at 1, matching the controller's initial selection, so nothing refreshes until the
		// selection first moves away from 1.
		savedPresetNumber = 1;
	}
	
	void Update () {
		
		if(savedPresetNumber != PresetContorller.choosedPresetNumber)
		{
			if(PresetContorller.choosedPresetNumber != personalPresetNumber)
			{
				transform.FindChild("Button").GetComponent<UISprite>().spriteName = transform.parent.GetComponent<PresetContorller>().InactiveSprite.name;
			} else
			{
				transform.FindChild("Button").GetComponent<UISprite>().spriteName = transform.parent.GetComponent<PresetContorller>().ActiveSprite.name;
			}
			
			savedPresetNumber = PresetContorller.choosedPresetNumber;
			
			if(PresetContorller.choosedPresetNumber == personalPresetNumber)
			{
				for(int i = 1;i < 17;i++)
				{
					if(GameObject.Find("LineWidget" + personalPresetNumber).transform.FindChild("Elem" + i).GetComponent<StateOfTheElement>().ElementIsActive == true)
					{
						// Row is preset - 1 and column is step - 1; for preset 2, Elem5 goes to
						// DotsMassive[1, 4].
						MainMassive.DotsMassive[PresetContorller.choosedPresetNumber - 1, i - 1] = 1;
					} else {
						MainMassive.DotsMassive[PresetContorller.choosedPresetNumber - 1, i - 1] = 0;
					}
					
					
					if(MainMassive.DotsMassive[PresetContorller.choosedPresetNumber - 1, i - 1] == 1)
					{
						GameObject.Find("Button" + i).GetComponent<UISprite>().spriteName = GameObject.Find("Button" + i).GetComponent<ButtonPressScript>().ActiveSprite.name;
						GameObject.Find("Button" + i).GetComponent<ButtonPressScript>().buttonPressed = true;
					} else {
						GameObject.Find("Button" + i).GetComponent<UISprite>().spriteName = GameObject.Find("Button" + i).GetComponent<ButtonPressScript>().DiactiveSprite.name;
						GameObject.Find("Button" + i).GetComponent<ButtonPressScript>().buttonPressed = false;
					}
				}
			}
		}
	}

	public void OnPress(bool pressed)
	{
		if(pressed == true)
		{
			PresetContorller.choosedPresetNumber = personalPresetNumber;
		}
	}
}
