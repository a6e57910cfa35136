using UnityEngine;

/// <summary>
/// Stereo feedback delay that reads from a ring buffer and writes the input plus feedback back into
/// it.
/// </summary>
public class Delay : SoundEffect {
	private const int bufferSizeMultiplier = 2;
	private float maxDelay; // max value of the delay in seconds
	private int delaySamples; // current value of delay in samples
	private float decayLevel; // decay level of echoes
	private float feedbackLevel; // feedback level
	private float mixLevel; // mix level of wet output - 0.0-1.0
	private float amp; // amplitude amplifier
	private int bufferSize; // size of the delay buffers in samples
	
	private float[] buffer_l; // main delay buffer - left channel
	private float[] buffer_r; // main delay buffer - right channel
	
	private int delayReader;
	private int delayWriter;
	
	private int indexPrevious;
	private int indexCurrent;
	
	private float dataFinal_l;
	private float dataFinal_r;
	private float dataCurrent_l;
	private float dataCurrent_r;
	
	public Delay(float maxDelaySeconds)
	{
		maxDelay = maxDelaySeconds;
		// The buffer holds 4 * maxDelay seconds, and SetDelay uses only up to a quarter of it: at
		// 48 kHz and 1 s that is 192000 samples, with at most 48000 of delay.
		bufferSize = ((int)(4.0f * maxDelay * AudioSettings.outputSampleRate));
		amp = 1.0f;
		
		Reset();
	}
	
	public void Reset()
	{
		// The writer starts at the last slot, and fresh zeroed arrays mean no echoes survive a
		// reset.
		delayWriter = bufferSize - 1;
		
		buffer_l = new float[bufferSize];
		buffer_r = new float[bufferSize];
	}
	
	public override void NextSample(ref float sample_l, ref float sample_r)
	{
		if(effectEnabled)
		{
			delayReader = delayWriter - delaySamples;
			if (delayReader < 0)
				delayReader += bufferSize;
			
			indexCurrent = delayReader;
			indexPrevious = delayReader - 1;
			if (indexPrevious < 0)
				indexPrevious += bufferSize;
			
			
			dataCurrent_l = buffer_l[indexCurrent];
			dataCurrent_r = buffer_r[indexCurrent];
			
			// echoed data is delayed output data from a buffer + input data
			dataFinal_l = sample_l + (dataCurrent_l * (feedbackLevel));
			dataFinal_r = sample_r + (dataCurrent_r * (feedbackLevel));
			
			buffer_l[delayWriter] = dataFinal_l; // write new sample to main delay buffer
			buffer_r[delayWriter] = dataFinal_r; // write new sample to main delay buffer
			
			// mix dry and wet signal into the output
			sample_l = ((1.0f - mixLevel) * sample_l) 
				+ (mixLevel * (((dataFinal_l) / 2.0f) 
				               + (dataCurrent_l * (decayLevel) /2.0f )));
			
			sample_r = ((1.0f - mixLevel) * sample_r) 
				+ (mixLevel * (((dataFinal_r) / 2.0f) 
				               + (dataCurrent_r * (decayLevel) /2.0f )));
			
			// use amp as output gain
			sample_l = sample_l * amp;
			sample_r = sample_r * amp;
			
			delayWriter++; //increment delay buffer positions
			if (delayWriter > (bufferSize - 1))
				delayWriter = 0;			
		}
	}
	
	
	public void SetDelay(float delay)
	{
		// A delay of 1.0 gives bufferSize / 4 samples, which is maxDelay seconds.
		int delaySamples_new = (int) (delay * (bufferSize) / 4.0f);

		if(delaySamples != delaySamples_new)
		{
			delaySamples = delaySamples_new;
			// The buffer is reset only when the sample count actually changes.
			Reset();
		}
	}
	
	public void SetDecay(float decay)
	{
		decayLevel = decay / (2.0f);
		feedbackLevel = decay;
	}
	
	public void SetMixLevel(float mix)
	{ 
		mixLevel = Mathf.Clamp01(mix);
		amp = 1.0f + mix;
	}
}
