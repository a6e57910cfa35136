using UnityEngine;

/// <summary>
/// A mixer strip's solo; each press toggles it.
/// </summary>
public class SoloButton : MonoBehaviour {

	public bool soloButtonPressed;

	void OnPress(bool pressed)
	{
		if(pressed == true)
		{
			soloButtonPressed = !soloButtonPressed;
		}
	}
}
