/*
 * Boosts bass by low-pass filtering each stereo channel and mixing the filtered signal back onto
 * the dry sample at a set level. The result is divided by (level / 2 + 1) to hold the overall gain
 * down. It also keeps the average magnitude of the latest filtered pair, so GetBassLevel can
 * report a clamped meter value.
 */
using UnityEngine;

public class BassBooster : SoundEffect {

	private float _level;
	private float _cutoff;
	
	private Filter filter_l;
	private Filter filter_r;

	private float filtered_sample_l;
	private float filtered_sample_r;
	private float bass_level;

	public BassBooster()
	{
		_level = 0.5f;
		_cutoff = 0.1f;

		filter_l = new Filter();
		filter_r = new Filter();

		filter_l.SetFilterMode(Filter.FilterMode.LowPass);
		filter_r.SetFilterMode(Filter.FilterMode.LowPass);
		filter_l.SetCutoff(_cutoff);
		filter_r.SetCutoff(_cutoff);
		filter_l.SetResonance(0.0f);
		filter_r.SetResonance(0.0f);

		bass_level = 0.0f;
	}

	public override void NextSample(ref float sample_l, ref float sample_r)
	{
		if(effectEnabled)
		{
			filtered_sample_l = filter_l.Process(sample_l);
			filtered_sample_r = filter_r.Process(sample_r);
			UpdateBassLevel(filtered_sample_l, filtered_sample_r);
			// With _level 0.5 the divisor is 1.25, so a dry 0.4 with a filtered 0.4 becomes (0.4 +
			// 0.2) / 1.25 = 0.48.
			sample_l = (sample_l + _level * filtered_sample_l) / ((_level / 2.0f) + 1.0f);
			sample_r = (sample_r + _level * filtered_sample_r) / ((_level / 2.0f) + 1.0f);
		}
	}
	
	private void UpdateBassLevel(float bass_sample_l, float bass_sample_r)
	{
		// Only updated while the effect is enabled, so the meter holds its last value when
		// bypassed.
		bass_level = (Mathf.Abs(bass_sample_l) + Mathf.Abs(bass_sample_r)) / 2.0f;
	}
	
	public float GetBassLevel()
	{
		return Mathf.Clamp01(bass_level * Mathf.Sqrt(2) * Mathf.Clamp(_level, 1.0f, 3.0f ));	
	}
	
	public void SetLevel(float level)
	{	
		// Exponential mapping: level 0 gives 0, level 0.5 gives 1, level 1 gives 9 / (10^0.5 - 1),
		// about 4.16.
		_level = (Mathf.Pow(10, level) - 1.0f) / (Mathf.Pow(10, 0.5f) - 1.0f);
	}

	public void SetFrequency(float freq) {
		// Cutoff is freq / 40, capped at 0.025, so any freq of 1 or more gives 0.025 and freq 0.5
		// gives 0.0125.
		_cutoff = Mathf.Clamp(freq / 40.0f, 0.0f, 0.025f);
		filter_l.SetCutoff(_cutoff);
		filter_r.SetCutoff(_cutoff);
	}
}
