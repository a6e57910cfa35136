using UnityEngine;

/// <summary>
/// The steps of the eight rows, 1 set and 0 clear. A press on ButtonN sets or clears step N of the
/// chosen row, in DotsMassive and on the row's element, and clears the button's event.
/// </summary>
public class MainMassive : MonoBehaviour {

	public static int[,] DotsMassive = new int[8, 16];

	void Update () {
		for(int i = 1; i <= 16; i++)
		{
			ButtonPressScript button = GameObject.Find("Button" + i).GetComponent<ButtonPressScript>();
			if(button.BUTTON_EVENT == true)
			{
				DotsMassive[PresetContorller.choosedPresetNumber - 1, i - 1] = button.buttonPressed ? 1 : 0;
				GameObject.Find("LineWidget" + PresetContorller.choosedPresetNumber).transform.FindChild("Elem" + i).GetComponent<StateOfTheElement>().ElementIsActive = button.buttonPressed;
				button.BUTTON_EVENT = false;
			}
		}
	}
}
