/*
 * Plays piano notes on this object's AudioSource with a per-frame attack-then-release volume
 * envelope. ScrPlay either starts a clip at once or, if one is already playing, queues it behind a
 * short frame countdown. Each Update ramps the volume up toward a target until the peak flag is
 * set, then ramps it down. The target comes from the piano volume slider, or, when
 * GLOBAL_VARIABLES.cabelPianoOn is set, from a slider under "Line Anchor5" scaled by the master
 * volume. In that mode the same sliders also drive pitch and pan, and CheckSoloMute may then
 * silence every sounder.
 */
using UnityEngine;

public class A12KeysSounderScr : MonoBehaviour {
    /// <summary>
    /// Frames left before a queued clip replaces the playing one; ScrPlay sets it to V_back_max.
    /// </summary>
    int V_back = 0;
    int V_back_max = 5;

    AudioClip new_clip;
    /// <summary>
    /// Set by ScrPlay while a replacement is pending and cleared by PlayClip, so the countdown also
    /// runs when the queued clip is null.
    /// </summary>
    bool isStop =false;
	/// <summary>
	/// False while the volume is still rising (attack), true once it has reached its target and is
	/// falling (release).
	/// </summary>
	private bool peak;
	public bool isStop_sv {get { return isStop;}}
	private bool startPlay;
	float V_vol = 1.0f;
	private GameObject lineAnchor5;
	private float PianoSliderVolumeValue;
	void Start () {

		lineAnchor5 = GameObject.Find ("Line Anchor5");
	}

	void Update () {
		if (audio.isPlaying) {
			// Countdown trace: ScrPlay sets V_back to 5, later frames give 4, 3, 2, 1, 0, and on
			// the sixth frame it reaches -1 and the queued clip starts.
			if (new_clip != null || isStop) {
				V_back -= 1;
				if (V_back < 0) {
					audio.clip = new_clip;
					PlayClip();
					new_clip = null;
				} else {
					V_vol = (float)V_back / V_back_max;
				}
			}	
			ScrUp();

			PianoSliderVolumeValue = GameObject.Find("PianoVolumeSlider").GetComponent<UISlider>().value;

			
			 //==================================== < PRESS
			if (audio.volume == PianoSliderVolumeValue) {
				peak = true;
			}
			if (!peak) {
				if(!GLOBAL_VARIABLES.cabelPianoOn)
				{
				if (audio.volume <= PianoSliderVolumeValue) {
					// Each frame adds 0.5 * (0.9 - attack * 0.8) * target. With the attack fader
					// at 0 and a target of 0.5, the step is 0.225, so the volume goes 0, 0.225,
					// 0.45, 0.675, and the next frame sees 0.675 above 0.5 and sets peak.
					audio.volume += 0.5f*(0.9f - GameObject.Find ("AttackFader").GetComponent<UIFader>().value*0.8f) * PianoSliderVolumeValue;
					}					
				else{
					peak = true;
				}
			}
				else
				{
					// In cable mode the target is the channel slider times the master volume, for
					// example 0.8 * 0.5 = 0.4.
					float masterVolumeValue = GameObject.Find("MasterVolume").GetComponent<UISlider>().value;
					float tempVal = GameObject.Find ("Line Anchor5").transform.FindChild ("VerticalSliderB").transform.FindChild ("VerticalSliderB_slider").GetComponent<UISlider> ().value;
					tempVal = tempVal * masterVolumeValue;
					if (audio.volume <= tempVal) {
						
						audio.volume += 0.5f * (0.9f - GameObject.Find ("AttackFader").GetComponent<UIFader> ().value * 0.8f) * tempVal;
						
					} else {
						peak = true;
					}
				//  ================================================================================ V 	Pitch & Pan
					tempVal = GameObject.Find ("Line Anchor5").transform.FindChild ("VerticalSliderB").transform.FindChild ("VerticalSliderB_button").transform.FindChild ("Pitch").GetComponent<UIFader> ().value;
					// Fader values are offset, so a fader at 0.5 gives normal pitch 1.0 and
					// centred pan 0.
					audio.pitch = tempVal + 0.5f;
					tempVal = GameObject.Find ("Line Anchor5").transform.FindChild ("VerticalSliderB").transform.FindChild ("VerticalSliderB_button").transform.FindChild ("Pan").GetComponent<UIFader> ().value;
					audio.pan = tempVal - 0.5f;
				//=================================================================================
					CheckSoloMute();
				}

			}
			//================================ ELSE vol > SLider  PRESS > 
			else {
				if(!GLOBAL_VARIABLES.cabelPianoOn){
				PianoSliderVolumeValue = GameObject.Find("PianoVolumeSlider").GetComponent<UISlider>().value;
					// Release removes 0.2 * (0.9 - release * 0.89) * target each frame. A release
					// fader of 1 leaves a step of only 0.002 * target, giving the longest fade.
					audio.volume -= 0.2f*(0.9f -  GameObject.Find ("ReleaseFader").GetComponent<UIFader>().value*0.89f)* PianoSliderVolumeValue;
				}
				else
				{
					float masterVolumeValue = GameObject.Find("MasterVolume").GetComponent<UISlider>().value;
					float tempVal = GameObject.Find ("Line Anchor5").transform.FindChild ("VerticalSliderB").transform.FindChild ("VerticalSliderB_slider").GetComponent<UISlider> ().value;
					tempVal = tempVal * masterVolumeValue;
					audio.volume -= 0.2f * (0.9f - GameObject.Find ("ReleaseFader").GetComponent<UIFader> ().value * 0.89f) * tempVal;
					//================================================================================ V 	Pitch & Pan
					tempVal = GameObject.Find ("Line Anchor5").transform.FindChild ("VerticalSliderB").transform.FindChild ("VerticalSliderB_button").transform.FindChild ("Pitch").GetComponent<UIFader> ().value;
					audio.pitch = tempVal + 0.5f;
					tempVal = GameObject.Find ("Line Anchor5").transform.FindChild ("VerticalSliderB").transform.FindChild ("VerticalSliderB_button").transform.FindChild ("Pan").GetComponent<UIFader> ().value;
					audio.pan = tempVal - 0.5f;

					//=================================================================================
					CheckSoloMute();
				}
			}
			//=======================================< RELEASE
			
	    } else {
			// With nothing playing, volume and peak are reset. PlayClip sets the volume to 0 again
			// before the next note.
			audio.volume = 1; 
			peak = false;
		}
	}
	/// <summary>
	/// Starts a clip at once if idle. Otherwise it queues the clip for Update to swap in after the
	/// countdown.
	/// </summary>
	public void ScrPlay(AudioClip V_clip) {
		if (audio.isPlaying == true) {
            V_back = V_back_max;
            new_clip = V_clip;
            isStop = true;
        } else {
            audio.clip = V_clip;
            PlayClip();
        }
	}



