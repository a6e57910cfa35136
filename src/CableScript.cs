using UnityEngine;

/// <summary>
/// A mixer cable, CableToSeq or CableToPiano: a press connects it or parts it, and a connected cable
/// puts its instrument under the mixer strip (Line Anchor4 or Line Anchor5).
/// </summary>
public class CableScript : MonoBehaviour {

	public bool toSequencer;

	void OnPress(bool pressed)
	{
		if(pressed == true)
		{
			if(toSequencer == true)
			{
				GLOBAL_VARIABLES.cabelSeqOn = !GLOBAL_VARIABLES.cabelSeqOn;
				// The Presets take the strip's volume at once.
				VolumeSliderScript.changeThis = true;
			} else {
				GLOBAL_VARIABLES.cabelPianoOn = !GLOBAL_VARIABLES.cabelPianoOn;
			}
		}
	}
}
