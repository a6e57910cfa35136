/*
 * Sets the volume of the AudioSource on Preset1 through Preset8. Outside cabel mode the attached
 * UISlider drives it, and MuteButton.Mute forces it to 0. In cabel mode the VerticalSliderB slider
 * under Line Anchor4 drives it, and pressed solo buttons or the Mute4 button can then zero all
 * eight sources each frame. changeThis is a static request to reapply the slider volume once.
 */
using UnityEngine;

public class VolumeSliderScript : MonoBehaviour {

	private float savedVolumeValue;
	private UISlider MyOwnSlider;
	
	public static float savedVolumeValueCabelOn;
	public static bool changeThis;
	
	private GameObject lineAnchor4;
	
	void Start () {
		MyOwnSlider = gameObject.GetComponent<UISlider>();
		savedVolumeValue = MyOwnSlider.value;
		
		// 1.02 lies outside the slider's 0 to 1 range, so the first cabel-mode frame always
		// differs and writes the volume.
		savedVolumeValueCabelOn = 1.02f;
		
		lineAnchor4 = GameObject.Find("Line Anchor4");
	}
	
	void Update () {
		if(MuteButton.Mute == true)
		{
			// Zeroing the saved value while muted makes the comparison below differ whenever the
			// slider is nonzero, so the sources are zeroed every frame.
			savedVolumeValue = 0;
		}
		
		if(savedVolumeValue != MyOwnSlider.value && GLOBAL_VARIABLES.cabelSeqOn == false)
		{
			for(int i = 1;i <= 8;i++)
			{
					if(MuteButton.Mute == false)
					{
						MyOwnSlider = gameObject.GetComponent<UISlider>();
						GameObject.Find("Preset" + i).audio.volume = MyOwnSlider.value;
						savedVolumeValue = MyOwnSlider.value;
					} else {
						GameObject.Find("Preset" + i).audio.volume = 0;
						savedVolumeValue = 0;
					}
			}
		}	

		if(GLOBAL_VARIABLES.cabelSeqOn == true)
		{
			if(savedVolumeValueCabelOn != lineAnchor4.transform.FindChild("VerticalSliderB").transform.FindChild("VerticalSliderB_slider").GetComponent<UISlider>().value)
			{
				for(int i = 1;i <= 8;i++)
				{
					MyOwnSlider = lineAnchor4.transform.FindChild("VerticalSliderB").transform.FindChild("VerticalSliderB_slider").GetComponent<UISlider>();
					GameObject.Find("Preset" + i).audio.volume = MyOwnSlider.value;
					savedVolumeValueCabelOn = lineAnchor4.transform.FindChild("VerticalSliderB").transform.FindChild("VerticalSliderB_slider").GetComponent<UISlider>().value;
				}
			}
			
			GameObject[] SoloObject = GameObject.FindGameObjectsWithTag("SoloButtons");
			
			for(int i = 0; i < SoloObject.Length; i++)
			{
				if(SoloObject[i].GetComponent<SoloButton>().soloButtonPressed == true)
				{
					// If any SoloButtons-tagged button is pressed while Solo4 is not, all eight
					// sources go silent.
					if(lineAnchor4.transform.FindChild("Solo4").gameObject.GetComponent<SoloButton>().soloButtonPressed == false)
					{
						for(int j = 1;j <= 8;j++)
						{
							GameObject.Find("Preset" + j).audio.volume = 0;
						}
					}
				}
			}
			
			if(lineAnchor4.transform.FindChild("Mute4").gameObject.GetComponent<MuteButtons>().muteButtonPressed == true)
			{
				for(int i = 1;i <= 8;i++)
				{
					GameObject.Find("Preset" + i).audio.volume = 0;
				}
			} 
			
			if(changeThis == true)
			{
				MyOwnSlider = lineAnchor4.transform.FindChild("VerticalSliderB").transform.FindChild("VerticalSliderB_slider").GetComponent<UISlider>();
				for(int i = 1;i <= 8;i++)
				{
					GameObject.Find("Preset" + i).audio.volume = MyOwnSlider.value;
					savedVolumeValueCabelOn = lineAnchor4.transform.FindChild("VerticalSliderB").transform.FindChild("VerticalSliderB_slider").GetComponent<UISlider>().value;
					changeThis = false;
				}
			}
			
		}
	}
}