	/// <summary>
	/// If any tagged solo button is pressed while Solo5 is not, or if Mute5 is pressed, sets the
	/// volume of every object tagged "Sounder" to 0, this one included.
	/// </summary>
	public void CheckSoloMute()
	{
		GameObject[] soloButtons= GameObject.FindGameObjectsWithTag("SoloButtons");
		GameObject[] sounders= GameObject.FindGameObjectsWithTag("Sounder");
		for( int i =0; i< soloButtons.Length; i++)
		{
		   if(soloButtons[i].GetComponent<SoloButton>().soloButtonPressed)
		   {	if(!lineAnchor5.transform.FindChild("Solo5").gameObject.GetComponent<SoloButton>().soloButtonPressed)
			   {
				for(int j=0; j<sounders.Length; j++)
				{
					sounders[j].audio.volume = 0.0f;
				}
			   }
		   }
		}
		GameObject mute5 = lineAnchor5.transform.FindChild ("Mute5").gameObject;
		if (mute5.GetComponent<MuteButtons> ().muteButtonPressed) {
				for(int i=0; i<sounders.Length; i++)
			{
				sounders[i].audio.volume = 0.0f;
			}
		}


	}


	private void ScrUp() {
		// Takes pitch and pan from the A12KeysScr two levels up. In cable mode Update overwrites
		// them later in the same frame.
		audio.pitch = transform.parent.parent.GetComponent<A12KeysScr>().V_pitch;
		audio.pan =   transform.parent.parent.GetComponent<A12KeysScr>().V_pan;
	}

	private void PlayClip() {

        ScrUp();

		// Volume starts at 0 so the attack ramp in Update builds it up.
		audio.volume=0;
		// A new note starts a fresh attack, also when it replaces one that had passed its peak.
		peak = false;
		// Aligns playback position with the grandparent's AudioSource, if it has one, so the note
		// starts in step with it.
		if (transform.parent.parent.audio != null) {
			audio.time = transform.parent.parent.audio.time;
		}


		if (audio.clip != null) {
			audio.Play();
		}
		// Clearing isStop stops the Update countdown from firing again.
		isStop = false;
	}
}
