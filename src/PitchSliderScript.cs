/*
 * Pushes pitch and pan changes to the AudioSource on each of Preset1 through Preset8. When
 * GLOBAL_VARIABLES.cabelSeqOn is false, the attached UISlider drives pitch; when it is true, the
 * Pitch and Pan faders under Line Anchor4 drive pitch and pan instead. Each control is compared
 * against a saved last value, so the eight sources are written only when that control moves.
 */
using UnityEngine;

public class PitchSliderScript : MonoBehaviour {

	private float savedPitchValue;
	
	private UISlider MyOwnSlider;


    /// <summary>
    /// Last fader values seen in cabel mode; they start at 0, so a fader resting at 0 triggers no
    /// first write.
    /// </summary>
    private float savedPitchValueCabelOn;
    private float savedPanValueCabelOn;


	void Start () {
		MyOwnSlider = gameObject.GetComponent<UISlider>();
		savedPitchValue = MyOwnSlider.value;
	}
	
	void Update () {
				if(savedPitchValue != MyOwnSlider.value)
				{
						for(int i = 1;i <= 8;i++)
						{
		
								if(GLOBAL_VARIABLES.cabelSeqOn == false)
								{
										MyOwnSlider = gameObject.GetComponent<UISlider>();
										// Slider range 0 to 1 maps to pitch 0.5 to 1.5, so the
										// midpoint 0.5 gives normal pitch 1.
										GameObject.Find("Preset" + i).audio.pitch = MyOwnSlider.value + 0.5f;
										savedPitchValue = MyOwnSlider.value;
								}
						}
				}
		if(GLOBAL_VARIABLES.cabelSeqOn == true)
		{
			if(savedPitchValueCabelOn != GameObject.Find("Line Anchor4").transform.FindChild("VerticalSliderB").transform.FindChild("VerticalSliderB_button").transform.FindChild("Pitch").GetComponent<UIFader>().value)
			{		
				for(int i = 1;i <= 8;i++)
				{
					float currentValue = GameObject.Find("Line Anchor4").transform.FindChild("VerticalSliderB").transform.FindChild("VerticalSliderB_button").transform.FindChild("Pitch").GetComponent<UIFader>().value;
					GameObject.Find("Preset" + i).audio.pitch = currentValue + 0.5f;

				}
				
				savedPitchValueCabelOn = GameObject.Find("Line Anchor4").transform.FindChild("VerticalSliderB").transform.FindChild("VerticalSliderB_button").transform.FindChild("Pitch").GetComponent<UIFader>().value;
			}
			
			if(savedPanValueCabelOn != GameObject.Find("Line Anchor4").transform.FindChild("VerticalSliderB").transform.FindChild("VerticalSliderB_button").transform.FindChild("Pan").GetComponent<UIFader>().value)
			{		
				for(int i = 1;i <= 8;i++)
				{
					float currentValue = GameObject.Find("Line Anchor4").transform.FindChild("VerticalSliderB").transform.FindChild("VerticalSliderB_button").transform.FindChild("Pan").GetComponent<UIFader>().value;
					// Pan is (v - 0.5) * -2, so a fader value of 0 gives pan 1, 0.5 gives 0, and 1
					// gives -1; the direction is inverted.
					GameObject.Find("Preset" + i).audio.pan = (currentValue - 0.5f) * 2 * -1;
					
				}
				
				savedPanValueCabelOn = GameObject.Find("Line Anchor4").transform.FindChild("VerticalSliderB").transform.FindChild("VerticalSliderB_button").transform.FindChild("Pan").GetComponent<UIFader>().value;
			}			
		}

	}
}
