/*
 * Runs the button of a vertical slider, which SliderMainScript configures through ScrInitMute or
 * ScrInitOther. In mute mode Update chooses the texture into Tex_new and FixedUpdate applies it;
 * isMuteStat_sv exposes the mute flag.
 */
using UnityEngine;

/// <summary>
/// In mute mode a press toggles mute and the off texture shows while muted or at 0; otherwise a
/// press resets the slider to V_value.
/// </summary>
public class SliderButtonScript : MonoBehaviour {

	/// <summary>
	/// Captured from the UITexture in Start, so it is the texture shown before any swap.
	/// </summary>
	private Texture Tex_on;
	private Texture Tex_off;
	private Texture Tex_new;

	private bool isMute;

	private bool isMuteStat;
	
	private float V_value;
	
	
	public bool isMuteStat_sv
	{
		get {return isMuteStat;}
	}


	public void ScrInitMute(Texture T_off)
	{
		Tex_off = T_off;
		isMute = true;
	}
	
	public void ScrInitOther(float V_val)
	{
		V_value = V_val;
	}
	
	void Start () 
	{
		Tex_on = GetComponent<UITexture>().mainTexture;
		
		
	}
	
	void Update () 
	{
		if(isMute)
		{
			if(isMuteStat)
			{
				if(GetComponent<UITexture>().mainTexture != Tex_off)
				{
					Tex_new = Tex_off;
				}
			}	
			else
			{
				// When not muted, a slider value of 0 still shows the off texture; any other value
				// shows the on texture.
				if(transform.parent.FindChild("VerticalSliderB_slider").GetComponent<UISlider>().value == 0)
				{
					if(GetComponent<UITexture>().mainTexture != Tex_off)
					{
						Tex_new = Tex_off;
					}
				}
				if(transform.parent.FindChild("VerticalSliderB_slider").GetComponent<UISlider>().value != 0)
				{
					if(GetComponent<UITexture>().mainTexture != Tex_on)
					{
						Tex_new = Tex_on;
					}
				}
				
			}
		}
	}
	
	void FixedUpdate () 
	{
		if((isMute)&&(Tex_new != null))
		{
			GetComponent<UITexture>().mainTexture = Tex_new;
		}
	}

	
	void OnPress(bool pressed)
	{
		if(pressed)
		{
			
			if(isMute)
			{
				// A press does nothing while the slider is at 0, so mute can't be toggled at zero.
				if(transform.parent.FindChild("VerticalSliderB_slider").GetComponent<UISlider>().value != 0)
				{
					isMuteStat = !isMuteStat;
				}
			}	
			else
			{
				transform.parent.FindChild("VerticalSliderB_slider").GetComponent<UISlider>().value = V_value;
			}
		}
	}
}
