/*
 * Compresses the stereo signal with one gain factor k that moves smoothly toward a target. When
 * the mean absolute level of a sample pair exceeds the threshold, k eases toward the ratio that
 * maps the level to threshold plus the reduced excess. Otherwise it eases back toward 1. The
 * setters map 0..1 control values into those coefficients.
 */
using UnityEngine;

public class Compressor : SoundEffect {
	private float _treshold;
	private float _rate;
	private float _gain;
	private float _attack;
	private float _release;
	private float k;
	
	public Compressor()
	{
		_treshold = 0.2f;
		_rate = 0.1f;
		_attack = 0.996f;
		_release = 0.999f;
		_gain = 1.0f;
		k = 1.0f;
	}
	
	public override void NextSample(ref float sample_l, ref float sample_r) {
		if(effectEnabled)
		{
			float level = Level (sample_l, sample_r);
			// Example with threshold 0.2, rate 0.1 and level 0.6: target is (0.2 + 0.04) / 0.6 =
			// 0.4, and with attack 0.996 k moves 0.4% of the way there per sample.
			if(level > _treshold)
				k = _attack * k + (1.0f - _attack) * (_treshold + (level - _treshold) * _rate) / level;
			else
				k = _release * k + (1.0f - _release);
			sample_l = sample_l * (k * _gain);
			sample_r = sample_r * (k * _gain);
		 }
		}
	private float Level(float sample_l, float sample_r) {
		return (Mathf.Abs (sample_l) + Mathf.Abs (sample_r)) / 2.0f;
		}
	
	public float GetCompressionLevel()
	{
		return Mathf.Clamp01(1.0f - k);
	}

	public void SetTreshold(float treshold)
	{
		// Dividing by sqrt(2) means a control value of 1 gives a threshold of about 0.707.
		_treshold = Mathf.Clamp01(treshold / Mathf.Sqrt(2));
	}

	public void SetRate(float rate)
	{
		// Inverted: rate 1 gives _rate 0, holding levels at the threshold; rate 0 gives _rate 1,
		// meaning no compression.
		_rate = Mathf.Clamp01(1.0f - rate);
	}

	public void SetGain(float gain)
	{
		_gain = (Mathf.Pow(10, gain) - 1.0f) / (Mathf.Pow(10, 0.5f) - 1.0f);
	}

	public void SetAttack(float attack) {
		// attack 0 gives 0.97997, the fastest response. attack 1 gives about 0.99996, so k changes
		// very slowly. SetRelease uses the same curve.
		_attack = 0.99997f - 0.02f * Mathf.Exp (-8.0f * attack);
	}

	public void SetRelease(float release) {
		_release = 0.99997f - 0.02f * Mathf.Exp (-8.0f * release);
	}
}
