using UnityEngine;

/// <summary>
/// Parallel feedback comb filters for each channel: decay sets their feedback, mix the wet share of
/// the output as in Delay.
/// </summary>
public class Reverb : SoundEffect {
	private float[][] combs_l;
	private float[][] combs_r;
	private int[] positions;
	private float feedbackLevel;
	private float mixLevel;

	public Reverb(int combCount)
	{
		combs_l = new float[combCount][];
		combs_r = new float[combCount][];
		positions = new int[combCount];
		for(int i = 0; i < combCount; i++)
		{
			// Comb lengths from 25 ms up, 3.7 ms apart, so that their echoes do not coincide.
			int length = (int)(AudioSettings.outputSampleRate * (0.025f + 0.0037f * i));
			combs_l[i] = new float[length];
			combs_r[i] = new float[length];
		}
	}

	public override void NextSample(ref float sample_l, ref float sample_r)
	{
		if(effectEnabled)
		{
			float wet_l = 0.0f;
			float wet_r = 0.0f;
			for(int i = 0; i < positions.Length; i++)
			{
				float delayed_l = combs_l[i][positions[i]];
				float delayed_r = combs_r[i][positions[i]];
				combs_l[i][positions[i]] = sample_l + delayed_l * feedbackLevel;
				combs_r[i][positions[i]] = sample_r + delayed_r * feedbackLevel;
				positions[i] = (positions[i] + 1) % combs_l[i].Length;
				wet_l += delayed_l;
				wet_r += delayed_r;
			}
			sample_l = ((1.0f - mixLevel) * sample_l) + (mixLevel * wet_l / positions.Length);
			sample_r = ((1.0f - mixLevel) * sample_r) + (mixLevel * wet_r / positions.Length);
		}
	}

	public void SetDecay(float decay)
	{
		// Below 1, so that the tail dies away.
		feedbackLevel = Mathf.Clamp(decay, 0.0f, 0.98f);
	}

	public void SetMixLevel(float mix)
	{
		mixLevel = Mathf.Clamp01(mix);
	}
}
