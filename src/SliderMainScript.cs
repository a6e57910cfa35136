/*
 * Computes Value each frame from the VerticalSliderB_slider child and sets up the child button in
 * Start. In mute mode Value is the slider value squared, forced to 0 while the button reports
 * mute. Otherwise it maps piecewise-linearly, so slider 0, V_other_value and 1 give V_other_min,
 * V_other_midle and V_other_max.
 */
using UnityEngine;

public class SliderMainScript : MonoBehaviour {

	public bool isMute;

	public Texture Tex_mute_off;
	
	public float V_other_min = -1;
	public float V_other_midle;
	public float V_other_max = 1;
	public float V_other_value = 0.5f;
	
	public float Value;
	

	void Start () 
	{
		if(isMute)
		{
			transform.FindChild("VerticalSliderB_button").GetComponent<SliderButtonScript>().ScrInitMute(Tex_mute_off);
		}
		else
		{
			transform.FindChild("VerticalSliderB_button").GetComponent<SliderButtonScript>().ScrInitOther(V_other_value);
		}
	}
	
	
	void Update () 
	{
		
		if(isMute)
		{
			Value = Mathf.Pow(transform.FindChild("VerticalSliderB_slider").GetComponent<UISlider>().value,2);
			if(transform.FindChild("VerticalSliderB_button").GetComponent<SliderButtonScript>().isMuteStat_sv)
			{
				Value = 0;
			}
		}
		else
		{
				if(transform.FindChild("VerticalSliderB_slider").GetComponent<UISlider>().value < V_other_value)
				{
					// With the defaults (min -1, midle 0, value 0.5), slider 0.25 gives -1 + 1 *
					// (0.25 / 0.5) = -0.5.
					Value = V_other_min + (V_other_midle - V_other_min) * (transform.FindChild("VerticalSliderB_slider").GetComponent<UISlider>().value/V_other_value);
				}
				else
				{
					Value = V_other_midle + (V_other_max - V_other_midle) * ((transform.FindChild("VerticalSliderB_slider").GetComponent<UISlider>().value - V_other_value)/(1 - V_other_value));
				}
		}
	}
}
