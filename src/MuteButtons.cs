using UnityEngine;

/// <summary>
/// A mixer strip's mute; each press toggles it.
/// </summary>
public class MuteButtons : MonoBehaviour {

	public bool muteButtonPressed;

	void OnPress(bool pressed)
	{
		if(pressed == true)
		{
			muteButtonPressed = !muteButtonPressed;
		}
	}
}
