using UnityEngine;

/// <summary>
/// The sequencer's own mute, read by VolumeSliderScript; each press toggles it.
/// </summary>
public class MuteButton : MonoBehaviour {

	public static bool Mute;

	void OnPress(bool pressed)
	{
		if(pressed == true)
		{
			Mute = !Mute;
		}
	}
}
