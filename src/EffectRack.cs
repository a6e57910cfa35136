/*
 * Runs a chain of sound effects on the audio passing through this object. Start builds a delay and
 * then a reverb, and Update pushes the inspector values into them every frame. OnAudioFilterRead
 * feeds each stereo pair through the chain in list order and clamps the result. The ready flag
 * gates processing: it is set at the end of Start and cleared on destroy or pause. Only the delay
 * and reverb are created, so the other declared effects and their settings do nothing here.
 */
using UnityEngine;
using System.Collections.Generic;

public class EffectRack : MonoBehaviour
{

	private Distortion distortion;
	public bool distortion_enabled;
	[Range(0.0f, 1.0f)] public float dist_gain;
	[Range(0.0f, 1.0f)] public float dist_tone;
	[Range(0.0f, 1.0f)] public float dist_level;
	private Delay delay;

	public bool delay_enabled;
	[Range(0.0f, 1.0f)] public float del_delay;
	[Range(0.0f, 1.0f)] public float del_decay;
	[Range(0.0f, 1.0f)] public float del_mix;
	private float delay_previous;

	private Reverb reverb;
	public bool reverb_enabled;
	[Range(0.0f, 1.0f)] public float rev_decay;
	[Range(0.0f, 1.0f)] public float rev_mix;

	private Equalizer eq;
	public bool eq_enabled;
	[Range(0.0f, 1.0f)] public float eq_low;
	[Range(0.0f, 1.0f)] public float eq_mid;
	[Range(0.0f, 1.0f)] public float eq_high;

	private Compressor compressor;
	public bool compressor_enabled;
	[Range(0.0f, 1.0f)] public float com_thresh;
	[Range(0.0f, 1.0f)] public float com_rate;
	[Range(0.0f, 1.0f)] public float com_gain;

	private List<SoundEffect> effects;
	/// <summary>
	/// Lets the first OnApplicationPause call pass without touching ready.
	/// </summary>
	private bool start = true;


	[HideInInspector] public int sampleRate;
	[HideInInspector] public int bufferSize;
	[HideInInspector] public int numBuffers;
	[HideInInspector] public bool ready;

	void Awake()
	{
		sampleRate = AudioSettings.outputSampleRate;
		AudioSettings.GetDSPBufferSize (out bufferSize, out numBuffers);
	}

	// Use this for initialization
	void Start ()
	{
		effects = new List<SoundEffect> ();
		
		// =================  DELAY START ===========================
	
	 delay_enabled = true;
		reverb_enabled = true;
	
		// With a one-second maximum, del_delay maps linearly to seconds. At 48000 Hz the buffer
		// holds 192000 samples, and del_delay 0.5 gives 24000 delay samples.
		delay = new Delay(1.0f);
		delay.SetDelay(del_delay);
		delay.SetDecay(del_decay);
		delay.SetMixLevel(del_mix);
		delay.effectEnabled = delay_enabled;
		effects.Add(delay);
		
	
		// =================  DELAY END ===========================
	
	
	// ================= REVERB START ===========================
		reverb = new Reverb(8);
		reverb.SetDecay(rev_decay);
		reverb.SetMixLevel(rev_mix);
		reverb.effectEnabled = reverb_enabled;
		effects.Add(reverb);

		// Set last so OnAudioFilterRead never sees the effects list before it is filled.
		ready = true;
	
	// =================   REVERB END ===========================
	
	}

	private void Update()
	{


		
	// =================  DELAY START ===========================
		
		if(del_delay == 0.0f)
		{delay_enabled = false;}
		else
		{delay_enabled = true;}

		// A change in delay time clears the delay buffers, dropping any echoes still in them.
		if (delay_previous != del_delay) {
						delay.SetDelay (del_delay);
						// reset buffer data
					delay.Reset ();
					delay_previous = del_delay;
		}
		
		// A zero setting bypasses the effect: del_delay 0 for the delay, rev_decay 0 for the
		// reverb.
		if(rev_decay == 0.0f)
		{reverb_enabled = false;}
		else
		{reverb_enabled = true;}






		delay.SetDecay (del_decay);
		delay.SetMixLevel (del_mix);
		if (delay.effectEnabled != delay_enabled) {
			delay.effectEnabled = delay_enabled;
		
		}
	// =================  DELAY END ===========================





	// ================= REVERB START ===========================
		reverb.SetDecay (rev_decay);
		reverb.SetMixLevel (rev_mix);
		if (reverb.effectEnabled != reverb_enabled) {
						reverb.effectEnabled = reverb_enabled;
				}
	// ================= REVERB END ===========================


	}

	
	void OnApplicationPause(bool pauseStatus)
	{
		if (start) {
						start = false;
		}
		else {
			
			// Processing stops while paused and resumes when the pause ends.
			ready = !pauseStatus;
			Debug.Log("Paused "+pauseStatus);
		}

	}
	
	void OnDestroy()
	{
		ready = false;
	}
	
	void OnAudioFilterRead(float[] data, int channels)
	{
		// Runs on the audio thread. If ready is false the data passes through unchanged.
		if (ready) {
			
			
			float sample_l, sample_r;

			// Needs at least two interleaved channels: index i is left, i + 1 is right, and any
			// further channels in a frame are left as they are.
			for (int i=0; i < data.Length; i+= channels)
			{
				sample_l = data[i];
				sample_r = data[i + 1];
				
				NextSample(ref sample_l, ref sample_r);
				
				// clamp to prevent clipping
				data[i] = Mathf.Clamp(sample_l, -1.0f, 1.0f);
				data[i+1] = Mathf.Clamp(sample_r, -1.0f, 1.0f);
			}
		}
	}

	private void NextSample(ref float sample_l, ref float sample_r)
	{
		// Each effect receives the previous effect's output, so delay echoes are fed into the
		// reverb.
		for(var i = 0; i < effects.Count; ++i)
			effects[i].NextSample(ref sample_l, ref sample_r);
	}
}
