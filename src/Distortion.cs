/*
 * Distorts each stereo channel and then smooths it with a second-order low-pass whose cutoff is
 * the tone setting, scaled by an output level. Linear mode hard-clips to a window that narrows as
 * gain rises. Logarithmic mode applies a signed logarithmic curve.
 */
using UnityEngine;

public class Distortion : SoundEffect {
	public enum DistortionMode
	{
		Linear, 
		Logarithmic
	};
	
	private DistortionMode _mode;
	private float _level;
	private float _tone;
	private float _gain;
	
	private Filter filter_l;
	private Filter filter_r;
	
	public Distortion()
	{
		_level = 1.0f;
		_tone = 0.5f;
		_gain = 0.5f;
		_mode = DistortionMode.Linear;
		filter_l = new Filter();
		filter_l.SetFilterMode(Filter.FilterMode.LowPass);
		filter_l.SetFilterOrder(Filter.FilterOrder.Second_12db_oct);
		filter_l.SetCutoff(_tone);
		filter_l.SetResonance(0.0f);
		filter_r = new Filter();
		filter_r.SetFilterMode(Filter.FilterMode.LowPass);
		filter_r.SetFilterOrder(Filter.FilterOrder.Second_12db_oct);
		filter_r.SetCutoff(_tone);
		filter_r.SetResonance(0.0f);
	}
	
	public override void NextSample(ref float sample_l, ref float sample_r)
	{
		if(effectEnabled)
		{
			sample_l = (_level * filter_l.Process(Distort(sample_l)));
			sample_r = (_level * filter_r.Process(Distort(sample_r)));
		}
	}
	
	private float Distort(float value)
	{
		switch(_mode)
		{
		case DistortionMode.Linear:
			// Clip window is ±(0.51 - gain / 2), rescaled to ±0.5. With gain 0.5 the window is
			// ±0.26, so input 0.1 becomes about 0.192 and input 0.8 becomes 0.5. Gain 1 leaves
			// ±0.01, which is nearly square.
			float distortion_value = 0.51f - (_gain / 2.0f);
			return Mathf.Clamp(value, -distortion_value, distortion_value ) / (distortion_value * 2.0f);
		case DistortionMode.Logarithmic:
			float cur_dist = 1.1f + (100.0f * _gain);
			// Both logarithms share the base cur_dist, so the ratio equals log2(1 + |value|) with
			// the sign restored. Value 1 gives 1 and value 0.5 gives about 0.585.
			return  Mathf.Sign (value) *Mathf.Log(1.0f + Mathf.Abs (value), cur_dist) / Mathf.Log(2.0f, cur_dist);
		default: 
			return 0.0f;
		}
	}
	
	public void SetDistortionMode(DistortionMode mode)
	{
		_mode = mode;
	}


	public void SetLevel(float level)
	{	
		// Same curve as the other level setters: 0.5 maps to unity gain, 0 to silence.
		_level = (Mathf.Pow(10, level) - 1.0f) / (Mathf.Pow(10, 0.5f) - 1.0f);
	}

	public void SetTone(float tone)
	{
		_tone = tone;
		// The tone value goes straight to the filter as its cutoff.
		filter_l.SetCutoff(tone);
		filter_r.SetCutoff(tone);
	}

	public void SetGain(float gain)
	{
		_gain = gain;
	}
}
